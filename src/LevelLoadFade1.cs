/*
 * Covers the screen with a fading texture, loads a level while fully covered, then fades back out.
 * Both static FadeAndLoadLevel overloads build a "Fade" object carrying this component and a
 * GUITexture, then invoke DoFade on it. The object survives the level load, so a single DoFade run
 * spans both scenes and removes the object at the end.
 */
using System;
using System.Collections;

[Serializable]
public class LevelLoadFade1 : UnityEngine.MonoBehaviour
{
	public static void FadeAndLoadLevel(object level, UnityEngine.Texture2D fadeTexture, float fadeLength)
	{
		// A null texture falls back to a plain white fade.
		if ((UnityEngine.Object)fadeTexture == (UnityEngine.Object)null)
		{
			FadeAndLoadLevel(level, UnityEngine.Color.white, fadeLength);
			return;
		}
		UnityEngine.GameObject gameObject = new UnityEngine.GameObject("Fade");
		gameObject.AddComponent(typeof(LevelLoadFade1));
		gameObject.AddComponent(typeof(UnityEngine.GUITexture));
		// Centres the texture in the viewport; the large z puts it in front of GUI elements with a
		// lower z.
		gameObject.transform.position = new UnityEngine.Vector3(0.5f, 0.5f, 1000f);
		gameObject.guiTexture.texture = (UnityEngine.Texture)fadeTexture;
		// Passes false because the caller owns the texture.
		UnityScript.Lang.UnityRuntimeServices.Invoke(gameObject.GetComponent(typeof(LevelLoadFade1)), "DoFade", new object[] { level, fadeLength, false }, typeof(UnityEngine.MonoBehaviour));
	}
	
	public static void FadeAndLoadLevel(object level, UnityEngine.Color color, float fadeLength)
	{
		// Builds a 1x1 texture in the given color; Apply uploads the pixel.
		UnityEngine.Texture2D texture2D = new UnityEngine.Texture2D(1, 1);
		texture2D.SetPixel(0, 0, color);
		texture2D.Apply();
		UnityEngine.GameObject gameObject = new UnityEngine.GameObject("Fade");
		gameObject.AddComponent(typeof(LevelLoadFade1));
		gameObject.AddComponent(typeof(UnityEngine.GUITexture));
		gameObject.transform.position = new UnityEngine.Vector3(0.5f, 0.5f, 1000f);
		gameObject.guiTexture.texture = (UnityEngine.Texture)texture2D;
		// Keeps the texture through the load; destroyTexture is true so DoFade frees it
		// afterwards.
		UnityEngine.Object.DontDestroyOnLoad((UnityEngine.Object)texture2D);
		UnityScript.Lang.UnityRuntimeServices.Invoke(gameObject.GetComponent(typeof(LevelLoadFade1)), "DoFade", new object[] { level, fadeLength, true }, typeof(UnityEngine.MonoBehaviour));
	}
	
	public IEnumerator DoFade(object level, float fadeLength, bool destroyTexture)
	{
		// Without this, the level load would destroy the object partway through the fade.
		UnityEngine.Object.DontDestroyOnLoad((UnityEngine.Object)gameObject);
		UnityEngine.Color color = guiTexture.color;
		color.a = 0f;
		guiTexture.color = color;
		float time = 0f;
		while (time < fadeLength)
		{
			time += UnityEngine.Time.deltaTime;
			color = guiTexture.color;
			// Alpha rises linearly: fadeLength 2 and time 0.5 give 0.25.
			color.a = UnityEngine.Mathf.InverseLerp(0f, fadeLength, time);
			guiTexture.color = color;
			yield return null;
		}
		// Forces full opacity, which also covers a fadeLength of zero, where the loop never runs.
		color = guiTexture.color;
		color.a = 1f;
		guiTexture.color = color;
		yield return null;
		
		// The level argument is an object, so the LoadLevel call taking an index or a name is
		// picked at run time.
		UnityScript.Lang.UnityRuntimeServices.Invoke(typeof(UnityEngine.Application), "LoadLevel", new object[] { level }, typeof(UnityEngine.MonoBehaviour));
		
		time = 0f;
		while (time < fadeLength)
		{
			time += UnityEngine.Time.deltaTime;
			color = guiTexture.color;
			// Reversed bounds make alpha fall: time 0.5 out of 2 gives 0.75.
			color.a = UnityEngine.Mathf.InverseLerp(fadeLength, 0f, time);
			guiTexture.color = color;
			yield return null;
		}
		color = guiTexture.color;
		color.a = 0f;
		guiTexture.color = color;
		yield return null;
		
		// Destroy takes effect at the end of the frame, so guiTexture can still be read below.
		UnityEngine.Object.Destroy((UnityEngine.Object)gameObject);
		if (destroyTexture)
		{
			UnityEngine.Object.Destroy((UnityEngine.Object)guiTexture.texture);
		}
	}
	
	public void Main()
	{
	}
}
