/*
 * Plays this object's AudioSource as a click sound when the left button goes down over a collider
 * named pause, resume, restart, menu or garage. These are the same names that failed1 acts on when
 * the button is released.
 */
using UnityEngine;

public class playscensounds : MonoBehaviour
{
	private Ray ray;

	private RaycastHit hit;

	public Camera cam;

	private void Start()
	{
	}

	private void Update()
	{
		this.ray = this.cam.ScreenPointToRay(Input.mousePosition);
		if (Physics.Raycast(this.ray, out this.hit) && Input.GetMouseButtonDown(0))
		{
			if (this.hit.collider.name == "pause")
			{
				base.GetComponent<AudioSource>().Play();
			}
			if (this.hit.collider.name == "resume")
			{
				base.GetComponent<AudioSource>().Play();
			}
			if (this.hit.collider.name == "restart")
			{
				base.GetComponent<AudioSource>().Play();
			}
			if (this.hit.collider.name == "menu")
			{
				base.GetComponent<AudioSource>().Play();
			}
			if (this.hit.collider.name == "garage")
			{
				base.GetComponent<AudioSource>().Play();
			}
		}
	}
}
