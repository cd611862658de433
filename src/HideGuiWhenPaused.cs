/*
 * Hides whichever GUITexture or GUIText is attached while paused, and shows it again on unpause.
 */
using System;
using UnityEngine;

[Serializable]
public class HideGuiWhenPaused : MonoBehaviour
{
    public HideGuiWhenPaused() {}
    
    public void DidPause(bool pause)
    {
        // Either component may be absent, so each is checked separately.
        if (this.guiTexture)
        {
            this.guiTexture.enabled = (pause == false ? true : false);
        }
        if (this.guiText)
        {
            this.guiText.enabled = (pause == false ? true : false);
        }
    }
    
    public void Main() {}
}
