// Stand-in for what Unity shows and plays, plain: sprites of a size, the UI Text and Image, an Animator
// that keeps its parameters and the state last played, and sounds written to standard output.
using System.Collections.Generic;

namespace UnityEngine
{
	public class Sprite : Object
	{
		public Vector2 size;
	}

	public class SpriteRenderer : Component
	{
		public Sprite sprite;
		public int sortingOrder, sortingLayerID;

		public Bounds bounds => new Bounds(transform.position, sprite.size);
	}

	public class AudioClip : Object
	{
	}

	public class AudioSource : Component
	{
		public void PlayOneShot(AudioClip clip) => Debug.Log("sound " + clip.name);
	}

	public class Animator : Component
	{
		public readonly Dictionary<string, object> parameters = new Dictionary<string, object>();
		public string state;

		public void SetBool(string name, bool value) => parameters[name] = value;

		public void SetInteger(string name, int value) => parameters[name] = value;

		public void Play(string stateName, int layer) => state = stateName;
	}
}

namespace UnityEngine.UI
{
	public class Text : Component
	{
		public string text;
	}

	public class Image : Component
	{
		public Sprite sprite;
		public Color color;
	}
}
