/*
 * In LateUpdate, after that frame's movement, keeps the camera 15 units behind the car in z, with
 * x and y fixed.
 */
using UnityEngine;

public class camaraScript : MonoBehaviour
{
	public Transform car;

	private void Start()
	{
	}

	private void LateUpdate()
	{
		base.transform.position = new Vector3(base.transform.position.x, base.transform.position.y, this.car.position.z - 15f);
	}

	private void FixedUpdate()
	{
	}
}
