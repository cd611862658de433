/*
 * Pressing K renders this object's camera into an off-screen texture at resWidth by resHeight
 * (640x480 by default), copies the pixels into a texture, and writes it out as a PNG named with a
 * timestamp.
 */
using UnityEngine;
using System.IO;

[System.Serializable]
public class screenshot_177 : MonoBehaviour
{
	public int resWidth;
	public int resHeight;
	public screenshot_177 ()
	{
		resWidth = 640;
		resHeight = 480;
	}
	public void Update ()
	{
		if (Input.GetKeyDown("k"))
		{
			RenderTexture rt = new RenderTexture(resWidth, resHeight, 24);
			camera.targetTexture = rt;
			Texture2D screenShot = new Texture2D(resWidth, resHeight, TextureFormat.RGB24, false);
			camera.Render();
			// ReadPixels reads from the active render texture, so it is set just before the read
			// and cleared afterwards.
			RenderTexture.active = rt;
			screenShot.ReadPixels(new Rect(0, 0, resWidth, resHeight), 0, 0);
			RenderTexture.active = null;
			// Clearing targetTexture makes the camera render to the screen again.
			camera.targetTexture = null;
			Destroy(rt);
			byte[] bytes = screenShot.EncodeToPNG();
			Destroy(screenShot);
			File.WriteAllBytes((Application.dataPath + "/Documents/Undead killer" + System.DateTime.Now.ToString("dd-MM-yyyy_HH-mm-ss") + ".png"), bytes);
		}
	}
	public void Main ()
	{
	}
}
