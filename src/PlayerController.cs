using UnityEngine;

/// <summary>
/// Player_throw 0 means no throw, 1 means to the left and 2 to the right, as the platform.
/// </summary>
public class PlayerController : MonoBehaviour {

	public GameObject gameControllerObject;

	private GameController gameController;
	private Animator animatorPlayer;

	// Use this for initialization
	void Start () {
		InitializeGameObjects ();
	}
	
	// Update is called once per frame
	void Update () {

		//throw player to the explosion cloud
		if(gameController.StartPlayerThrow){
			gameController.StartPlayerThrow = false;

			animatorPlayer.SetBool("Player_jumpup", false);

			if(gameController.LeftOrRight == 0){
				animatorPlayer.SetInteger("Player_throw", 1);
			} else {
				animatorPlayer.SetInteger("Player_throw", 2);
			}
		}

		//player jumps up from the platform
		if(gameController.StartPlayerJumpUp){
			gameController.StartPlayerJumpUp = false;

			animatorPlayer.SetInteger("Player_throw", 0);
			animatorPlayer.SetBool("Player_jumpup", true);
		}

		//power up salto, cleared by GameController on the next round
		if(gameController.ShowPlayerSalto){
			gameController.ShowPlayerSalto = false;

			animatorPlayer.SetBool("Player_powerup", true);
		}
	}

	//Initialize all needs game object in this class
	private void InitializeGameObjects(){
		gameController = gameControllerObject.GetComponent<GameController> ();
		animatorPlayer = GetComponent<Animator> ();
	}
}
