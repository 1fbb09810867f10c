/*
 * Moves a cart toward one of four named end points. Start picks the end point from the cart's
 * spawn side and height and turns the cart to face it. Update then steers and slides the cart
 * toward that point every frame.
 */
using System;
using UnityEngine;

[Serializable]
public class DendyCartMove : MonoBehaviour
{
	private Transform target;

	private float speed;

	private string moveDirection;

	public DendyCartMove()
	{
		speed = 128f;
	}

	public virtual void Start()
	{
		// The sign of x picks the end 1 or end 2 pair, and the yaw becomes -135 or 135. A y below
		// 32 picks the plain end and a y above 32 picks the Low end. At exactly x 0 or y 32 no
		// branch matches and target is left unassigned.
		if (!(gameObject.transform.position.x >= 0))
		{
			if (!(gameObject.transform.position.y >= 32))
			{
				target = GameObject.Find("CartEnd1").transform;
				gameObject.transform.rotation = Quaternion.Euler(gameObject.transform.eulerAngles.x, -135f, gameObject.transform.eulerAngles.z);
			}
			else if (!(gameObject.transform.position.y <= 32))
			{
				target = GameObject.Find("CartEnd1Low").transform;
				gameObject.transform.rotation = Quaternion.Euler(gameObject.transform.eulerAngles.x, -135f, gameObject.transform.eulerAngles.z);
			}
		}
		else if (!(gameObject.transform.position.x <= 0))
		{
			if (!(gameObject.transform.position.y >= 32))
			{
				target = GameObject.Find("CartEnd2").transform;
				gameObject.transform.rotation = Quaternion.Euler(gameObject.transform.eulerAngles.x, 135f, gameObject.transform.eulerAngles.z);
			}
			else if (!(gameObject.transform.position.y <= 32))
			{
				target = GameObject.Find("CartEnd2Low").transform;
				gameObject.transform.rotation = Quaternion.Euler(gameObject.transform.eulerAngles.x, 135f, gameObject.transform.eulerAngles.z);
			}
		}
	}

	public virtual void Update()
	{
		Vector3 targetDirection = target.position - transform.position;
		// One value serves as both the turn limit in radians and the move limit in units. At 60
		// fps it is 128/60, about 2.13, so the cart's facing reaches the target direction almost
		// at once.
		float maxRadiansDelta = speed * Time.deltaTime;
		// The direction is measured from the position before this frame's move, and the next lines
		// apply the move and the new heading.
		Vector3 newDirection = Vector3.RotateTowards(transform.forward, targetDirection, maxRadiansDelta, 0f);
		transform.position = Vector3.MoveTowards(transform.position, target.position, maxRadiansDelta);
		UnityEngine.Debug.DrawRay(transform.position, newDirection, Color.red);
		transform.rotation = Quaternion.LookRotation(newDirection);
	}

	public virtual void Main()
	{
	}
}
