/*
 * Hides the object on start unless the saved CityGrateAlphaOpen string is something other than
 * "False"; a missing key counts as "False".
 */
using System;
using UnityEngine;

[Serializable]
public class CityGrateAlphaState : MonoBehaviour
{
    public virtual void Start()
    {
        if (PlayerPrefs.GetString("CityGrateAlphaOpen", "False") == "False")
        {
            gameObject.SetActive(false);
        }
    }
}
