/*
 * Copies the pause flag onto one behaviour, so it is enabled only while paused.
 */
using System;
using UnityEngine;

[Serializable]
public class EnableWhenPaused : MonoBehaviour
{
    public MonoBehaviour target;
    
    public EnableWhenPaused() {}
    
    public void DidPause(bool pause)
    {
        this.target.enabled = pause;
    }
    
    public void Main() {}
}
