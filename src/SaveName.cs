using System;
using UnityEngine;

[Serializable]
public class SaveName : MonoBehaviour
{
	/// <summary>
	/// A PlayerPrefs key of its own for this object and name: the level, the object's name and its
	/// position, so two objects of the same name in one level never share a key.
	/// </summary>
	public static string id(GameObject obj, string name)
	{
		return Application.loadedLevelName + "/" + obj.name + obj.transform.position + "/" + name;
	}
}
