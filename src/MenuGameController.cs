using UnityEngine;
using System.Collections;

/// <summary>
/// The menu's game: started by the start button, it puts out the bonfire, and once the menu
/// player has thrown the mine and the explosion has shown, the Game scene is loaded.
/// </summary>
public class MenuGameController : MonoBehaviour {

	public GameObject bonfire;
	public GameObject mine;

	private Animator animatorBonfire;
	private Animator animatorMine;
	private bool isGameRunning;
	private bool isBonfireAnimationRunning;

	// Use this for initialization
	void Start () {
		InitializeGameObjects ();
	}

	public void StartGame(){
		isGameRunning = true;
		StartCoroutine (PutOutBonfire ());
	}

	public bool IsGameRunning(){
		return isGameRunning;
	}

	public bool IsBonfireAnimationRunning(){
		return isBonfireAnimationRunning;
	}

	public void IsMineThrowing(bool isThrowing){
		animatorMine.SetBool ("Mine_throw", isThrowing);

		if(isThrowing){
			StartCoroutine (LoadGame ());
		}
	}

	private IEnumerator PutOutBonfire(){
		isBonfireAnimationRunning = true;
		animatorBonfire.SetBool ("Bonfire_putout", true);
		yield return new WaitForSeconds (2f);
		animatorBonfire.SetBool ("Bonfire_putout", false);
		isBonfireAnimationRunning = false;
	}

	/// <summary>
	/// The explosion shows 1.4 seconds after the throw, so the game starts after it.
	/// </summary>
	private IEnumerator LoadGame(){
		yield return new WaitForSeconds (2f);
		Application.LoadLevel ("Game");
	}

	//Initialize all needs game object in this class
	private void InitializeGameObjects(){
		animatorBonfire = bonfire.GetComponent<Animator> ();
		animatorMine = mine.GetComponent<Animator> ();
	}
}
