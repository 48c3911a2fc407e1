using UnityEngine;

/// <summary>
/// Shows the power-up flight of GameController.PowerUpType; GameController sets the animators
/// back to 0.
/// </summary>
public class PowerUpController : MonoBehaviour {

	public GameObject gameControllerObject;

	private GameController gameController;
	private Animator animatorPowerUp;
	private Animator animatorImpulse;
	private Animator animatorPowerUpExplosion;

	// Use this for initialization
	void Start () {
		InitializeGameObjects ();
	}
	
	// Update is called once per frame
	void Update () {

		if(gameController.ShowPowerUp){
			gameController.ShowPowerUp = false;

			animatorPowerUp.SetInteger("PowerUp_start", gameController.PowerUpType);
			animatorImpulse.SetInteger("Impulse_start", gameController.PowerUpType);
		}

		if(gameController.ShowPowerUpExplosion){
			gameController.ShowPowerUpExplosion = false;

			animatorPowerUpExplosion.SetInteger("PowerUp_explosion_show", gameController.PowerUpType);
		}
	}

	//Initialize all needs game object in this class
	private void InitializeGameObjects(){
		gameController = gameControllerObject.GetComponent<GameController> ();
		animatorPowerUp = GetComponent<Animator> ();
		animatorImpulse = gameController.impulse.GetComponent<Animator> ();
		animatorPowerUpExplosion = gameController.powerUpExplosion.GetComponent<Animator> ();
	}
}
