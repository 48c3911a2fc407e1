/*
 * Runs each round as a timed coroutine and signals the other scene objects through public flag
 * properties, which those objects poll in Update and reset to false once handled. Start caches
 * components and sets the first flag values. Because IsPlatformDestroyed starts true, the fade
 * panel opens and the first Update launches DoGameAction. Each pass of DoGameAction plays either a
 * power-up launch or a normal throw, and ends by setting IsPlatformDestroyed again (the normal
 * throw only when the game is not over), so Update starts the next pass. Score, background scroll
 * values, coin spawning and the saved highscore are all driven from here.
 */
using UnityEngine;
using System.Collections;
using UnityEngine.UI;

public class GameController : MonoBehaviour {

	/// <summary>
	/// Speed and deceleration pairs for the background scroll; SetBackgroundSpeed maps power-up
	/// type 1 to the 10f pair, 2 to 7f, 3 to 5f and 4 to 3f, while a normal round uses the 2f
	/// default.
	/// </summary>
	private const float BACKGROUNDSPEED_BOMB = 3f;
	private const float BACKGROUNDDECC_BOMB = 0.021f;

	private const float BACKGROUNDSPEED_WOODROCKET = 5f;
	private const float BACKGROUNDDECC_WOODROCKET = 0.025f;

	private const float BACKGROUNDSPEED_MISSLE = 7f;
	private const float BACKGROUNDDECC_MISSLE = 0.026f;

	private const float BACKGROUNDSPEED_NUKEROCKET = 10f;
	private const float BACKGROUNDDECC_NUKEROCKET = 0.027f;

	private const float BACKGROUNDSPEED_DEFAULT = 2f;
	private const float BACKGROUNDDECC_DEFAULT = 0.024f;

	public GameObject fadePanel;

	//Game related objects and property
	public GameObject platform;
	public GameObject targetBar;
	public GameObject arrows;
	public GameObject underArrow;
	public GameObject upperArrow;
	public GameObject leftBoundary;
	public GameObject rightBoundary;
	public GameObject player;
	public GameObject mineRight;
	public GameObject mineLeft;
	public GameObject explosion;

	public GameObject coin_collidier_01;
	public GameObject coin_collidier_02;
	public GameObject coin_collidier_03;

	private GameObject coin01;
	private GameObject coin02;
	private GameObject coin03;

	private CoinController coinController01;
	private CoinController coinController02;
	private CoinController coinController03;

	public GameObject powerBar;
	public GameObject powerUp;
	public GameObject impulse;
	public GameObject powerUpExplosion;

	public GameObject gameOver;
	public GameObject buttonPlayAgain;
	public GameObject buttonGoToMenu;
	public Canvas uiContainer;

	public Text highscoreText;
	public Text scoreText;

	private Animator animatorFadePanel;
	private Animator animatorPlayer;
	private Animator animatorPlatform;
	private Animator animatorPropeller;
	private Animator animatorTargetBar;
	private Animator animatorArrows;
	private Animator animatorMineRight;
	private Animator animatorMineLeft;
	private Animator animatorImpulse;
	private Animator animatorPowerUp;
	private Animator animatorUnderArrow;
	private Animator animatorUpperArrow;
	private Animator animatorLeftBoundary;
	private Animator animatorRightBoundary;
	private Animator animatorExplosion;
	private Animator animatorPowerUpExplosion;
	private Animator animatorGameOver;
	private Animator animatorPlayAgain;
	private Animator animatorGoToMenu;
	private Animator animatorHighscore;

	private AudioSource gameOverSound;

	private Rigidbody2D rigidBodyArrows;
	private PowerBarController powerBarController;
	private GameOverController gameOverController;

	/// <summary>
	/// One-shot signals: set here, then read and cleared by the controller that acts on them, e.g.
	/// ExplosionController clears ShowExplosion and ResetExplosion, PlatformController clears
	/// SpawnNewPlatform and ResetPlatform.
	/// </summary>
	public bool IsPlayerSlowMotion {set;get;}
	public bool IsPlatformDestroyed {set;get;}
	public bool StartPlayerJumpUp {set;get;}
	public bool SpawnNewPlatform {set;get;}
	public bool ShowExplosion {set;get;}
	public bool StartPlayerThrow {set;get;}
	public bool StartMineFly {set;get;}
	public bool StartBackgroundScroll {set;get;}
	public bool ResetPlatform {set;get;}
	/// <summary>
	/// 0 means left and 1 means right when chosen by SelectLeftOrRight; the starting value 2
	/// matches neither mine controller's check.
	/// </summary>
	public int LeftOrRight {set;get;}
	public bool ResetMineLeft {set;get;}
	public bool ResetMineRight {set;get;}
	public bool ResetExplosion {set;get;}
	public bool ShowTargetBar {set;get;}
	public bool HideTargetBar {set;get;}
	public bool IsPowerUp {set;get;}
	public bool ShowPowerUp {set;get;}
	public bool ShowPowerUpExplosion {set;get;}
	public bool ShowPlayerSalto {set;get;}
	public bool IsGameOver {set;get;}

	/// <summary>
	/// -1 after a normal round, 1 to 4 after a power-up; the next pass of DoGameAction reads it to
	/// pick its opening bonus.
	/// </summary>
	public int PowerUpType {set;get;}

	public int Score {set;get;}
	public float BackgroundSpeed {set;get;}
	public float BackgroundDecc {set;get;}
	public bool CoinsCollectable {set;get;}

	// Use this for initialization
	void Start () {

		//initialize game objects first
		InitializeGameObjects ();

		// InitializeGameObjects has just set this to true, so the fade-out runs at every scene
		// start.
		if(IsPlatformDestroyed){
			StartCoroutine(ShowFadeAnimation());
		}
	}
	
	// Update is called once per frame
	void Update () {

		// Cleared before starting the coroutine so only one pass starts; the coroutine sets it
		// again at its end to chain the next round.
		if(IsPlatformDestroyed){
			IsPlatformDestroyed = false;

			//platform destroyed before, create new!
			StartCoroutine(DoGameAction ());
		}
	}

	/// <summary>
	/// The opening if/else finishes the previous round: it awards the bonus points left over from
	/// the last power-up type, with pauses between them.
	/// </summary>
	IEnumerator DoGameAction(){

		//Slow time animation/game logic with if/else statements!

		if(PowerUpType == -1){
			// On the first pass, and after any normal round, the type is -1, so this is just a
			// one-second pause.
			yield return new WaitForSeconds(1f);

		}else if(PowerUpType == 1){

			// Each type's opening block lasts 1.0 s in total, e.g. type 1 gives 4 points at 0.2 +
			// 0.2 + 0.3 + 0.3 seconds.
			yield return new WaitForSeconds(0.2f);
			IncrementScore();
			
			yield return new WaitForSeconds(0.2f);
			IncrementScore();
			
			yield return new WaitForSeconds(0.3f);
			IncrementScore();
			
			yield return new WaitForSeconds(0.3f);
			IncrementScore();

		}else if(PowerUpType == 2){
			yield return new WaitForSeconds(0.1f);
			IncrementScore();
			
			yield return new WaitForSeconds(0.3f);
			IncrementScore();
			
			yield return new WaitForSeconds(0.3f);
			IncrementScore();
			
			yield return new WaitForSeconds(0.3f);
			IncrementScore();

		}else if(PowerUpType == 3){
			yield return new WaitForSeconds(0.3f);
			IncrementScore();
			
			yield return new WaitForSeconds(0.5f);
			IncrementScore();
			
			yield return new WaitForSeconds(0.2f);

		}else if(PowerUpType == 4){
			yield return new WaitForSeconds(0.7f);
			IncrementScore();
			
			yield return new WaitForSeconds(0.3f);
		}

		//Power Up mode
		if(IsPowerUp){
			// Cleared at once so a single power-up is only consumed once.
			IsPowerUp = false;

			// Must come before SetBackgroundSpeed and the point bursts below, which all read
			// PowerUpType.
			SelectPowerUpType();

			//Reset Bar to 0 percent for next power up
			powerBarController.StartResetAnimation();

			//Power Up container visible
			ShowPowerUp = true;
			
			//Power Up container animation
			SpawnNewPlatform = true;

			yield return new WaitForSeconds(1f);
			
			ShowPowerUpExplosion = true;

			//show player salto
			ShowPlayerSalto = true;
			
			// Reads the type just picked; the StartBackgroundScroll flag that follows makes the
			// scroll use these values.
			SetBackgroundSpeed ();
			
			//background scroll smooth with bomb or will default init start
			StartBackgroundScroll = true;
			
			ResetPlatform = true;
			//platform should disapear now here

			//ready to collect coins at once
			CoinsCollectable = true;

			// Points awarded during the launch: 6 for type 1, 3 for types 2 and 3, 2 for type 4.
			// Added to the next pass's opening block, the totals are 10, 7, 5 and 3, following the
			// speed order.
			if(PowerUpType == 1){

				yield return new WaitForSeconds(0.05f);
				IncrementScore();
				
				yield return new WaitForSeconds(0.05f);
				IncrementScore();
				
				yield return new WaitForSeconds(0.1f);
				IncrementScore();
				
				yield return new WaitForSeconds(0.1f);
				IncrementScore();
				
				yield return new WaitForSeconds(0.1f);
				IncrementScore();
				
				yield return new WaitForSeconds(0.1f);
				IncrementScore();

			}else if(PowerUpType == 2){

				yield return new WaitForSeconds(0.1f);
				IncrementScore();
				
				yield return new WaitForSeconds(0.1f);
				IncrementScore();
				
				yield return new WaitForSeconds(0.1f);
				IncrementScore();
				
				yield return new WaitForSeconds(0.2f);
				
			}else if(PowerUpType == 3){

				yield return new WaitForSeconds(0.1f);
				IncrementScore();
				
				yield return new WaitForSeconds(0.1f);
				IncrementScore();
				
				yield return new WaitForSeconds(0.2f);
				IncrementScore();
				
				yield return new WaitForSeconds(0.1f);

			}else if(PowerUpType == 4){

				yield return new WaitForSeconds(0.2f);
				IncrementScore();
				
				yield return new WaitForSeconds(0.3f);
				IncrementScore();
			}

			//power up done
			IsPlatformDestroyed = true;

			// PowerUpType is left set so the next pass begins with that type's bonus block.
			animatorImpulse.SetInteger("Impulse_start", 0);
			animatorPowerUp.SetInteger("PowerUp_start", 0);

		}else { //normal game play action

			// Marks a normal round so the next pass opens with the plain one-second pause.
			PowerUpType = -1;

			yield return new WaitForSeconds(0.3f);

			// Chosen before the platform spawns and before any mine or explosion flag, since those
			// controllers branch on LeftOrRight.
			SelectLeftOrRight();
			
			ResetExplosion = true;
			
			//Select new platform for next level
			SpawnNewPlatform = true;
			
			//Show target bar, arrows from the left
			ResetTargetBar();
			// ResetTargetBar runs first, so the arrows reappear at rest at (-5, 3.8) rather than
			// carrying over speed from the last round.
			ShowTargetBar = true;
			
			//wait to launch player to explosion cloud
			yield return new WaitForSeconds(0.75f);
			
			// The player is thrown 0.75 s after the target bar appears, and the mine 0.9 s later.
			StartPlayerThrow = true;
			
			animatorPlayer.SetBool("Player_powerup", false);
			
			animatorPowerUpExplosion.SetInteger("PowerUp_explosion_show", 0);
			
			//wait to launch mine after player
			yield return new WaitForSeconds(0.9f);
			
			// The mine controllers read IsGameOver when they handle this flag, to choose between
			// the fly and game-over animations.
			StartMineFly = true;

			yield return new WaitForSeconds (0.1f);

			HideTargetBar = true;

			yield return new WaitForSeconds(0.25f);

			//Game over: 
			if(IsGameOver){

				// A Mute value of 0, which is also the default when the key is absent, means sound
				// is on.
				if(PlayerPrefs.GetInt("Mute", 0) == 0){
					gameOverSound.Play();
				}

				buttonPlayAgain.SetActive(true);
				buttonGoToMenu.SetActive(true);
				
				//Game Over Animation
				animatorGameOver.SetBool("GameOver_visible", true);
				animatorPlayer.SetBool("Player_gameover", true);
				animatorPlayAgain.SetBool("PlayAgain_visible", true);
				animatorGoToMenu.SetBool("GoToMenu_visible", true);

				// Written only when beaten; an equal score leaves the stored value as it is.
				if(PlayerPrefs.GetInt("Highscore",0) < Score){
					PlayerPrefs.SetInt("Highscore", Score);
				}

				//Update Highscore in UI text
				highscoreText.text = "Best: " + PlayerPrefs.GetInt("Highscore", 0);
				
				//Adjust visibility of highscore text
				animatorHighscore.SetBool("Highscore_visible", true);
			}

			//Game not over
			if(!IsGameOver){

				// Success path: explosion, one point, platform removed, the used mine reset,
				// player jump and default background scroll.
				ShowExplosion = true;
				IncrementScore();
				
				//*****************************
				//platform player drop down:
				//*****************************
				
				//delete current balken to make it disappear
				ResetPlatform = true;
				
				//right - left jumpup - play explosion - look left - spawn balken
				//left - right jumpup - play explosion - look right - spawn balken
				
				if(LeftOrRight == 0){
					ResetMineLeft = true;
				}else {
					ResetMineRight = true;
				}
				
				//Player jumpup
				StartPlayerJumpUp = true;
				
				//background scroll smooth
				BackgroundSpeed = BACKGROUNDSPEED_DEFAULT;
				BackgroundDecc = BACKGROUNDDECC_DEFAULT;
				StartBackgroundScroll = true;
				
				// Only set when the game is not over, so after a game over no further round
				// starts.
				IsPlatformDestroyed = true;

				//spawn between 0-3 coins
				SpawnCoins();
			}
		}

	}

	/// <summary>
	/// Coin pickups are passed straight to the power bar, which tracks power-up progress.
	/// </summary>
	public void CoinCollected(bool isPlus){
		powerBarController.CoinCollected (isPlus);
	}

	/// <summary>
	/// Integer Random.Range excludes the upper bound, so this gives 0 or 1.
	/// </summary>
	private void SelectLeftOrRight(){
		//left or right?
		LeftOrRight = Random.Range(0,2);
	}

	private void SelectPowerUpType(){

		// The float range runs from 1 to 11, so the thresholds give type 4 about 35%, type 3 30%,
		// type 2 20% and type 1 15%; e.g. 5.2 gives type 3.
		float randValue = Random.Range (1f, 11f);

		if(randValue >= 7.5){
			PowerUpType = 4;
		}else if(randValue >= 4.5){
			PowerUpType = 3;
		}else if(randValue >= 2.5){
			PowerUpType = 2;
		}else {
			PowerUpType = 1;
		}
	}

	private void SetBackgroundSpeed(){

		// Any other type, such as -1, leaves the current speed and deceleration unchanged.
		switch (PowerUpType) {

		case 1:
			BackgroundSpeed = BACKGROUNDSPEED_NUKEROCKET;
			BackgroundDecc = BACKGROUNDDECC_NUKEROCKET;
			break;

		case 2:
			BackgroundSpeed = BACKGROUNDSPEED_MISSLE;
			BackgroundDecc = BACKGROUNDDECC_MISSLE;
			break;

		case 3:
			BackgroundSpeed = BACKGROUNDSPEED_WOODROCKET;
			BackgroundDecc = BACKGROUNDDECC_WOODROCKET;
			break;

		case 4:
			BackgroundSpeed = BACKGROUNDSPEED_BOMB;
			BackgroundDecc = BACKGROUNDDECC_BOMB;
			break;

		}
	}

	/// <summary>
	/// Lets the fade animation run for 0.25 s before deactivating the panel.
	/// </summary>
	private IEnumerator ShowFadeAnimation(){
		animatorFadePanel.SetBool ("Fade", true);
		yield return new WaitForSeconds (0.25f);
		fadePanel.SetActive (false);
	}

	private void ResetTargetBar(){
		rigidBodyArrows.velocity = new Vector2(0, 0);
		rigidBodyArrows.position = new Vector2(-5, 3.8f);
	}

	private void IncrementScore(){
		Score++;
		
		scoreText.text = Score.ToString ();
	}

	private void SpawnCoins() {

		// Upper bound excluded, so 0 to 3 coins.
		int coinsCount = Random.Range (0, 4);

		float pos_01 = 0, pos_02 = 0, pos_03 = 0;

		//Spawn 1 coin
		if (coinsCount >= 1) {
			pos_01 = Random.Range(-4.5f, 4.5f);
			// x is random across the width; y 12 and z 4 are fixed local values, and IsRunning
			// starts the coin.
			coin_collidier_01.transform.localPosition = new Vector3 (pos_01, 12f, 4f);;
			coinController01.IsRunning = true;
		}

		//Spawn 2 coins
		if (coinsCount >= 2) {

			// Rerolls until the second coin is at least 2 units from the first; e.g. with pos_01 =
			// 1, any value strictly between -1 and 3 is rejected.
			do {
				pos_02 = Random.Range(-4.5f, 4.5f);
			} while(pos_02 > pos_01 - 2f && pos_02 < pos_01 + 2f);

			coin_collidier_02.transform.localPosition = new Vector3 (pos_02, 12f, 4f);;
			coinController02.IsRunning = true;
		}

		//Spawn 3 coins
		if (coinsCount == 3) {
			// The inner loop keeps pos_03 away from pos_01; each outer reroll repeats it, so the
			// value that passes is at least 2 units from both earlier coins.
			do {
				do {
					pos_03 = Random.Range(-4.5f, 4.5f);
				} while(pos_03 > pos_01 - 2f && pos_03 < pos_01 + 2f);
			} while(pos_03 > pos_02 - 2f && pos_03 < pos_02 + 2f);
			
			coin_collidier_03.transform.localPosition = new Vector3 (pos_03, 12f, 4f);;
			coinController03.IsRunning = true;
		}
	}

	//Initialize all needs game object in this class
	private void InitializeGameObjects(){
	
		//This script is used by the small bar with the powerups
		powerBarController = powerBar.GetComponent<PowerBarController> ();

		StartMineFly = false;
		// 2 keeps both mine controllers idle until the first normal round picks a side.
		LeftOrRight = 2;
		// Starts true so Start runs the fade and the first Update launches DoGameAction.
		IsPlatformDestroyed = true;
		IsPlayerSlowMotion = false;
		StartPlayerJumpUp = false;
		StartPlayerThrow = false;
		ShowExplosion = false;
		SpawnNewPlatform = false;
		ResetPlatform = false;
		StartBackgroundScroll = false;
		ResetMineLeft = false;
		ResetMineRight = false;
		ResetExplosion = false;
		ShowTargetBar = false;
		HideTargetBar = false;
		IsPowerUp = false;

		Score = 0;
		BackgroundSpeed = BACKGROUNDSPEED_DEFAULT;
		BackgroundDecc = BACKGROUNDDECC_DEFAULT;
		// -1 makes the first pass open with the plain one-second pause.
		PowerUpType = -1;
		IsGameOver = false;

		buttonGoToMenu.SetActive (false);
		buttonPlayAgain.SetActive (false);
		highscoreText.text = string.Empty;

		CoinsCollectable = true;

		// The AudioSource on this object serves as the game-over sound.
		gameOverSound = gameObject.GetComponent<AudioSource> ();
		gameOverController = uiContainer.GetComponent<GameOverController> ();

		// Each coin collider object holds the coin itself as its first child.
		coin01 = coin_collidier_01.transform.GetChild (0).gameObject;
		coin02 = coin_collidier_02.transform.GetChild (0).gameObject;
		coin03 = coin_collidier_03.transform.GetChild (0).gameObject;

		coinController01 = coin_collidier_01.GetComponent<CoinController> ();
		coinController02 = coin_collidier_02.GetComponent<CoinController> ();
		coinController03 = coin_collidier_03.GetComponent<CoinController> ();

		rigidBodyArrows = arrows.GetComponent<Rigidbody2D> ();
		animatorPowerUp = powerUp.GetComponent<Animator> ();
		animatorImpulse = impulse.GetComponent<Animator> ();
		animatorFadePanel = fadePanel.GetComponent<Animator> ();
		animatorPlatform = platform.GetComponent<Animator> ();
		animatorTargetBar = targetBar.GetComponent<Animator> ();
		animatorPlayer = player.GetComponent<Animator> ();
		animatorUnderArrow = underArrow.GetComponent<Animator> ();
		animatorUpperArrow = upperArrow.GetComponent<Animator> ();
		animatorLeftBoundary = leftBoundary.GetComponent<Animator> ();
		animatorRightBoundary = rightBoundary.GetComponent<Animator> ();
		
		animatorMineRight = mineRight.GetComponent<Animator> ();
		animatorMineLeft = mineLeft.GetComponent<Animator> ();
		animatorExplosion = explosion.GetComponent<Animator> ();
		animatorPowerUpExplosion = powerUpExplosion.GetComponent<Animator> ();
		animatorGameOver = gameOver.GetComponent<Animator> ();
		animatorGoToMenu = buttonGoToMenu.GetComponent<Animator>();
		animatorPlayAgain = buttonPlayAgain.GetComponent<Animator>();

		animatorHighscore = highscoreText.GetComponent<Animator> ();
	}
}
