/*
 * Deactivates this object at start on days divisible by 5, such as day 10, and leaves it active
 * otherwise.
 */
using UnityEngine;

[System.Serializable]
public class ElizabethOffDay : MonoBehaviour {

	public virtual void  Start () {
		if ((Schedule.day % 5 == 0))
		{
			gameObject.SetActive(false);
		}
	}

	public virtual void  Main () {
	}

}
