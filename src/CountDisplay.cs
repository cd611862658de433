/*
 * Each frame, rewrites the attached GUIText to show the shared GemCollect.Count out of three gems.
 */
using System;
using UnityEngine;

[Serializable]
public class CountDisplay : MonoBehaviour
{
    public CountDisplay() {}
    
    public void Update()
    {
        string _s = "Gems: ";
        string _s2 = "/3";
        this.guiText.text = ((_s + GemCollect.Count) + _s2);
    }
    
    public void Main() {}
}
