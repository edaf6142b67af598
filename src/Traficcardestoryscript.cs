/*
 * Removes a traffic vehicle once it falls more than 20 units behind, or gets more than 600 ahead
 * of, the object tagged "CAR" in z, or when it collides with something tagged "TraficCArs" or
 * "WheelRR".
 */
using System;
using UnityEngine;

public class Traficcardestoryscript : MonoBehaviour
{
	private GameObject car;

	private void Start()
	{
		this.car = GameObject.FindWithTag("CAR");
	}

	private void Update()
	{
		if (base.gameObject.transform.position.z < this.car.transform.position.z - 20f || base.gameObject.transform.position.z > this.car.transform.position.z + 600f)
		{
			UnityEngine.Object.Destroy(base.gameObject);
		}
	}

	private void OnCollisionEnter(Collision other)
	{
		print(other.collider.tag);
		if (other.collider.tag == "TraficCArs" || other.collider.tag == "WheelRR")
		{
			UnityEngine.Object.Destroy(base.gameObject);
		}
	}
}
