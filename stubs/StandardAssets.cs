// Stand-ins for Unity's Standard Assets that the scripts use: the first-person controller's
// CharacterMotor (only its static canControl, true at start: no movement runs here) and the MouseLook
// camera script (looked up by name and switched on and off).
using UnityEngine;

public class CharacterMotor : MonoBehaviour
{
	public static bool canControl = true;
}

public class MouseLook : MonoBehaviour
{
}
