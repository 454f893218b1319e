// Stand-in for the part of Unity that src/ calls for sound, animation, materials, colliders and
// UI. Art and sound are placeholders: nothing is drawn or played, the values are kept and shown.
using System.Collections.Generic;
using System.Globalization;

namespace UnityEngine
{
	public class AudioClip
	{
		public string name;

		public override string ToString()
		{
			return name;
		}
	}

	public class AudioSource : Behaviour
	{
		public float volume = 1f;
		public AudioClip clip;

		public void Play()
		{
		}

		public void PlayOneShot(AudioClip clip)
		{
		}
	}

	public class Animator : Behaviour
	{
		Dictionary<string, bool> bools = new Dictionary<string, bool>();

		public void SetBool(string name, bool value)
		{
			bools[name] = value;
		}

		public bool GetBool(string name)
		{
			return bools.GetValueOrDefault(name);
		}
	}

	public struct Color
	{
		public float r, g, b, a;

		public Color(float r, float g, float b)
		{
			this.r = r;
			this.g = g;
			this.b = b;
			a = 1f;
		}

		public override string ToString()
		{
			return string.Format(CultureInfo.InvariantCulture, "RGBA({0:F3}, {1:F3}, {2:F3}, {3:F3})", r, g, b, a);
		}
	}

	public class Material
	{
		public Color color;

		public override string ToString()
		{
			return color.ToString();
		}
	}

	public class Collider : Component
	{
	}
}

namespace UnityEngine.UI
{
	public class Slider : Behaviour
	{
		public float value;

		public override string ToString()
		{
			return value.ToString(CultureInfo.InvariantCulture);
		}
	}

	public class Text : Behaviour
	{
		public string text = "";

		public override string ToString()
		{
			return text;
		}
	}
}
