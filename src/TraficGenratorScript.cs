/*
 * Spawns traffic vehicles ahead of this object on a frame-counted timer. At the start of each
 * cycle Update picks a random prefab, lane x and delay, then counts frames. When the count reaches
 * the delay it places the vehicle 500 units ahead in z, turns it around on the last two lanes in
 * two-way mode and parents it. It then clears the flag so that the next frame starts a new cycle.
 */
using System;
using UnityEngine;

public class TraficGenratorScript : MonoBehaviour
{
	public GameObject car1Prefab;

	public GameObject car2Prefab;

	public GameObject car3Prefab;

	public GameObject car4Prefab;

	public GameObject policecarPrefab;

	public GameObject truckPrefab;

	public GameObject busPrefab;

	public GameObject ambulancePrefab;

	private GameObject vhecal;

	public Transform parent;

	/// <summary>
	/// Lane x positions, one picked with equal chance by setX. Update compares x to entries 2 and 3
	/// by exact float equality, which holds because setX only ever copies x from this array.
	/// </summary>
	private float[] xrange = new float[]
	{
		-45.1f,
		-42.7f,
		-39.9f,
		-37.4f
	};

	private float y = 101.8f;

	private float z = 500f;

	private float x;

	/// <summary>
	/// Frames between spawns, not seconds: a pick of 30 spawns on the 30th Update counted from the
	/// pick, so the spacing changes with the frame rate.
	/// </summary>
	private int[] delayRange = new int[]
	{
		30,
		45,
		40,
		20
	};

	private int delay;

	private bool iscreate;

	private int i;

	private void Update()
	{
		if (!this.iscreate)
		{
			this.iscreate = true;
			this.setVehical();
			this.setX();
			this.setDelay();
		}
		this.i++;
		if (this.i == this.delay)
		{
			this.i = 0;
			this.iscreate = false;
			Vector3 position = new Vector3(this.x, this.y, base.transform.position.z + this.z);
			GameObject vehicle = UnityEngine.Object.Instantiate(this.vhecal, position, Quaternion.identity) as GameObject;
			if (GameModeScript.is2way)
			{
				if (this.x == this.xrange[2] || this.x == this.xrange[3])
				{
					vehicle.transform.localEulerAngles = new Vector3(0f, 180f, 0f);
				}
			}
			vehicle.transform.parent = this.parent;
		}
	}

	private void setX()
	{
		switch (UnityEngine.Random.Range(0, 4))
		{
		case 0:
			this.x = this.xrange[0];
			break;
		case 1:
			this.x = this.xrange[1];
			break;
		case 2:
			this.x = this.xrange[2];
			break;
		case 3:
			this.x = this.xrange[3];
			break;
		}
	}

	private void setVehical()
	{
		// Random.Range with integers excludes its upper bound, so this gives 0 to 7 and each of
		// the eight prefabs has an equal chance.
		switch (UnityEngine.Random.Range(0, 8))
		{
		case 0:
			this.vhecal = this.car1Prefab;
			break;
		case 1:
			this.vhecal = this.car2Prefab;
			break;
		case 2:
			this.vhecal = this.car3Prefab;
			break;
		case 3:
			this.vhecal = this.truckPrefab;
			break;
		case 4:
			this.vhecal = this.policecarPrefab;
			break;
		case 5:
			this.vhecal = this.busPrefab;
			break;
		case 6:
			this.vhecal = this.ambulancePrefab;
			break;
		case 7:
			this.vhecal = this.car4Prefab;
			break;
		}
	}

	private void setDelay()
	{
		switch (UnityEngine.Random.Range(0, 4))
		{
		case 0:
			this.delay = this.delayRange[0];
			break;
		case 1:
			this.delay = this.delayRange[1];
			break;
		case 2:
			this.delay = this.delayRange[2];
			break;
		case 3:
			this.delay = this.delayRange[3];
			break;
		}
	}
}
