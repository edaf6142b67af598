/*
 * Extends the road: touching "pathIncreaser" spawns pathprefab 1200 units further along z and then
 * blocks spawning for 100 frames, and touching "pathRemover" destroys the older tracked segment.
 */
using UnityEngine;

public class PathIncreaserScript : MonoBehaviour {
	public GameObject pathprefab;
	public Transform parent;
	private float x, y,z;
	public GameObject one, two;
	private int i=0;
	private bool istwo = true, isincrease = true;
	// Use this for initialization
	void Start () {
		x = 0;
		y = 0;
		z = 0;
	}
	
	// Update is called once per frame
	void Update () {
		if(!isincrease) {
			i++;
			if(i==100){
				i=0;
				isincrease= true;
			}
		}

	}

		void OnTriggerEnter(Collider other) {
		if(other.name == "pathIncreaser" && isincrease) {
			isincrease = false;
			z+=1200;
			Vector3 position = new Vector3(x,y,z);
			GameObject obj = Instantiate(pathprefab,position,Quaternion.identity) as GameObject;
			if(istwo){
				two = obj;
				istwo = false;
			}else{
				one = obj;
				istwo=true;
			}
				
				}
		// Example: after the first spawn, two holds it and istwo is false, so the remover destroys
		// one.
		if(other.name == "pathRemover" ){
			if(istwo){
				Destroy(two);
			}else{
				Destroy(one);
			}
		}
	}

}
