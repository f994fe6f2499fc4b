// Stand-in for the Unity engine: renderers, art, sound and bodies. Plain: nothing is drawn or heard.
using System;

namespace UnityEngine
{
	public class Sprite : Object { }

	public class Material : Object { }

	public class AudioClip : Object { }

	public class Renderer : Component
	{
		public bool enabled = true;
		public int sortingOrder;
		public Material material;
	}

	public class SpriteRenderer : Renderer
	{
		public Sprite sprite;
		public Color color = new Color(1, 1, 1, 1);
	}

	/// <summary>Says what it plays on the console.</summary>
	public class AudioSource : Behaviour
	{
		public AudioClip clip;
		public bool isPlaying { get; private set; }

		public void Play()
		{
			isPlaying = true;
			Console.WriteLine("music: " + clip?.name);
		}

		public void Stop()
		{
			if (isPlaying)
				Console.WriteLine("music stopped: " + clip?.name);
			isPlaying = false;
		}

		/// <summary>A shot at volume 0 is silent and says nothing.</summary>
		public void PlayOneShot(AudioClip clip, float volumeScale)
		{
			if (volumeScale > 0)
				Console.WriteLine("sound: " + clip?.name);
		}
	}

	/// <summary>Mass 1; moved by the engine's physics step.</summary>
	public class Rigidbody2D : Component
	{
		internal Vector2 force;

		public Vector2 velocity;
		public bool isKinematic;

		public void AddForce(Vector2 force)
		{
			this.force += force;
		}

		internal void Step(float step)
		{
			if (!isKinematic)
			{
				velocity += Physics2D.gravity * step + force * step;
				transform.position += (Vector3)(velocity * step);
			}
			force = Vector2.zero;
		}
	}

	public class Collider2D : Behaviour { }
}
