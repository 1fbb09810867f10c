using System;
using UnityEngine;

[Serializable]
public class Schedule : MonoBehaviour
{
	/// <summary>
	/// The game's day: a new game starts on day 1.
	/// </summary>
	public static int day = 1;
}
