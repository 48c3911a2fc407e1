/*
 * Handles the two game-over buttons and decides from counters stored in PlayerPrefs whether to
 * show an interstitial ad before leaving the scene. Start loads the ad and subscribes
 * HandleAdClosed. When an ad is shown, the scene only changes after it closes, with isPlayAgain
 * choosing between reloading the game and going to the main menu. Without an ad, each button
 * starts its fade-and-load coroutine directly.
 */
using UnityEngine;
using System.Collections;
using GoogleMobileAds.Api;

public class GameOverController : MonoBehaviour {

	public GameObject fadePanel;
	public GameObject gameControllerObject;
	private GameController gameController;
	
	private InterstitialAd interstitial;
	private Animator animatorFadePanel;
	private int adCounter;
	private int newActionCounter;
	private bool isPlayAgain;

	// Use this for initialization
	void Start () {
		RequestInterstitial ();

		InitializeGameObject ();

		// Read from PlayerPrefs because the scene is reloaded for each game, so the counts would
		// otherwise start over.
		adCounter = PlayerPrefs.GetInt ("adCounter", 0);
		newActionCounter = PlayerPrefs.GetInt ("newActionCounter", 0);
	}

	public void PlayAgainPressed(){

		newActionCounter++;
		isPlayAgain = true;

		adCounter = adCounter + gameController.Score;

		PlayerPrefs.SetInt ("adCounter", adCounter);
		PlayerPrefs.SetInt ("newActionCounter", newActionCounter);
		
		// The ad is due on every fifth press, or once the accumulated scores reach 125, e.g. 60
		// then 70 gives 130. Both counters are reset and saved before the ad shows.
		if (newActionCounter >= 5 || adCounter >= 125){

			adCounter = 0;
			newActionCounter = 0;

			PlayerPrefs.SetInt ("adCounter", adCounter);
			PlayerPrefs.SetInt ("newActionCounter", newActionCounter);
			
			// If no ad has loaded, the counters stay reset and the scene changes at once.
			if (interstitial.IsLoaded ()) {
				interstitial.Show ();
			} else {
				StartCoroutine (SwitchToGameScene(0.5f));
			}

		}else {
			StartCoroutine (SwitchToGameScene(0.5f));
		}
	}

	public void GoToMenuPressed(){
		
		newActionCounter++;
		isPlayAgain = false;

		adCounter += gameController.Score;

		PlayerPrefs.SetInt("adCounter", adCounter);
		PlayerPrefs.SetInt("newActionCounter", newActionCounter);
		
		if (newActionCounter >= 5 || adCounter >= 125) {
			
			adCounter = 0;
			newActionCounter = 0;

			PlayerPrefs.SetInt("adCounter", adCounter);
			PlayerPrefs.SetInt("newActionCounter", newActionCounter);
			
			if(interstitial.IsLoaded()){
				interstitial.Show();
			} else {
				//show game to black
				fadePanel.SetActive(true);
				StartCoroutine(GoToMenu());
			}
			
		} else {

			//show game to black
			fadePanel.SetActive(true);
			StartCoroutine(GoToMenu());
		}

	}

	/// <summary>
	/// isPlayAgain records which button led to the ad, so the right scene loads once it closes.
	/// </summary>
	void HandleAdClosed(object sender, System.EventArgs e){

		if (isPlayAgain) {
			StartCoroutine (SwitchToGameScene(0.5f));
		} else {

			//show game to black
			fadePanel.SetActive(true);
			StartCoroutine(GoToMenu());
		}
	}

	/// <summary>
	/// Unsubscribes and destroys the ad so a later close event does not reach this destroyed
	/// object.
	/// </summary>
	void OnDestroy(){
		interstitial.AdClosed -= HandleAdClosed;
		interstitial.Destroy ();
	}

	private void RequestInterstitial()
	{
		string adUnitID = "ca-app-pub-0000000000000000/0000000000";

		// Initialize an InterstitialAd.
		interstitial = new InterstitialAd(adUnitID);

		// Create an empty ad request.
		AdRequest request = new AdRequest.Builder().Build();

		// Load the interstitial with the request.
		interstitial.LoadAd(request);

		interstitial.AdClosed += HandleAdClosed;
	}

	/// <summary>
	/// Uses the FadeIn animator parameter rather than Fade and waits a full second before loading
	/// the menu.
	/// </summary>
	IEnumerator GoToMenu(){
		animatorFadePanel.SetBool ("FadeIn", true);
		yield return new WaitForSeconds (1f);
		Application.LoadLevel ("MainMenu");
	}

	IEnumerator SwitchToGameScene(float waitSeconds){
		animatorFadePanel.SetBool ("Fade", true);
		yield return new WaitForSeconds (waitSeconds);
		Application.LoadLevel ("Game");
	}

	private void InitializeGameObject(){
		gameController = gameControllerObject.GetComponent<GameController> ();

		animatorFadePanel = fadePanel.GetComponent<Animator>();
	}
}
