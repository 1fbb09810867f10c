/*
 * An implant machine that appears only while cyborgImplantAvailable is saved as something other
 * than "False". Clicking it from within six units plays a sound through the manager and marks the
 * player as a cyborg in both PlayerStates and PlayerPrefs. It also swaps the face renderer's
 * material, sets dialogue text and hides itself.
 */
using System;
using UnityEngine;

[Serializable]
public class CryptBorgHead : MonoBehaviour
{
    public GameObject porpFace;
    public Material screenMaterial;
    [NonSerialized]
    public static GameObject player;
    public AudioClip machineSound;
    private GameObject manager;
    public virtual void Start()
    {
        player = GameObject.Find("First Person Controller(Clone)");
        manager = GameObject.Find("Manager(Clone)");
        if (PlayerPrefs.GetString("cyborgImplantAvailable", "False") == "False")
        {
            gameObject.SetActive(false);
        }
    }

    public virtual void OnMouseDown()
    {
        // Clicks from farther than six units are ignored.
        float fDistance = Vector3.Distance(gameObject.transform.position, player.gameObject.transform.position);
        if (fDistance > 6)
        {
            return;
        }
        manager.GetComponent<AudioSource>().PlayOneShot(machineSound);
        PlayerStates.isCyborg = "True";
        porpFace.GetComponent<Renderer>().material = screenMaterial;
        PlayerPrefs.SetString("IsCyborg", "True");
        // Saving availability as "False" keeps the machine hidden the next time Start runs.
        PlayerPrefs.SetString("cyborgImplantAvailable", "False");
        PlayerPrefs.SetString("porpGone", "True");
        TextBox.dialogue = "> (P.O.R.P.) SAYS: \"THIS BODY, FREE OF FLAWS- A FORCE AGAINST ORGANIC DECAY- WILL MAKE US ONE. YOU MUST GO NOW ON YOUR JOURNEY. I HAVE MORE IMPORTANT PLACES TO CONVERT NOW.\"";
        ActionBox.dialogue = "> YOU\'RE A CYBORG NOW! YOU HAVE INCREASED PHYSICAL ABILITY, CAN HACK, AND PISS OIL! THE EXCITEMENT WILL NEVER END...";
        gameObject.SetActive(false);
    }
}
