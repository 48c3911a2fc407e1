using UnityEngine;

/// <summary>
/// Handles the mine only when LeftOrRight is 0. Otherwise StartMineFly is left for the right-side
/// controller.
/// </summary>
public class MineLeftController : MonoBehaviour {

	public GameObject gameControllerObject;

	private GameController gameController;
	private Animator animatorMineLeft;

	// Use this for initialization
	void Start () {
		InitializeGameObjects ();
	}
	
	// Update is called once per frame
	void Update () {

		//player trow mine
		if(gameController.StartMineFly && gameController.LeftOrRight == 0){
			gameController.StartMineFly = false;

			// On game over the separate gameover animation plays instead of the fly.
			if(gameController.IsGameOver){
				animatorMineLeft.SetBool("Mine_left_gameover", true);
			} else {
				animatorMineLeft.SetBool("Mine_left_fly", true);
			}
		}

		//Reset mine variables to start new level
		if(gameController.ResetMineLeft){
			gameController.ResetMineLeft = false;

			//Reset mine, must be set to false in Unity to be ready for next time
			ResetMineLeft();
		}
	}

	//Reset mine left state in Unity Editor
	private void ResetMineLeft(){
		// Only the fly bool is cleared. The gameover bool is left as it was.
		animatorMineLeft.SetBool("Mine_left_fly", false);
	}
	
	//Initialize all needs game object in this class
	private void InitializeGameObjects(){
		gameController = gameControllerObject.GetComponent<GameController> ();
		animatorMineLeft = GetComponent<Animator> ();
	}
}
