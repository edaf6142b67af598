/*
 * Lets the player pick a road mode. Releasing on button "1" or "2" stores false or true in the
 * static is2way and loads the loading scene, while "back" returns to car selection. Pressing any
 * hit button grays it and plays the click sound.
 */
using UnityEngine;

public class GameModeScript : MonoBehaviour {
	Ray ray;
	RaycastHit hit;
	/// <summary>
	/// Read by SelectplaycarScript.Start to choose which road layout to show.
	/// </summary>
	public static bool is2way;

	// Use this for initialization
	void Start () {
	
	}
	
	// Update is called once per frame
	void Update () {
		ray=Camera.main.ScreenPointToRay (Input.mousePosition);
		
		if(Physics.Raycast(ray,out hit) ){
			
			if(Input.GetMouseButtonUp(0)){
				if(hit.collider.name == "1"){
					ButtonSelector(hit.collider.name,false);
					is2way=false;
					Application.LoadLevel("LoadingScene");
				}
				if(hit.collider.name == "2"){
					ButtonSelector(hit.collider.name,false);
					is2way = true;
					Application.LoadLevel("LoadingScene");
				}
				if(hit.collider.name == "back") {
					ButtonSelector(hit.collider.name,false);
					Application.LoadLevel("CarSelectScene");
				}
			}
			if(Input.GetMouseButtonDown(0)){
				ButtonSelector(hit.collider.name,true);
				GetComponent<AudioSource>().Play();
			}
		}
	}

	void ButtonSelector(string buttonName,bool pressed){
		
		SpriteRenderer spriteRenderer = GameObject.Find(buttonName).GetComponent<SpriteRenderer>();
		if(pressed){
			spriteRenderer.color = Color.gray;
		}else{
			spriteRenderer.color = Color.white;
		}
	}
}
