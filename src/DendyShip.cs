/*
 * Flies a ship through a route of numbered stages. Each frame, stage decides the ship's heading
 * and which named scene object it moves toward. Stages 4 and 5 also drop bombs. The movement step
 * runs only while canMove is true, and stage is public so other code can advance the route.
 */
using System;
using System.Collections;
using System.Collections.Generic;
using UnityEngine;

[Serializable]
public class DendyShip : MonoBehaviour
{
	public Texture2D redCursor;

	public Texture2D whiteCursor;

	private CursorMode cursorMode;

	private Vector2 hotSpot;

	private Transform target;

	private float speed;

	public int stage;

	public bool canMove;

	public GameObject bomb;

	private bool canBomb;

	public DendyShip()
	{
		cursorMode = CursorMode.ForceSoftware;
		hotSpot = new Vector2(16f, 16f);
		speed = 128f;
		stage = 1;
		canMove = true;
		canBomb = true;
	}

	public virtual void Start()
	{
		target = GameObject.Find("DendyEnd1").transform;
	}

	public virtual void Update()
	{
		// The target is looked up by name again every frame. A stage outside 1 to 6 keeps the
		// previous heading and target.
		if (stage == 1)
		{
			transform.localRotation = Quaternion.Euler(0f, 90f, 0f);
			target = GameObject.Find("DendyEnd1").transform;
		}
		else if (stage == 2)
		{
			transform.localRotation = Quaternion.Euler(0f, 180f, 0f);
			// The slow speed of 8 carries over into stage 3, and only stage 4 restores 128.
			speed = 8f;
			target = GameObject.Find("Landing End Point").transform;
		}
		else if (stage == 3)
		{
			transform.localRotation = Quaternion.Euler(0f, 180f, 0f);
			target = GameObject.Find("Landing Start Point").transform;
		}
		else if (stage == 4)
		{
			speed = 128f;
			transform.localRotation = Quaternion.Euler(0f, 135f, 0f);
			target = GameObject.Find("DendyBombEnd").transform;
			// canBomb is cleared at once, and DropBomb sets it again after 0.35 s. So the ship
			// keeps dropping a bomb every 0.35 s for as long as the stage stays 4 or 5.
			if (canBomb)
			{
				StartCoroutine(DropBomb());
				canBomb = false;
			}
		}
		else if (stage == 5)
		{
			target = GameObject.Find("DendyBomb2End").transform;
			transform.localRotation = Quaternion.Euler(0f, 20f, 0f);
			if (canBomb)
			{
				StartCoroutine(DropBomb());
				canBomb = false;
			}
		}
		else if (stage == 6)
		{
			transform.localRotation = Quaternion.Euler(0f, 270f, 0f);
			target = GameObject.Find("DendyStart1").transform;
		}
		if (canMove)
		{
			float maxDistanceDelta = speed * Time.deltaTime;
			transform.position = Vector3.MoveTowards(transform.position, target.position, maxDistanceDelta);
		}
	}

	public virtual IEnumerator DropBomb()
	{
		// The bomb spawns one unit below the ship with the ship's rotation.
		UnityEngine.Object.Instantiate(bomb, new Vector3(transform.position.x, transform.position.y - 1f, transform.position.z), transform.rotation);
		yield return new WaitForSeconds(0.35f);
		canBomb = true;
	}

	public virtual void Main()
	{
	}
}
