/*
 * Turns every listed behaviour off when DidPause receives true, and back on when it receives
 * false.
 */
using System;
using UnityEngine;

[Serializable]
public class DisableComponentOnPause : MonoBehaviour
{
    public MonoBehaviour[] behaviours;
    
    public DisableComponentOnPause() {}

    public void DidPause(bool pause)
    {
        int i = 0;
        MonoBehaviour[] arr = this.behaviours;
        int x = arr.Length;
        while (i < x)
        {
            // An empty array changes nothing.
            arr[i].enabled = (pause == false ? true : false);
            i++;
        }
    }
    
    public void Main() {}
}
