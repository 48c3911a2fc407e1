using UnityEngine;

/// <summary>
/// Runs the arrows over the target bar. A touch that stops them outside the boundaries, or none
/// before they pass the right boundary, ends the game.
/// </summary>
public class TargetBarController : MonoBehaviour {

	private const float ARROWS_SPEED = 5f;

	public GameObject gameControllerObject;

	private GameController gameController;
	private Animator animatorTargetBar;
	private Rigidbody2D rigidBodyArrows;
	private bool isArrowsMoving;

	// Use this for initialization
	void Start () {
		InitializeGameObjects ();
	}
	
	// Update is called once per frame
	void Update () {

		//show bar and start arrows, ResetTargetBar has put them on the left
		if(gameController.ShowTargetBar){
			gameController.ShowTargetBar = false;

			animatorTargetBar.SetBool("TargetBar_visible", true);
			rigidBodyArrows.velocity = new Vector2(ARROWS_SPEED, 0);
			isArrowsMoving = true;
		}

		if(gameController.HideTargetBar){
			gameController.HideTargetBar = false;

			animatorTargetBar.SetBool("TargetBar_visible", false);
		}

		if(isArrowsMoving){
			float arrowsX = rigidBodyArrows.position.x;

			// A touch on a coin belongs to the coin.
			if(Input.touchCount > 0 && Input.GetTouch(0).phase == TouchPhase.Began && !IsCoinTouched()){
				StopArrows();

				if(arrowsX < gameController.leftBoundary.transform.position.x || arrowsX > gameController.rightBoundary.transform.position.x){
					gameController.IsGameOver = true;
				}
			} else if(arrowsX > gameController.rightBoundary.transform.position.x){
				//no touch in time
				StopArrows();
				gameController.IsGameOver = true;
			}
		}
	}

	private bool IsCoinTouched(){
		RaycastHit2D hit = Physics2D.Raycast(Camera.main.ScreenToWorldPoint(Input.GetTouch(0).position), Vector2.zero);
		return hit.collider != null && hit.collider.GetComponent<CoinController>() != null;
	}

	private void StopArrows(){
		rigidBodyArrows.velocity = new Vector2(0, 0);
		isArrowsMoving = false;
	}

	//Initialize all needs game object in this class
	private void InitializeGameObjects(){
		gameController = gameControllerObject.GetComponent<GameController> ();
		animatorTargetBar = GetComponent<Animator> ();
		rigidBodyArrows = gameController.arrows.GetComponent<Rigidbody2D> ();
	}
}
