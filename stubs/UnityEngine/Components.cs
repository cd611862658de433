// Stand-in for the engine's built-in components and assets (UnityEngine), not the engine: they keep
// what the scripts set and record what they play; nothing is drawn or heard, as no renderer or
// sound device is rebuilt.
using System.Collections.Generic;

namespace UnityEngine
{
	public class GUIText : Behaviour
	{
		public string text = "";
	}

	public class GUITexture : Behaviour
	{
		public Texture texture;
		public Color color = new Color(0.5f, 0.5f, 0.5f, 0.5f);
	}

	public enum WrapMode
	{
		Default = 0,
		Once = 1,
		Loop = 2
	}

	public class AnimationState
	{
		public WrapMode wrapMode;
		public float weight = 1, speed = 1;
		public bool enabled = true;
	}

	public class Animation : Behaviour
	{
		public WrapMode wrapMode;
		readonly Dictionary<string, AnimationState> states = new Dictionary<string, AnimationState>();
		string playing;

		/// <summary>
		/// The clip's state, made on first use.
		/// </summary>
		public AnimationState this[string name] => states.TryGetValue(name, out AnimationState state) ? state : states[name] = new AnimationState();

		public bool Play(string animation)
		{
			playing = animation;
			return true;
		}

		public void CrossFade(string animation) => playing = animation;

		/// <summary>
		/// True for the clip last played or cross-faded to.
		/// </summary>
		public bool IsPlaying(string name) => playing == name;
	}

	public class AudioClip : Object
	{
	}

	public class AudioSource : Behaviour
	{
		/// <summary>
		/// Every clip played, in order.
		/// </summary>
		public readonly List<AudioClip> played = new List<AudioClip>();

		public void PlayOneShot(AudioClip clip) => played.Add(clip);
		public void PlayOneShot(AudioClip clip, float volumeScale) => played.Add(clip);
	}

	public class ParticleEmitter : Component
	{
		public bool emit = true;
		public bool enabled = true;
	}

	public class Renderer : Component
	{
		public bool enabled = true;
	}

	public class Material : Object
	{
	}

	public class Camera : Behaviour
	{
		public RenderTexture targetTexture;

		/// <summary>
		/// Draws nothing, as there is no renderer, and leaves the target as it is.
		/// </summary>
		public void Render()
		{
		}
	}

	public static class Gizmos
	{
		/// <summary>
		/// Draws nothing, as there is no renderer.
		/// </summary>
		public static void DrawCube(Vector3 center, Vector3 size)
		{
		}
	}

	public class Texture : Object
	{
	}
}
