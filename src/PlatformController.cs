using UnityEngine;

/// <summary>
/// Platform_state 0 means hidden, 1 means left and 2 means right.
/// </summary>
public class PlatformController : MonoBehaviour {

	public GameObject gameControllerObject;

	private GameController gameController;
	private Rigidbody2D rb;
	private Animator animatorPlatform;

	// Use this for initialization
	void Start () {
		InitializeGameObjects ();
	}
	
	// Update is called once per frame
	void Update () {
		
		//create next platform
		if(gameController.SpawnNewPlatform){
			gameController.SpawnNewPlatform = false;

			// Any LeftOrRight value other than 0, including the initial 2, spawns the platform on
			// the right.
			if(gameController.LeftOrRight == 0){
				SpawnPlatformLeft();
			} else {
				SpawnPlatformRight();
			}
		}

		//Reset platform variables to start new level
		if(gameController.ResetPlatform){
			// Checked after spawning, so if both flags are set in the same frame the platform ends
			// in state 0.
			gameController.ResetPlatform = false;

			//Platform dissappear
			ResetPlatform();
		}
	}

	//Platform reset platform state in Unity Editor
	private void ResetPlatform(){
		animatorPlatform.SetInteger("Platform_state", 0);
	}
	
	private void SpawnPlatformLeft(){
		animatorPlatform.SetInteger("Platform_state", 1);
	}
	
	private void SpawnPlatformRight(){
		animatorPlatform.SetInteger("Platform_state", 2);
	}

	void OnTriggerExit2D(Collider2D other) {
	}

	//Initialize all needs game object in this class
	private void InitializeGameObjects(){
		gameController = gameControllerObject.GetComponent<GameController> ();
		rb = GetComponent<Rigidbody2D> ();
		animatorPlatform = GetComponent<Animator> ();
	}

}
