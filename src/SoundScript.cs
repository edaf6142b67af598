/*
 * Sets up a settings screen from three saved PlayerPrefs integers and toggles them on click. Start
 * reads "music", "sound" and "bm" to choose which indicator objects show. Update raycasts from the
 * main camera on each left-button press and, by collider name, writes the new value back to
 * PlayerPrefs and updates the same objects, so the saved value and what is shown stay in step.
 */
using UnityEngine;

public class SoundScript : MonoBehaviour
{

	private Ray ray;

	private RaycastHit hit;

	public GameObject msc;

	public GameObject msci;

	public GameObject sond;

	public GameObject mu1;

	public GameObject mu2;

	public GameObject mu3;

	private void Start()
	{
		// PlayerPrefs.GetInt returns 0 for a key never saved, so a first run shows music as on; 0
		// means on for both "music" and "sound".
		if (PlayerPrefs.GetInt("music") == 0)
		{
			this.msc.SetActive(true);
		}
		else
		{
			this.msc.SetActive(false);
		}

		// One "sound" value drives both sond and msci, so they are always shown or hidden
		// together.
		if (PlayerPrefs.GetInt("sound") == 0)
		{
			this.sond.SetActive(true);
			this.msci.SetActive(true);
		}
		else
		{
			this.sond.SetActive(false);
			this.msci.SetActive(false);
		}
		
		// Exactly one of mu1, mu2 and mu3 is shown for "bm" 0, 1 or 2; any other stored value
		// leaves all three as they were set in the scene.
		if (PlayerPrefs.GetInt("bm") == 0)
		{
			this.mu1.SetActive(true);
			this.mu2.SetActive(false);
			this.mu3.SetActive(false);
		}
		else if (PlayerPrefs.GetInt("bm") == 1)
		{
			this.mu2.SetActive(true);
			this.mu1.SetActive(false);
			this.mu3.SetActive(false);
		}
		else if (PlayerPrefs.GetInt("bm") == 2)
		{
			this.mu3.SetActive(true);
			this.mu1.SetActive(false);
			this.mu2.SetActive(false);
		}
	}

	private void Update()
	{
		this.ray = Camera.main.ScreenPointToRay(Input.mousePosition);
		// Both tests must pass in the same frame, a hit under the cursor and the button going down
		// that frame, so holding the button toggles only once.
		if (Physics.Raycast(this.ray, out this.hit) && Input.GetMouseButtonDown(0))
		{
			if (this.hit.collider.name == "music")
			{
				this.ButtonSelector(this.hit.collider.name, false);
				if (PlayerPrefs.GetInt("music") == 0)
				{
					PlayerPrefs.SetInt("music", 1);
					this.msc.SetActive(false);
				}
				else
				{
					PlayerPrefs.SetInt("music", 0);
					this.msc.SetActive(true);
				}
			}
			if (this.hit.collider.name == "sound")
			{
				this.ButtonSelector(this.hit.collider.name, false);
				if (PlayerPrefs.GetInt("sound") == 0)
				{
					PlayerPrefs.SetInt("sound", 1);
					this.sond.SetActive(false);
					this.msci.SetActive(false);
				}
				else
				{
					PlayerPrefs.SetInt("sound", 0);
					this.sond.SetActive(true);
					this.msci.SetActive(true);
				}
			}
			if (this.hit.collider.name == "m1")
			{
				this.ButtonSelector(this.hit.collider.name, false);
				PlayerPrefs.SetInt("bm", 0);
				this.mu1.SetActive(true);
				this.mu2.SetActive(false);
				this.mu3.SetActive(false);
			}
			if (this.hit.collider.name == "m2")
			{
				this.ButtonSelector(this.hit.collider.name, false);
				PlayerPrefs.SetInt("bm", 1);
				this.mu2.SetActive(true);
				this.mu1.SetActive(false);
				this.mu3.SetActive(false);
			}
			if (this.hit.collider.name == "m3")
			{
				this.ButtonSelector(this.hit.collider.name, false);
				PlayerPrefs.SetInt("bm", 2);
				this.mu3.SetActive(true);
				this.mu2.SetActive(false);
				this.mu1.SetActive(false);
			}
		}
	}

	private void ButtonSelector(string buttonName, bool pressed)
	{
		SpriteRenderer spriteRenderer = GameObject.Find(buttonName).GetComponent<SpriteRenderer>();
		if (pressed)
		{
			spriteRenderer.color = Color.gray;
		}
		else
		{
			spriteRenderer.color = Color.white;
		}
	}
}
