/*
 * Runs the menu scene's player sequence: once MenuGameController reports the game running with no
 * bonfire animation, Update stands the player up and starts two timed coroutines, each once. At
 * 2.1 seconds the controller is told the mine is thrown; at 3.5 seconds the explosion shows and
 * the mine is destroyed.
 */
using UnityEngine;
using System.Collections;

public class MenuPlayerController: MonoBehaviour{
	private Animator playerAnimator;
	private Animator explosionAnimator;
	private bool isPlayerSitting;

	private MenuGameController gameController;
	public GameObject gameControllerObject;
	public GameObject mine;
	public GameObject explosion;
	private bool mineThrowStarted;
	private bool showExplosionStarted;
	private AudioSource explosionSound;

	private void Start(){
		InitializeGameObjects ();
	}

	private void Update(){
		if (gameController.IsGameRunning () && !gameController.IsBonfireAnimationRunning ()) {
			playerAnimator.SetBool ("Player_standup",true);
			if (!mineThrowStarted)
				StartCoroutine (ThrowMine ());
			if (!showExplosionStarted)
				StartCoroutine (ShowExplosion ());
		}
	}

	private IEnumerator ThrowMine(){
		// Set before the first yield, so the flag is true within this frame and later Update calls
		// don't start a second coroutine.
		mineThrowStarted = true;
		yield return new WaitForSeconds(2.1f);
		gameController.IsMineThrowing (true);
	}

	private IEnumerator ShowExplosion(){
		showExplosionStarted = true;
		yield return new WaitForSeconds (3.5f);
		// A missing Mute key reads as 0, so sound plays unless the preference holds a nonzero
		// value.
		if (PlayerPrefs.GetInt ("Mute", 0) == 0) {
			explosionSound.Play ();
		}
		explosionAnimator.SetBool ("Explosion_show", true);
		Destroy (mine);
	}

	private void InitializeGameObjects(){
		explosionSound = GetComponent<AudioSource> ();
		mineThrowStarted = false;
		showExplosionStarted = false;
		playerAnimator = GetComponent<Animator> ();
		explosionAnimator = explosion.GetComponent<Animator> ();
		gameController = gameControllerObject.GetComponent<MenuGameController> ();
	}
}
