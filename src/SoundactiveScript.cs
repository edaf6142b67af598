/*
 * Applies the saved settings every frame: "sound" 0 sets the global listener volume to 1 and any
 * other value mutes it, while "music" 0 shows whichever of m1, m2 and m3 "bm" selects and any
 * other value hides all three.
 */
using UnityEngine;

public class SoundactiveScript : MonoBehaviour
{
	public GameObject m1;

	public GameObject m2;

	public GameObject m3;

	private void Start()
	{
	}

	private void Update()
	{
	if (PlayerPrefs.GetInt("sound") == 0)
		{
			AudioListener.volume = 1f;
		}
		else
		{
			AudioListener.volume = 0f;
		}
		if (PlayerPrefs.GetInt("music") == 0)
		{
			if (PlayerPrefs.GetInt("bm") == 0)
			{
				this.m1.SetActive(true);
				this.m2.SetActive(false);
				this.m3.SetActive(false);
			}
			if (PlayerPrefs.GetInt("bm") == 1)
			{
				this.m2.SetActive(true);
				this.m1.SetActive(false);
				this.m3.SetActive(false);
			}
			if (PlayerPrefs.GetInt("bm") == 2)
			{
				this.m3.SetActive(true);
				this.m2.SetActive(false);
				this.m1.SetActive(false);
			}
		}
		else
		{
			this.m3.SetActive(false);
			this.m2.SetActive(false);
			this.m1.SetActive(false);
		}
	}
}
