using UnityEngine;

/// <summary>
/// Handles the mine only when LeftOrRight is 1. Otherwise StartMineFly is left for the left-side
/// controller.
/// </summary>
public class MineRightController : MonoBehaviour {

	public GameObject gameControllerObject;
	
	private GameController gameController;
	private Animator animatorMineRight;

	// Use this for initialization
	void Start () {
		InitializeGameObjects ();
	}
	
	// Update is called once per frame
	void Update () {
		
		//player trow mine
		if(gameController.StartMineFly && gameController.LeftOrRight == 1){
			gameController.StartMineFly = false;

			// On game over the separate gameover animation plays instead of the fly.
			if(gameController.IsGameOver){
				animatorMineRight.SetBool("Mine_right_gameover", true);
			} else {
				animatorMineRight.SetBool("Mine_right_fly", true);
			}
		}
		
		//Reset mine variables to start new level
		if(gameController.ResetMineRight){
			gameController.ResetMineRight = false;
			
			//Reset mine, must be set to false in Unity to be ready for next time
			ResetMineRight();
		}
	}
	
	//Reset mine right state in Unity Editor
	private void ResetMineRight(){
		// Only the fly bool is cleared. The gameover bool is left as it was.
		animatorMineRight.SetBool("Mine_right_fly", false);
	}
	
	//Initialize all needs game object in this class
	private void InitializeGameObjects(){
		gameController = gameControllerObject.GetComponent<GameController> ();
		animatorMineRight = GetComponent<Animator> ();
	}
}
