/*
 * Hides this object at Start until the personal caverns have been bought.
 */
using UnityEngine;

[System.Serializable]
public class PersonalCaveState : MonoBehaviour {

public void Start () {
 if (PlayerPrefs.GetString("PersonalCavernsObtained", "False") == "False") {
            gameObject.SetActive(false);
        }
}
}
