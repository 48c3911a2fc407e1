using System.Collections;
using System.Collections.Generic;
using UnityEngine;

/// <summary>
/// Puts out the menu campfire when its "Bonfire" collider is tapped, but only while no game is
/// running.
/// </summary>
public class MenuSmokeController : MonoBehaviour
{
    private Animator bonfireAnimator;

    //GameController
    private MenuGameController gameController;
    public GameObject gameControllerObject;

    // Use this for initialization
    void Start()
    {
        gameController = gameControllerObject.GetComponent<MenuGameController>(); //GameController - Game behevior
        bonfireAnimator = GetComponent<Animator>(); //Load the bonfire animator
    }

    // Update is called once per frame
    void Update()
    {
        if (gameController.IsGameRunning()) //If playing and in the game...
        {
            return; //...return nothing.
        }

        if (Input.touchCount > 0) //"touchCount" is the count of fingers.
        {
            if (Input.GetTouch(0).phase == TouchPhase.Began) //"phase" is type of touch and "began" is the first touch.
            {
                // A zero direction makes this a point test at the first finger's world position.
                RaycastHit2D hit = Physics2D.Raycast(Camera.main.ScreenToWorldPoint(Input.GetTouch(0).position), Vector2.zero);

                //If "hit" collides and if the tag of the touched object matches...
                if (hit.collider != null && hit.collider.CompareTag("Bonfire"))
                {
                    StartCoroutine(Bonfire_Animation());
                }
            }
        }
    }

    IEnumerator Bonfire_Animation()
    {
        // The flag stays set for 2 seconds and is then cleared so a later tap can replay it. With
        // overlapping taps, an earlier coroutine can clear it before a later one's 2 seconds end.
        bonfireAnimator.SetBool("Bonfire_putout", true);
        yield return new WaitForSeconds(2f);
        bonfireAnimator.SetBool("Bonfire_putout", false);
    }
}
