/*
 * Draws the level goal as a fixed-position screen label on every GUI pass.
 */
using UnityEngine;

public class prompt : MonoBehaviour
{
public void OnGUI ()
{
	GUI.Label(new Rect(570,300,400,350), "Kill the zombies and get to the portal!");
}
}
