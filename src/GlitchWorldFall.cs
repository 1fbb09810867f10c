/*
 * A trigger volume that reacts to two objects by name. When "BigGlitchBod" enters, it is destroyed
 * and the world is marked debugged and not glitched, both in PlayerStates and in PlayerPrefs.
 * After a one-second fade the player is placed at a fixed spot and the "House" scene loads. When
 * the player enters, the camera fades out, the player respawns at a fixed point, the camera fades
 * back in and a message shows. Any other object is ignored.
 */
using System;
using System.Collections;
using UnityEngine;

[Serializable]
public class GlitchWorldFall : MonoBehaviour
{
    [NonSerialized]
    public static GameObject player;
    public virtual void Start()
    {
        
        player = GameObject.Find("First Person Controller(Clone)");
    }

    public virtual IEnumerator OnTriggerEnter(Collider other)
    {
        if(other.gameObject.name == "BigGlitchBod")
        {
            UnityEngine.Object.Destroy(other.gameObject);


            PlayerStates.worldDebugged = "True";
			PlayerStates.worldGlitched = "False";

            PlayerPrefs.SetString("WorldGlitched", "False");
            PlayerPrefs.SetString("WorldDebugged", "True");

            TextBox.dialogue = "> (GOD) SAYS: \"YOU HAVE DEFEATED THE [BIG GLITCH] AND BROKEN THE VERY ESSENCE OF THIS LAND. YOU MAY NOW RETURN TO YOUR WORLD BUT NOT WITHOUT SOME SLIGHT CHANGES...\"";
            Camera.main.SendMessage("fadeOut");
            yield return new WaitForSeconds(1);
            player.transform.position = new Vector3(-3.75f, -1.5f, 8.25f);
            player.transform.rotation = Quaternion.Euler(0, 0, 0);

            // No fadeIn is sent on this path, unlike the respawn below.
            Application.LoadLevel("House");


        }
        else if(other.gameObject.name == "First Person Controller(Clone)")
        {
            Camera.main.SendMessage("fadeOut");
            yield return new WaitForSeconds(1);
            player.transform.position = new Vector3(-32, -62.25f, 100);
            player.transform.rotation = Quaternion.Euler(0, 0, 0);
            Camera.main.SendMessage("fadeIn");
            TextBox.dialogue = "> (GOD) SAYS: \"YOU HAVE FALLEN BUT DUE TO TECHNICAL ERRORS YOU HAVE STARTED AT THE BEGINNING OF THIS AREA ONCE MORE. NOW GO BEAT UP THAT BIG GLITCH!\"";
        }
        
        
    }
    
    public virtual void Main()
    {
    }
}
