// Stand-in for the Unity engine: physics bodies, renderers, sound, particles and cameras as plain values and flags.
using System.Collections.Generic;

namespace UnityEngine
{
	/// <summary>
	/// Velocity here changes only through AddForce or direct assignment, with no gravity, drag or
	/// collision response. In Unity, by contrast, a Rigidbody falls under gravity by default.
	/// </summary>
	public class Rigidbody : Component
	{
		public Vector3 velocity;
		// Mass 1: the force times the step time.
		public void AddForce(Vector3 force) { velocity = velocity + force * Engine.fixedStep; }
		public void MovePosition(Vector3 position) { transform.position = position; }
	}

	public class Collider : Component
	{
		public bool enabled = true;
		public bool isTrigger;
	}

	public class BoxCollider : Collider
	{
		public Vector3 size = new Vector3(1, 1, 1);
	}

	public class Collision
	{
		public GameObject gameObject;
	}

	public class Material : Object
	{
		Dictionary<string, Color> colors = new Dictionary<string, Color>();
		public Material(string name) { this.name = name; }
		public void SetColor(string property, Color color) { colors[property] = color; }
		public Color GetColor(string property) { return colors.TryGetValue(property, out Color c) ? c : new Color(0, 0, 0, 0); }
	}

	public class Mesh : Object
	{
		public Mesh(string name) { this.name = name; }
	}

	public class Sprite : Object
	{
		public Sprite(string name) { this.name = name; }
	}

	public class AudioClip : Object
	{
		public AudioClip(string name) { this.name = name; }
	}

	public class Renderer : Component
	{
		public bool enabled = true;
		public Material material;
	}

	public class MeshRenderer : Renderer { }

	public class SpriteRenderer : Renderer
	{
		public Sprite sprite;
		public Color color = new Color(1, 1, 1, 1);
	}

	public class MeshFilter : Component
	{
		public Mesh mesh;
	}

	public class ParticleSystem : Component
	{
		public int emitted;
		public void Emit(int count) { emitted += count; }
	}

	public class AudioSource : Behaviour
	{
		public AudioClip clip;
		public float volume = 1;
		public float pitch = 1;
		public float panStereo;
		public bool loop;
		public bool isPlaying;
		public void Play() { isPlaying = true; Engine.Event("sound: " + name); }
		public void Stop() { isPlaying = false; }
		public void Pause() { isPlaying = false; }
	}

	public class Canvas : Behaviour { }

	public class Camera : Behaviour
	{
		public float aspect = 16f / 9f;
		public float fieldOfView = 60;

		public static Camera main
		{
			get
			{
				foreach (GameObject go in Engine.objects)
				{
					if (go.live && go.tag == "MainCamera" && go.activeInHierarchy && go.GetComponent<Camera>() != null) return go.GetComponent<Camera>();
				}
				return null;
			}
		}
	}

	public static class Cursor
	{
		public static bool visible = true;
	}

	public static class QualitySettings
	{
		// The highest level of a default project.
		public static int GetQualityLevel() { return 5; }
	}
}
