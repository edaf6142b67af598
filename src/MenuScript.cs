/*
 * Main menu driven by mouse rays: on release the hit collider's name picks the action, and on
 * press the button is grayed and a click sound plays. Start loads car selection, More and Rate
 * open external store pages, and Setting swaps the buttons group for the sounds screen, which
 * close swaps back.
 */
using UnityEngine;

public class MenuScript : MonoBehaviour {
	Ray ray;
	RaycastHit hit;
	public GameObject soundsScreen, buttons;
	// Use this for initialization
	void Start () {
	
	}
	
	// Update is called once per frame
	void Update () {
		ray=Camera.main.ScreenPointToRay (Input.mousePosition);
		
		if(Physics.Raycast(ray,out hit) ){
			if(Input.GetMouseButtonUp(0)){
				if(hit.collider.name == "Start") {
					ButtonSelector(hit.collider.name,false);
					Application.LoadLevel("CarSelectScene");
					// Statements after LoadLevel still execute in this call, so the ad setup runs
					// alongside the scene change.
					AdController.initAdWithSectionId("YOUR_AD_SECTION_ID", AdController.TYPE_DISPLAY);
					AdController.loadAd();
				}
				if(hit.collider.name == "More") {
					ButtonSelector(hit.collider.name,false);
					Application.OpenURL("https://play.google.com/store/apps/developer?id=Example+Studio");
				}
				if(hit.collider.name == "Rate") {
					ButtonSelector(hit.collider.name,false);
					Application.OpenURL("https://play.google.com/store/apps/details?id=com.example.excavatorracing");
				}
				if(hit.collider.name == "Setting") {

					AdController.initAdWithSectionId("YOUR_AD_SECTION_ID", AdController.TYPE_DISPLAY);
					AdController.loadAd();
					ButtonSelector(hit.collider.name,false);
					// Settings and the main buttons are shown one at a time; close restores the
					// buttons.
					soundsScreen.SetActive(true);
					buttons.SetActive(false);

				}
				if(hit.collider.name == "close") {
					ButtonSelector(hit.collider.name,false);
					soundsScreen.SetActive(false);
					buttons.SetActive(true);
					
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
