/*
 * Hides the object on start unless the saved CityGrateOmegaOpen string is something other than
 * "False"; a missing key counts as "False".
 */
using System;
using UnityEngine;

[Serializable]
public class CityGrateOmegaState : MonoBehaviour
{
    public virtual void Start()
    {
        if (PlayerPrefs.GetString("CityGrateOmegaOpen", "False") == "False")
        {
            gameObject.SetActive(false);
        }
    }
}
