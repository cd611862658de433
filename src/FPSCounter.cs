/*
 * Shows the current frame rate in the attached GUIText. The 0 key toggles it, and the text is
 * blank while hidden.
 */
using System;
using UnityEngine;

[Serializable]
[RequireComponent(typeof(GUIText))]
public class FPSCounter : MonoBehaviour
{
    private bool show;
    
    public FPSCounter()
    {
        this.show = false;
    }
    
    public void Update()
    {
        if (Input.GetKeyDown("0"))
        {
            this.show = (this.show == false ? true : false);
        }
        if (this.show)
        {
            if (Time.timeScale != 0f)
            {
                // Truncates the reciprocal of the frame time, so a 0.016 second frame shows 62.
                int _number = (int)(1f / Time.deltaTime);
                this.guiText.text = _number.ToString();
            }
            else
            {
                // When time is stopped, 0 is shown.
                this.guiText.text = "0";
            }
        }
        else
        {
            this.guiText.text = string.Empty;
        }
    }
    
    public void Main() {}
}
