using UnityEngine;
using UnityEngine.UI;

/// <summary>
/// On the menu's canvas: the start button starts the menu's game.
/// </summary>
public class MenuGameStartController : MonoBehaviour {

	public Button startButton;
	public GameObject gameControllerObject;

	private MenuGameController gameController;

	// Use this for initialization
	void Start () {
		gameController = gameControllerObject.GetComponent<MenuGameController> ();
		startButton.onClick.AddListener (gameController.StartGame);
	}
}
