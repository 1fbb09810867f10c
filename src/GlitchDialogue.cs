/*
 * Shows this object's dialogue line in the shared text box and plays an optional clip when a
 * player within 6 units clicks it.
 */
using System;
using UnityEngine;

[Serializable]
public class GlitchDialogue : MonoBehaviour
{
    public string dialogue;

    public AudioClip clipToPlay;

    [NonSerialized]
    public static GameObject player;
    public virtual void Start()
    {
        // This field is static, so every instance shares the player found by whichever Start ran
        // last.
        player = GameObject.Find("First Person Controller(Clone)");
    }

    public virtual void OnMouseDown()
    {
        float playerDistance = Vector3.Distance(player.transform.position, transform.position);
        if(!(playerDistance > 6))
        {
            TextBox.dialogue = dialogue;
            if (clipToPlay != null)
            {
                GetComponent<AudioSource>().PlayOneShot(clipToPlay);
            }
            
        }
    }

    public virtual void Main()
    {
    }
}
