using UnityEngine;

/// <summary>
/// Reacts to one-shot flags on GameController. Each flag is cleared here before acting, so one
/// request plays the animation and sound only once.
/// </summary>
public class ExplosionController : MonoBehaviour {

	public GameObject gameControllerObject;

	private GameController gameController;
	private Rigidbody2D rb;
	private AudioSource explosionSound;
	private Animator animatorExplosion;

	// Use this for initialization
	void Start () {
		InitializeGameObjects ();
	}
	
	// Update is called once per frame
	void Update () {
		//Show Explosion from prefab
		if(gameController.ShowExplosion){
			gameController.ShowExplosion = false;
			
			// LeftOrRight 0 plays the left animation. Any other value, including the initial 2,
			// plays the right one.
			if(gameController.LeftOrRight == 0){
				animatorExplosion.SetBool("Explosion_show_left", true);
			}else {
				animatorExplosion.SetBool("Explosion_show_right", true);
			}
		
			// Sound is skipped when the "Mute" preference is anything other than 0. A missing key
			// counts as unmuted.
			if(PlayerPrefs.GetInt("Mute", 0) == 0){
				explosionSound.Play();
			}
		}

		//Reset Explosion to be ready for next time usage
		if(gameController.ResetExplosion){
			gameController.ResetExplosion = false;

			ResetExplosion();
		}
	}

	//Reset explosion state in Unity Editor
	private void ResetExplosion(){
		// Both sides are cleared so whichever bool was set last round can fire again.
		animatorExplosion.SetBool ("Explosion_show_left", false);
		animatorExplosion.SetBool ("Explosion_show_right", false);
	}
	
	//Initialize all needs game object in this class
	private void InitializeGameObjects(){
		gameController = gameControllerObject.GetComponent<GameController> ();
		rb = GetComponent<Rigidbody2D> ();
		
		animatorExplosion = GetComponent<Animator> ();
		explosionSound  = gameObject.GetComponent<AudioSource> ();
	}
}
