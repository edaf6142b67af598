/*
 * At play start, shows the road layout chosen by GameModeScript.is2way and copies the car number
 * picked in the selection scene. Every frame it activates car1[c-1] and publishes that car's
 * transform in the static car.
 */
using UnityEngine;

public class SelectplaycarScript : MonoBehaviour {
	public GameObject way1,way2;
	public GameObject[] car1 = new GameObject[6];
	/// <summary>
	/// Not set by this class when c is outside 1 to 6.
	/// </summary>
	public static Transform car;
	private int c;
	// Use this for initialization
	void Start () {
		if(GameModeScript.is2way){
			way2.SetActive(true);
			way1.SetActive(false);
		}else {
			way1.SetActive(true);
			way2.SetActive(false);
		}
		c= CarSelectSceneScript.slectedcar;
	}
	
	// Update is called once per frame
	void Update () {
		switch(c){
		case 1:
			car1[0].SetActive(true);
			car = car1[0].transform;
			break;
		case 2:
			car1[1].SetActive(true);
			car = car1[1].transform;
			break;
		case 3:
			car = car1[2].transform;
			car1[2].SetActive(true);
			break;
		case 4:
			car = car1[3].transform;
			car1[3].SetActive(true);
			break;
		case 5:
			car = car1[4].transform;
			car1[4].SetActive(true);
			break;
		case 6:
			car = car1[5].transform;
			car1[5].SetActive(true);
			break;
		}
	}
}
