/*
 * Enemy states with explicit values 1 and 2, so a zero value matches no named member.
 */
using UnityEngine;

[System.Serializable]
public enum enemyStatus
{
	walk = 1,
	Attack = 2,
}
