using UnityEngine;

public class OuterCollidierController : MonoBehaviour {

	// Use this for initialization
	void Start () {
		
	}
	
	// Update is called once per frame
	void Update () {
		
	}
	
	/// <summary>
	/// Anything leaving this trigger area is destroyed, not just disabled.
	/// </summary>
	void OnTriggerExit2D(Collider2D other) {
		Destroy (other.gameObject);
	}
}
