// Stand-in for the Unity engine: sound, animation, sprites, lines and UI images. There is no
// speaker and no screen: sounds and animations are reported as lines, the rest is kept for the host.
using System.Collections.Generic;
using System.Linq;

namespace UnityEngine
{
	public class AudioClip : Object
	{
	}

	public class Sprite : Object
	{
	}

	public class Shader : Object
	{
		public static Shader Find(string name)
		{
			return new Shader { name = name };
		}
	}

	public class Material : Object
	{
		public Shader shader;

		public Material(Shader shader)
		{
			this.shader = shader;
		}
	}

	public class AudioSource : Component
	{
		public AudioClip clip;

		public void Play()
		{
			Host.Report("sound: " + clip.name);
		}

		public void PlayOneShot(AudioClip clip, float volumeScale)
		{
			Host.Report("sound: " + clip.name);
		}

		/// <summary>
		/// Nothing plays on, so there is nothing to stop.
		/// </summary>
		public void Stop()
		{
		}
	}

	public class Animator : Component
	{
		readonly Dictionary<string, bool> bools = new Dictionary<string, bool>();

		public void Play(string stateName)
		{
			Host.Report("animation: " + stateName);
		}

		public void SetBool(string name, bool value)
		{
			bool old;
			bools.TryGetValue(name, out old);
			if (old != value)
			{
				Host.Report("animator: " + name + " = " + value);
			}
			bools[name] = value;
		}
	}

	public class LineRenderer : Component
	{
		public Material material;
		public Color startColor;
		public Color endColor;
		public float startWidth;
		public float endWidth;
		public bool useWorldSpace;
		public int numPositions;
		public Vector3[] Positions { get; private set; }

		public void SetPositions(Vector3[] positions)
		{
			Positions = positions.Take(numPositions).ToArray();
		}
	}
}

namespace UnityEngine.UI
{
	public class Image : Component
	{
		public float fillAmount = 1;
		public Sprite sprite;
	}
}
