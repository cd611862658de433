/*
 * Spins the object speed degrees around z each frame.
 */
using UnityEngine;

public class portalControlSpin : MonoBehaviour
{
public float speed = 3;

public void Update()
{
  	transform.Rotate(0, 0, speed);
}}
