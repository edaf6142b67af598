using UnityEngine;

public class LoadingScript : MonoBehaviour {

	// Use this for initialization
	void Start () {
		// This scene only forwards straight on to PlayScene.
		Application.LoadLevel("PlayScene");
	}
	
	// Update is called once per frame
	void Update () {
	
	}
}
