using UnityEngine;
using UnityEngine.UI;

/// <summary>
/// Opens and closes the how-to-play panel by tapping tagged objects. Touches are ignored while a
/// game runs or the credits plate is shown.
/// </summary>
public class MenuSurfboardController : MonoBehaviour
{
    public Canvas uiContainer; //Canvas container

    public GameObject howToPlay; //Instruction plate
    public GameObject redArrow; // Red arrow - (Guidance)

    public GameObject credits; //Credits plate

    //GameController
    public GameObject gameControllerObject;
    private MenuGameController gameController;

    //StartButton - controller
    private MenuGameStartController gameStartController;

    // Use this for initialization
    void Start()
    {
        gameController = gameControllerObject.GetComponent<MenuGameController>(); //GameController - Game behevior
        gameStartController = uiContainer.GetComponent<MenuGameStartController>(); //StartButton - AddListener to StartButon and launch game.

        // How-to-play was opened before, so the guidance arrow is no longer needed.
        if (PlayerPrefs.GetInt("HowToPlay", 1) == 0)
        {
            redArrow.SetActive(false);
        }
    }

    // Update is called once per frame
    void Update()
    {
        //If NOT playing AND credits screen NOT visible AND at least one finger touches the screen ("touchCount" is the count of fingers)...
        if (!gameController.IsGameRunning() && !credits.activeSelf && Input.touchCount > 0)
        {
            if (Input.GetTouch(0).phase == TouchPhase.Began) //"phase" is type of touch and "began" is the first touch.
            {
                RaycastHit2D hit = Physics2D.Raycast(Camera.main.ScreenToWorldPoint(Input.GetTouch(0).position), Vector2.zero);

                //If "hit" collides and if the tag of the touched object matches...
                if (hit.collider != null && hit.collider.CompareTag("Surfboard"))
                {
                    // Opening the panel hides the guidance arrow and stores HowToPlay as 0 in
                    // PlayerPrefs, which persists between sessions.
                    redArrow.SetActive(false);
                    PlayerPrefs.SetInt("HowToPlay", 0);

                    // The main canvas is hidden while the panel is open and shown again when it
                    // closes.
                    uiContainer.gameObject.SetActive(false);
                    howToPlay.SetActive(true);
                }

                //If "hit" collides and if the tag of the touched object matches...
                if (hit.collider != null && hit.collider.CompareTag("Close_howToPlay"))
                {
                    howToPlay.SetActive(false);
                    uiContainer.gameObject.SetActive(true);
                }
            }
        }
    }
}
