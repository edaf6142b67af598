/*
 * Drives the player car's crash, pause and results flow and pays out earnings. Update handles
 * button clicks through a raycast from cam and tracks distance every frame. It also runs two frame
 * counters: after a traffic collision it removes the Rigidbody and then calls onfailed, which
 * freezes time and fills the results panel. onfailed starts a second counter that saves the run's
 * dollars into "dollors" and sets the "+" label moving. Both counters count Update calls, which
 * keep coming while Time.timeScale is 0.
 */
using System;
using UnityEngine;

public class failed1 : MonoBehaviour
{
	public Transform camra;

	public GameObject wheel;

	public Transform parent;

	public Camera cam;

	public GameObject buttons;

	public GameObject failedview;

	public GameObject pauseview;

	public TextMesh Dollorstext;

	public TextMesh totaldistance;

	public TextMesh distancetext;

	public TextMesh overtaketext;

	public TextMesh totaldistanceDolarText;

	public TextMesh overtakedollarText;

	public TextMesh totaldollorText;

	public Transform adddollor;

	public TextMesh adddollortext;

	private int count;

	private int PlayerprefDollor;

	private int gamedollors;

	private int distancedollor;

	private int overtakedollor;

	private Ray ray;

	private RaycastHit hit;

	private bool iscrash;

	private int i;

	private float distance;

	private bool iscalculate;

	private int j;

	private bool istranslate;

	private void Start()
	{
	}

	private void Update()
	{
		this.ray = this.cam.ScreenPointToRay(Input.mousePosition);
		if (Physics.Raycast(this.ray, out this.hit))
		{
			if (Input.GetMouseButtonUp(0))
			{
				if (this.hit.collider.name == "pause")
				{
					this.ButtonSelector(this.hit.collider.name, false);
					this.onpause();
				}
				if (this.hit.collider.name == "resume")
				{
					this.ButtonSelector(this.hit.collider.name, false);
					this.onresume();
				}
				if (this.hit.collider.name == "restart")
				{
					AdController.initAdWithSectionId("YOUR_AD_SECTION_ID", AdController.TYPE_DISPLAY);
					AdController.loadAd();
					this.ButtonSelector(this.hit.collider.name, false);
					// Pause and failure set timeScale to 0, and that value carries across scene
					// loads, so each exit path sets it back to 1 before loading.
					Time.timeScale = 1f;
					AudioListener.volume = 1f;
					Application.LoadLevel("LoadingScene");
					AdController.initAdWithSectionId("YOUR_AD_SECTION_ID", AdController.TYPE_DISPLAY);
					AdController.loadAd();
				}
				if (this.hit.collider.name == "menu")
				{
					this.ButtonSelector(this.hit.collider.name, false);
					Time.timeScale = 1f;
					AudioListener.volume = 1f;
					Application.LoadLevel("MenuScene");
					AdController.initAdWithSectionId("YOUR_AD_SECTION_ID", AdController.TYPE_DISPLAY);
					AdController.loadAd();
				}
				if (this.hit.collider.name == "garage")
				{
					this.ButtonSelector(this.hit.collider.name, false);
					Time.timeScale = 1f;
					AudioListener.volume = 1f;
					Application.LoadLevel("CarSelectScene");
					AdController.initAdWithSectionId("YOUR_AD_SECTION_ID", AdController.TYPE_DISPLAY);
					AdController.loadAd();
				}
			}
			// Pressing over any hit collider except "break" grays the sprite found by that name;
			// the button-up branch above turns it white again before acting.
			if (Input.GetMouseButtonDown(0) && this.hit.collider.name != "break")
			{
				this.ButtonSelector(this.hit.collider.name, true);
			}
		}
		// Frame 8 after the crash drops the Rigidbody and frame 15 shows the results; i keeps
		// rising afterwards, so each step runs only once.
		if (this.iscrash)
		{
			this.i++;
			if (this.i == 8)
			{
				UnityEngine.Object.Destroy(base.transform.gameObject.GetComponent<Rigidbody>());
			}
			if (this.i == 15)
			{
				this.onfailed();
			}
		}
		// Worked example: a sum of 2537.9 gives wholeDistance 2537, a shown distance of 2.537 and
		// 253 distance dollars by integer division.
		this.distance = base.transform.localPosition.z + 1214.42f;
		int wholeDistance = (int)this.distance;
		this.distancetext.text = (wholeDistance / 1000f).ToString();
		this.distancedollor = wholeDistance / 10;
		if (this.iscalculate)
		{
			this.j++;
			if (this.j == 20)
			{
				this.istranslate = true;
			}
			// Adds the run's earnings to the balance read in onfailed and saves it; j equals 30
			// only once, so the payout is saved once.
			if (this.j == 30)
			{
				int total = this.PlayerprefDollor + this.gamedollors;
				this.adddollor.gameObject.SetActive(true);
				this.adddollortext.text = "+" + this.gamedollors;
				this.Dollorstext.text = total.ToString();
				PlayerPrefs.SetInt("dollors", total);
			}
		}
		if (this.istranslate)
		{
			this.adddollor.Translate(0f, 0f, -0.0005f);
		}
	}

	private void OnCollisionEnter(Collision other)
	{
		// Moves the first child under parent and hides wheel, then sets iscrash so that Update
		// starts its crash frame count.
		if (other.collider.tag == "TraficCArs" || other.collider.tag == "WheelRR")
		{
			Transform body = base.transform.GetChild(0);
			this.wheel.SetActive(false);
			body.parent = this.parent;
			this.iscrash = true;
		}
	}

	private void OnTriggerEnter(Collider other)
	{
		if (other.tag == "TraficCArs")
		{
			// Each traffic trigger entered counts as one overtake, paid at 20 dollars in onfailed.
			this.count++;
		}
	}

	/// <summary>
	/// Worked example: 4 overtakes and 253 distance dollars give 80 overtake dollars and 333 for
	/// the run. This total is shown here and added to the saved balance on the 30th frame of the
	/// payout count.
	/// </summary>
	private void onfailed()
	{
		this.PlayerprefDollor = PlayerPrefs.GetInt("dollors");
		this.Dollorstext.text = this.PlayerprefDollor.ToString();
		this.failedview.SetActive(true);
		this.buttons.SetActive(false);
		Time.timeScale = 0f;
		this.totaldistance.text = this.distancetext.text;
		this.overtaketext.text = this.count.ToString();
		this.totaldistanceDolarText.text = this.distancedollor.ToString();
		this.overtakedollor = this.count * 20;
		this.overtakedollarText.text = this.overtakedollor.ToString();
		this.gamedollors = this.overtakedollor + this.distancedollor;
		this.totaldollorText.text = this.gamedollors.ToString();
		this.iscalculate = true;
	}

	private void onpause()
	{
		Time.timeScale = 0f;
		Cursor.visible = true;
		this.pauseview.SetActive(true);
		this.buttons.SetActive(false);
	}

	private void onresume()
	{
		Time.timeScale = 1f;
		AudioListener.volume = 1f;
		Cursor.visible = true;
		this.pauseview.SetActive(false);
		this.buttons.SetActive(true);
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
