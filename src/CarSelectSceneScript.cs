/*
 * Runs the car-selection screen. Each frame it spins the car display and casts a ray from the
 * mouse through cam, and on button release it acts on the name of the collider hit. Left and right
 * step the static slectedcar between 1 and 6, swapping the shown car model, stat bar sprite and
 * lock/price panel, with ownership read from PlayerPrefs keys car2 to car6. Color buttons set the
 * static Slectedcolor, and setcarcolor shows the matching variant of the current car. Buying goes
 * through a confirm popup (sure) or a shortfall popup (more), and a confirmed purchase spends the
 * saved dollors and loads the mode scene.
 */
using UnityEngine;

public class CarSelectSceneScript : MonoBehaviour {
	Ray ray;
	RaycastHit hit;
	/// <summary>
	/// Current car, 1 to 6. It is static, so it keeps its value across the scene load and is read
	/// by SelectplaycarScript when the play scene starts.
	/// </summary>
	public static int slectedcar;
	/// <summary>
	/// Current color, 1 to 6; index Slectedcolor-1 picks the variant in the current car's car1…car6
	/// array. Static, so it also outlives this scene.
	/// </summary>
	public static int Slectedcolor;
	public SpriteRenderer bar;
	public SpriteRenderer cost;
	/// <summary>
	/// Stat bar sprites, one per car; car N shows bars[N-1].
	/// </summary>
	public Sprite[] bars = new Sprite[6];
	/// <summary>
	/// Whole car models, one per car; the left/right handlers keep car[slectedcar-1] active by
	/// toggling only the model just left and the one arrived at.
	/// </summary>
	public GameObject[] car = new GameObject[6];
	/// <summary>
	/// Color variants of car 1, one per color; car2 to car6 hold the same for the other cars.
	/// </summary>
	public GameObject[] car1 = new GameObject[6];
	public GameObject[] car2 = new GameObject[6];
	public GameObject[] car3 = new GameObject[6];
	public GameObject[] car4 = new GameObject[6];
	public GameObject[] car5 = new GameObject[6];
	public GameObject[] car6 = new GameObject[6];
	public GameObject locked;
	public GameObject more;
	public GameObject right;
	public GameObject left;
	public Transform cars;
	public GameObject playbutton;
	public GameObject sure;
	/// <summary>
	/// Price sprites for the lockable cars only: car N (2 to 6) shows costs[N-2], so car 1 has no
	/// entry.
	/// </summary>
	public Sprite[] costs= new Sprite[5];
	public TextMesh dollors;
	public Camera cam;
	/// <summary>
	/// Receives the shortfall amount when a buy is refused.
	/// </summary>
	public GUIText needDollor;

	/// <summary>
	/// Working copy of the saved PlayerPrefs "dollors" balance; written back only when a purchase
	/// is confirmed.
	/// </summary>
	int TotalDollors;

	// Use this for initialization
	void Start () {
		// Every visit starts on car 1 with color 1, overwriting values left by an earlier visit.
		// Because the arrow handlers only hide the neighbouring model, the scene must open with
		// car[0] showing and the others hidden.
		slectedcar = 1;
		Slectedcolor = 1;
		// Grays color button "1" and whitens the others, matching Slectedcolor = 1.
		Allcollorsshadesat("1");
		// GetInt returns 0 when the key has never been saved, so a first run starts with no money.
		TotalDollors = PlayerPrefs.GetInt("dollors");
		dollors.text = TotalDollors.ToString();
	}
	
	// Update is called once per frame
	void Update () {
		// Adds one degree of yaw per frame, so spin speed follows the frame rate; x is pinned at
		// 270 and z at 0 on every frame.
		cars.localEulerAngles = new Vector3(270,cars.localEulerAngles.y+1,0);

			
		// Click handling below runs only when this ray hits a collider, and buttons are told apart
		// by the hit collider's name.
		ray=cam.ScreenPointToRay (Input.mousePosition);
	
		if(Physics.Raycast(ray,out hit) ){
			
			// Actions fire on release; the press branch further down only shades buttons and plays
			// the click sound.
			if(Input.GetMouseButtonUp(0)){

				// While the confirm or shortfall popup is open, only the yes, no and close
				// handlers after this block can respond.
				if(!more.activeSelf && !sure.activeSelf){
					// Steps back one car, showing car[slectedcar-1] and hiding the one just left.
					// Cases run 1 to 5 because a decrement from at most 6 never reaches 6. Case 1
					// hides the left arrow and, since car 1 has no lock, shows play outright; case
					// 5 re-shows the right arrow. Each other case reads PlayerPrefs "carN": 1
					// means owned and shows play, while anything else, including an unsaved key,
					// shows the lock with costs[N-2].
					if(hit.collider.name == "left" && slectedcar >1){
						slectedcar--;
						switch(slectedcar){
						case 1:
							left.SetActive(false);
							car[0].SetActive(true);
							car[1].SetActive(false);
							bar.sprite = bars[0];
							locked.SetActive(false);
							playbutton.SetActive(true);
							break;
						case 2:
							car[1].SetActive(true);
							car[2].SetActive(false);
							bar.sprite = bars[1];
							if(PlayerPrefs.GetInt("car2")==1){
								locked.SetActive(false);
								playbutton.SetActive(true);
							}else{
								playbutton.SetActive(false);
								locked.SetActive(true);
								cost.sprite = costs[0];
							}
							break;
						case 3:
							car[2].SetActive(true);
							car[3].SetActive(false);
							bar.sprite = bars[2];
							if(PlayerPrefs.GetInt("car3")==1){
								locked.SetActive(false);
								playbutton.SetActive(true);
							}else{
								playbutton.SetActive(false);
								locked.SetActive(true);
								cost.sprite = costs[1];
							}
							break;
						case 4:
							car[3].SetActive(true);
							car[4].SetActive(false);
							bar.sprite = bars[3];
							if(PlayerPrefs.GetInt("car4")==1){
								locked.SetActive(false);
								playbutton.SetActive(true);
							}else{
								playbutton.SetActive(false);
								locked.SetActive(true);
								cost.sprite = costs[2];
							}
							break;
						case 5:
							car[4].SetActive(true);
							car[5].SetActive(false);
							right.SetActive(true);
							bar.sprite = bars[4];
							if(PlayerPrefs.GetInt("car5")==1){
								locked.SetActive(false);
								playbutton.SetActive(true);
							}else{
								playbutton.SetActive(false);
								locked.SetActive(true);
								cost.sprite = costs[3];
							}
							break;
						}
					}
					// Mirrors the left step. Cases run 2 to 6; case 2 re-shows the left arrow and
					// case 6 hides the right one. Example: from car 3, right gives 4, so car[3]
					// appears, car[2] hides, the bar becomes bars[3], and if "car4" is not 1 the
					// lock shows costs[2].
					if(hit.collider.name == "right" && slectedcar<6){
						slectedcar++;
						switch(slectedcar){
						case 6:
							right.SetActive(false);
							car[5].SetActive(true);
							car[4].SetActive(false);
							bar.sprite = bars[5];
							if(PlayerPrefs.GetInt("car6")==1){
								locked.SetActive(false);
								playbutton.SetActive(true);
							}else{
								playbutton.SetActive(false);
								locked.SetActive(true);
								cost.sprite = costs[4];
							}
							break;
						case 2:
							left.SetActive(true);
							car[1].SetActive(true);
							car[0].SetActive(false);
							bar.sprite = bars[1];
							if(PlayerPrefs.GetInt("car2")==1){
								locked.SetActive(false);
								playbutton.SetActive(true);
							}else{
								playbutton.SetActive(false);
								locked.SetActive(true);
								cost.sprite = costs[0];
							}
							break;
						case 3:
							car[2].SetActive(true);
							car[1].SetActive(false);
							bar.sprite = bars[2];
							if(PlayerPrefs.GetInt("car3")==1){
								locked.SetActive(false);
								playbutton.SetActive(true);
							}else{
								playbutton.SetActive(false);
								locked.SetActive(true);
								cost.sprite = costs[1];
							}
							break;
						case 4:
							car[3].SetActive(true);
							car[2].SetActive(false);
							bar.sprite = bars[3];
							if(PlayerPrefs.GetInt("car4")==1){
								locked.SetActive(false);
								playbutton.SetActive(true);
							}else{
								playbutton.SetActive(false);
								locked.SetActive(true);
								cost.sprite = costs[2];
							}
							break;
						case 5:
							car[4].SetActive(true);
							car[3].SetActive(false);
							bar.sprite = bars[4];
							if(PlayerPrefs.GetInt("car5")==1){
								locked.SetActive(false);
								playbutton.SetActive(true);
							}else{
								playbutton.SetActive(false);
								locked.SetActive(true);
								cost.sprite = costs[3];
							}
							break;
						}
					}
					// Color buttons 1 to 6 set Slectedcolor to their own number and repaint the
					// current car's variant.
					if(hit.collider.name == "1"){
						Slectedcolor = 1;
						setcarcolor();
					}
					if(hit.collider.name == "2"){
						Slectedcolor = 2;
						setcarcolor();
					}
					if(hit.collider.name == "3"){
						Slectedcolor = 3;
						setcarcolor();
					}
					if(hit.collider.name == "4"){
						Slectedcolor = 4;
						setcarcolor();
					}
					if(hit.collider.name == "5"){
						Slectedcolor = 5;
						setcarcolor();
					}
					if(hit.collider.name == "6"){
						Slectedcolor = 6;
						setcarcolor();
					}
					// Resets the back button to white before leaving, since the press branch
					// grayed it.
					if(hit.collider.name == "back"){
						ButtonSelector(hit.collider.name,false);
						Application.LoadLevel("MenuScene");
					}
					// slectedcar and Slectedcolor keep their current values across this load,
					// which is how the chosen car reaches the play scene.
					if(hit.collider.name == "play"){
						Application.LoadLevel("GameModeScene");
					}
					if(hit.collider.name == "buy"){
						ButtonSelector(hit.collider.name,false);
						// Price table for cars 2 to 6 is 75000, 100000, 130000, 170000 and 200000.
						// Enough money opens the confirm popup; otherwise the shortfall popup
						// opens.
						if((slectedcar == 2 && TotalDollors >= 75000)||(slectedcar == 3 && TotalDollors >= 100000)||
						   (slectedcar == 4 && TotalDollors >= 130000)||(slectedcar == 5 && TotalDollors >= 170000)||
						   (slectedcar == 6 && TotalDollors >= 200000)){
							sure.SetActive(true);
						}else{
							more.SetActive(true);
							// This local int hides the SpriteRenderer field named cost inside this
							// block. It stays 0 when slectedcar is 1, because no branch matches.
							// Example: car 3 with 40000 saved gives 100000 - 40000 = 60000.
							int cost=0;
							if(slectedcar == 2){
								cost = 75000 - TotalDollors;
							}else if(slectedcar == 3){
								cost = 100000 - TotalDollors;
							}else if(slectedcar == 4){
								cost = 130000 - TotalDollors;
							}else if(slectedcar== 5){
								cost = 170000 - TotalDollors;
							}else if (slectedcar == 6){
								cost= 200000 - TotalDollors;
							}
							needDollor.text = cost.ToString();

						}
					}
				}
				// Confirmed purchase: subtracts the same price the buy check used and marks the
				// car owned. Funds are not checked again here, because the confirm popup opens
				// only after the buy check passed.
				if(hit.collider.name == "yes"){
					ButtonSelector(hit.collider.name,false);
					if(slectedcar == 2){
						TotalDollors -= 75000;
						PlayerPrefs.SetInt("car2",1);
					}else if(slectedcar == 3){
						TotalDollors -= 100000;
						PlayerPrefs.SetInt("car3",1);
					}else if(slectedcar == 4){
						TotalDollors -=130000;
						PlayerPrefs.SetInt("car4",1);
					}else if(slectedcar == 5){
						TotalDollors -= 170000;
						PlayerPrefs.SetInt("car5",1);
					}else if(slectedcar == 6){
						TotalDollors -= 200000;
						PlayerPrefs.SetInt("car6",1);
					}

					dollors.text = TotalDollors.ToString();

					// Saves the new balance, then goes straight to mode selection with the bought
					// car still selected.
					PlayerPrefs.SetInt("dollors",TotalDollors);
					Application.LoadLevel("GameModeScene");
				}
				// Closes the confirm popup without spending anything.
				if(hit.collider.name == "no"){
					ButtonSelector(hit.collider.name,false);
					sure.SetActive(false);
				}
				// Closes the shortfall popup.
				if(hit.collider.name == "close"){
					ButtonSelector(hit.collider.name,false);
					more.SetActive(false);
				}
			}
			// On press, plays the click sound and then shades by where the button sits. A child of
			// "carbtm" becomes the only white car button and the color highlight returns to "1". A
			// child of "colors" becomes the only gray color button. Anything else is grayed until
			// its release handler whitens it. The hit collider must have a parent, since the
			// parent's name is read unconditionally.
			if(Input.GetMouseButtonDown(0)){
				GetComponent<AudioSource>().Play();
				string parentName = hit.collider.gameObject.transform.parent.name;
				if(parentName == "carbtm"){
					Allcarsshadesat(hit.collider.name);
					Allcollorsshadesat("1");
				}else if( parentName == "colors"){
					Allcollorsshadesat (hit.collider.name);
				}else{
				ButtonSelector(hit.collider.name,true);
				}
			}
		}
	}

	/// <summary>
	/// Shows the Slectedcolor variant of the current car: it picks car1…car6 by slectedcar,
	/// activates index Slectedcolor-1 and deactivates the other five. Example: car 2 with color 4
	/// turns on car2[3] and turns off car2[0], [1], [2], [4] and [5]. Other cars' arrays are left
	/// as they are, and a value outside 1 to 6 changes nothing.
	/// </summary>
	void setcarcolor(){
		switch(slectedcar){
		case 1:
			switch(Slectedcolor){
			case 1:
				car1[0].SetActive(true);
				car1[1].SetActive(false);
				car1[2].SetActive(false);
				car1[3].SetActive(false);
				car1[4].SetActive(false);
				car1[5].SetActive(false);
				break;
			case 2:
				car1[1].SetActive(true);
				car1[0].SetActive(false);
				car1[2].SetActive(false);
				car1[3].SetActive(false);
				car1[4].SetActive(false);
				car1[5].SetActive(false);
				break;
			case 3:
				car1[2].SetActive(true);
				car1[1].SetActive(false);
				car1[0].SetActive(false);
				car1[3].SetActive(false);
				car1[4].SetActive(false);
				car1[5].SetActive(false);
				break;
			case 4:
				car1[3].SetActive(true);
				car1[1].SetActive(false);
				car1[2].SetActive(false);
				car1[0].SetActive(false);
				car1[4].SetActive(false);
				car1[5].SetActive(false);
				break;
			case 5:
				car1[4].SetActive(true);
				car1[1].SetActive(false);
				car1[2].SetActive(false);
				car1[3].SetActive(false);
				car1[0].SetActive(false);
				car1[5].SetActive(false);
				break;
			case 6:
				car1[5].SetActive(true);
				car1[1].SetActive(false);
				car1[2].SetActive(false);
				car1[3].SetActive(false);
				car1[4].SetActive(false);
				car1[0].SetActive(false);
				break;
			}
			break;
		case 2:
			switch(Slectedcolor){
			case 1:
				car2[0].SetActive(true);
				car2[1].SetActive(false);
				car2[2].SetActive(false);
				car2[3].SetActive(false);
				car2[4].SetActive(false);
				car2[5].SetActive(false);
				break;
			case 2:
				car2[1].SetActive(true);
				car2[0].SetActive(false);
				car2[2].SetActive(false);
				car2[3].SetActive(false);
				car2[4].SetActive(false);
				car2[5].SetActive(false);
				break;
			case 3:
				car2[2].SetActive(true);
				car2[1].SetActive(false);
				car2[0].SetActive(false);
				car2[3].SetActive(false);
				car2[4].SetActive(false);
				car2[5].SetActive(false);
				break;
			case 4:
				car2[3].SetActive(true);
				car2[1].SetActive(false);
				car2[2].SetActive(false);
				car2[0].SetActive(false);
				car2[4].SetActive(false);
				car2[5].SetActive(false);
				break;
			case 5:
				car2[4].SetActive(true);
				car2[1].SetActive(false);
				car2[2].SetActive(false);
				car2[3].SetActive(false);
				car2[0].SetActive(false);
				car2[5].SetActive(false);
				break;
			case 6:
				car2[5].SetActive(true);
				car2[1].SetActive(false);
				car2[2].SetActive(false);
				car2[3].SetActive(false);
				car2[4].SetActive(false);
				car2[0].SetActive(false);
				break;
			}
			break;
		case 3:
			switch(Slectedcolor){
			case 1:
				car3[0].SetActive(true);
				car3[1].SetActive(false);
				car3[2].SetActive(false);
				car3[3].SetActive(false);
				car3[4].SetActive(false);
				car3[5].SetActive(false);
				break;
			case 2:
				car3[1].SetActive(true);
				car3[0].SetActive(false);
				car3[2].SetActive(false);
				car3[3].SetActive(false);
				car3[4].SetActive(false);
				car3[5].SetActive(false);
				break;
			case 3:
				car3[2].SetActive(true);
				car3[1].SetActive(false);
				car3[0].SetActive(false);
				car3[3].SetActive(false);
				car3[4].SetActive(false);
				car3[5].SetActive(false);
				break;
			case 4:
				car3[3].SetActive(true);
				car3[1].SetActive(false);
				car3[2].SetActive(false);
				car3[0].SetActive(false);
				car3[4].SetActive(false);
				car3[5].SetActive(false);
				break;
			case 5:
				car3[4].SetActive(true);
				car3[1].SetActive(false);
				car3[2].SetActive(false);
				car3[3].SetActive(false);
				car3[0].SetActive(false);
				car3[5].SetActive(false);
				break;
			case 6:
				car3[5].SetActive(true);
				car3[1].SetActive(false);
				car3[2].SetActive(false);
				car3[3].SetActive(false);
				car3[4].SetActive(false);
				car3[0].SetActive(false);
				break;
			}
			break;
		case 4:
			switch(Slectedcolor){
			case 1:
				car4[0].SetActive(true);
				car4[1].SetActive(false);
				car4[2].SetActive(false);
				car4[3].SetActive(false);
				car4[4].SetActive(false);
				car4[5].SetActive(false);
				break;
			case 2:
				car4[1].SetActive(true);
				car4[0].SetActive(false);
				car4[2].SetActive(false);
				car4[3].SetActive(false);
				car4[4].SetActive(false);
				car4[5].SetActive(false);
				break;
			case 3:
				car4[2].SetActive(true);
				car4[1].SetActive(false);
				car4[0].SetActive(false);
				car4[3].SetActive(false);
				car4[4].SetActive(false);
				car4[5].SetActive(false);
				break;
			case 4:
				car4[3].SetActive(true);
				car4[1].SetActive(false);
				car4[2].SetActive(false);
				car4[0].SetActive(false);
				car4[4].SetActive(false);
				car4[5].SetActive(false);
				break;
			case 5:
				car4[4].SetActive(true);
				car4[1].SetActive(false);
				car4[2].SetActive(false);
				car4[3].SetActive(false);
				car4[0].SetActive(false);
				car4[5].SetActive(false);
				break;
			case 6:
				car4[5].SetActive(true);
				car4[1].SetActive(false);
				car4[2].SetActive(false);
				car4[3].SetActive(false);
				car4[4].SetActive(false);
				car4[0].SetActive(false);
				break;
			}
			break;
		case 5:
			switch(Slectedcolor){
			case 1:
				car5[0].SetActive(true);
				car5[1].SetActive(false);
				car5[2].SetActive(false);
				car5[3].SetActive(false);
				car5[4].SetActive(false);
				car5[5].SetActive(false);
				break;
			case 2:
				car5[1].SetActive(true);
				car5[0].SetActive(false);
				car5[2].SetActive(false);
				car5[3].SetActive(false);
				car5[4].SetActive(false);
				car5[5].SetActive(false);
				break;
			case 3:
				car5[2].SetActive(true);
				car5[1].SetActive(false);
				car5[0].SetActive(false);
				car5[3].SetActive(false);
				car5[4].SetActive(false);
				car5[5].SetActive(false);
				break;
			case 4:
				car5[3].SetActive(true);
				car5[1].SetActive(false);
				car5[2].SetActive(false);
				car5[0].SetActive(false);
				car5[4].SetActive(false);
				car5[5].SetActive(false);
				break;
			case 5:
				car5[4].SetActive(true);
				car5[1].SetActive(false);
				car5[2].SetActive(false);
				car5[3].SetActive(false);
				car5[0].SetActive(false);
				car5[5].SetActive(false);
				break;
			case 6:
				car5[5].SetActive(true);
				car5[1].SetActive(false);
				car5[2].SetActive(false);
				car5[3].SetActive(false);
				car5[4].SetActive(false);
				car5[0].SetActive(false);
				break;
			}
			break;
		case 6:
			switch(Slectedcolor){
			case 1:
				car6[0].SetActive(true);
				car6[1].SetActive(false);
				car6[2].SetActive(false);
				car6[3].SetActive(false);
				car6[4].SetActive(false);
				car6[5].SetActive(false);
				break;
			case 2:
				car6[1].SetActive(true);
				car6[0].SetActive(false);
				car6[2].SetActive(false);
				car6[3].SetActive(false);
				car6[4].SetActive(false);
				car6[5].SetActive(false);
				break;
			case 3:
				car6[2].SetActive(true);
				car6[1].SetActive(false);
				car6[0].SetActive(false);
				car6[3].SetActive(false);
				car6[4].SetActive(false);
				car6[5].SetActive(false);
				break;
			case 4:
				car6[3].SetActive(true);
				car6[1].SetActive(false);
				car6[2].SetActive(false);
				car6[0].SetActive(false);
				car6[4].SetActive(false);
				car6[5].SetActive(false);
				break;
			case 5:
				car6[4].SetActive(true);
				car6[1].SetActive(false);
				car6[2].SetActive(false);
				car6[3].SetActive(false);
				car6[0].SetActive(false);
				car6[5].SetActive(false);
				break;
			case 6:
				car6[5].SetActive(true);
				car6[1].SetActive(false);
				car6[2].SetActive(false);
				car6[3].SetActive(false);
				car6[4].SetActive(false);
				car6[0].SetActive(false);
				break;
			}
			break;
		}
	}
	void carpuchase(){

		if(slectedcar == 2 && TotalDollors>=150000){
			sure.SetActive(true);
		}else if(slectedcar == 3 && TotalDollors >=200000){
			sure.SetActive(true);
		}else if(slectedcar == 4 && TotalDollors >= 250000){
			sure.SetActive(true);
		}else if(slectedcar == 5 && TotalDollors >= 300000){
			sure.SetActive(true);
		}else if(slectedcar == 6 && TotalDollors >=350000){
			sure.SetActive(true);
		}else{
			more.SetActive(true);
			int cost = 0;
			if(slectedcar == 2){
				cost = 150000 - TotalDollors;
			}else if(slectedcar == 3){
				cost = 200000 - TotalDollors;
			}else if(slectedcar == 4){
				cost=350000 - TotalDollors;
			}else if(slectedcar == 5){
				cost = 300000 - TotalDollors;
			}else if(slectedcar == 6){
				cost = 350000 - TotalDollors;
			}
			needDollor.text = cost.ToString();
		}

	}
	/// <summary>
	/// Tints a button found by scene-wide name lookup: gray while pressed, white when released.
	/// GameObject.Find returns null when no active object has the name, and GetComponent returns
	/// null when there is no SpriteRenderer. Either makes the color assignment throw, so every name
	/// passed in must exist with a SpriteRenderer.
	/// </summary>
	void ButtonSelector(string buttonName,bool pressed){

		SpriteRenderer spriteRenderer = GameObject.Find(buttonName).GetComponent<SpriteRenderer>();
		if(pressed){
			spriteRenderer.color = Color.gray;
		}else{
			spriteRenderer.color = Color.white;
		}
	}
	
	/// <summary>
	/// Car buttons c to c5 use the reverse of the color scheme: all are grayed, then only the
	/// chosen one is set white.
	/// </summary>
	void Allcarsshadesat(string car){
		ButtonSelector("c",true);
		ButtonSelector("c1",true);
		ButtonSelector("c2",true);
		ButtonSelector("c3",true);
		ButtonSelector("c4",true);
		ButtonSelector("c5",true);
		ButtonSelector(car,false);
	}
	/// <summary>
	/// All six color buttons are set white, then the chosen one gray. The names must be unique in
	/// the scene, since Find returns whichever match it finds first.
	/// </summary>
	void Allcollorsshadesat(string color){
		ButtonSelector("1",false);
		ButtonSelector("2",false);
		ButtonSelector("3",false);
		ButtonSelector("4",false);
		ButtonSelector("5",false);
		ButtonSelector("6",false);
		ButtonSelector(color,true);
	}
}
