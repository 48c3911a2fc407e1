using UnityEngine;
using System.Collections;


public class LogoController: MonoBehaviour{
	//Start function
	//show the logo for a short duration and then link to main menu
	private void Start(){
		StartCoroutine (ShowMainMenu ());
	}
	//coroutine to show the menu after a short waitingperiod
	private IEnumerator ShowMainMenu(){		
		// The logo stays up 1.5 seconds, then the scene named MainMenu is loaded.
		yield return new WaitForSeconds (1.5f);
		Application.LoadLevel("MainMenu");
	}
}
