/*
 * Goddess character that, when clicked from within 6 units, either runs the five-relic cutscene or
 * nags the player according to the current day. With exactly 5 relics it locks control and plays
 * four timed lines of 3, 5, 5 and 3 seconds. It then fades out for one more second, places the
 * player and loads "The Final Showdown", about 17 seconds in all. With fewer relics it picks a
 * line by Schedule.day.
 */
using System;
using System.Collections;
using UnityEngine;

[Serializable]
public class GoddessMoronia : MonoBehaviour
{
    public AudioClip talkSound;

    [NonSerialized]
    public static GameObject player;

    /// <summary>
    /// A static guard, so repeated clicks on this or any other instance can't start the cutscene
    /// twice while it runs.
    /// </summary>
    [NonSerialized]
    public static bool talking;

    public virtual void Start()
    {
        player = GameObject.Find("First Person Controller(Clone)");
    }

    public virtual IEnumerator OnMouseDown()
    {
        float playerDistance = Vector3.Distance(player.transform.position, transform.position);
        if(!(playerDistance > 6))
        {
            // This needs exactly 5 relics; a count above 5 matches neither this branch nor the
            // later ones, so nothing is said.
            if(PlayerStates.relics == 5 && !talking)
            {
                talking = true;
                CharacterMotor.canControl = false;
                TextBox.dialogue = "> (GODDESS MORONIA) SAYS: \"YOU\'VE GOT THE RELICS! FINALLY! IT TOOK YOU FOREVER! NOW THEN...\"";
                GetComponent<AudioSource>().PlayOneShot(talkSound);
                yield return new WaitForSeconds(3);

                TextBox.dialogue = "> (GODDESS MORONIA) SAYS: \"WE\'RE GOING TO BE TAKING MY COOL ROBOT FIGHTER TO THE MOON TO DESTROY DENDYGAR\'S FORCES! THESE RELICS ARE EXACTLY WHAT I NEED TO POWER IT UP!\"";
                GetComponent<AudioSource>().PlayOneShot(talkSound);
                yield return new WaitForSeconds(5);

                TextBox.dialogue = "> (GODDESS MORONIA) SAYS: \"WE\'LL NEED TO FIND HIS BIG WAR SPACESHIP THING SO WE CAN SHOOT IT OUT OF EXISTENCE! NOW, GET READY...!\"";
                GetComponent<AudioSource>().PlayOneShot(talkSound);
                yield return new WaitForSeconds(5);

                TextBox.dialogue = "> (GODDESS MORONIA) SAYS: \"WE\'RE GOING TO THE MOON! COME ON!\"";
                GetComponent<AudioSource>().PlayOneShot(talkSound);
                yield return new WaitForSeconds(3);

                Camera.main.SendMessage("fadeOut");
                yield return new WaitForSeconds(1);

                player.transform.position = new Vector3(0f, 10.25f, -32f);
                player.transform.rotation = Quaternion.Euler(0, 0, 0);

                Application.LoadLevel("The Final Showdown");

                talking = false;
            }
            // The day ranges are below 30, 30 to 44, and 45 to 49. From day 50 on, fewer than 5
            // relics gets no reply. For example, day 46 with 3 relics shows the hurry line.
            if (PlayerStates.relics < 5 && Schedule.day < 30)
            {
                TextBox.dialogue = "> (GODDESS MORONIA) SAYS: \"DO YOU HAVE THE RELICS YET? NO? WELL, SCRAM, NERD!\"";
GetComponent<AudioSource>().PlayOneShot(talkSound);
            }
            else if (PlayerStates.relics < 5 && Schedule.day >= 30 && Schedule.day < 45)
            {
                TextBox.dialogue = "> (GODDESS MORONIA) SAYS: \"HOW EMBARRASSING... HEY, GO GET THE RELICS, JEEZ!\"";
GetComponent<AudioSource>().PlayOneShot(talkSound);
            }
            else if (PlayerStates.relics < 5 && Schedule.day >= 45 && Schedule.day < 50)
            {
                TextBox.dialogue = "> (GODDESS MORONIA) SAYS: \"HURRY IT UP! WE\'RE ALMOST OUT OF TIME! GAH!\"";
GetComponent<AudioSource>().PlayOneShot(talkSound);
            }
        }
        
    }

    public virtual void Main()
    {
    }
}
