using UnityEngine;

/// <summary>
/// PowerBar_state counts the steps of the bar, 0 (empty) to 5 (full). A full bar asks
/// GameController for the power-up flight and stops coins from counting until that round.
/// </summary>
public class PowerBarController : MonoBehaviour {

	private const int FULL_STATE = 5;

	public GameObject gameControllerObject;

	private GameController gameController;
	private Animator animatorPowerBar;
	private int state;

	// Use this for initialization
	void Start () {
		InitializeGameObjects ();
	}

	public void CoinCollected(bool isPlus){

		//bar is full, coins count again in the power-up round
		if(!gameController.CoinsCollectable){
			return;
		}

		if(isPlus){
			state++;
		} else if(state > 0){
			state--;
		}

		animatorPowerBar.SetInteger("PowerBar_state", state);

		if(state == FULL_STATE){
			gameController.IsPowerUp = true;
			gameController.CoinsCollectable = false;
		}
	}

	//Empty the bar for the next power up
	public void StartResetAnimation(){
		state = 0;
		animatorPowerBar.SetInteger("PowerBar_state", state);
	}

	//Initialize all needs game object in this class
	private void InitializeGameObjects(){
		gameController = gameControllerObject.GetComponent<GameController> ();
		animatorPowerBar = GetComponent<Animator> ();
	}
}
