// Stand-in for the Unity engine's renderers, sounds, effects and gizmos. Nothing is drawn or heard:
// each keeps the state the scripts set and read.
using System.Linq;

namespace UnityEngine
{
	public class Material : Object
	{
		public Color color = Color.white;
	}

	public class Renderer : Component
	{
		public Material[] sharedMaterials = new Material[0];
		Material[] own;

		/// <summary>The renderer's own copies, made on first read and named "name (Instance)".</summary>
		public Material[] materials
		{
			get { return own ?? (own = sharedMaterials.Select(m => new Material { name = m.name + " (Instance)", color = m.color }).ToArray()); }
		}
	}

	public class Sprite : Object { }
	public class AudioClip : Object { }

	public class AudioSource : Behaviour
	{
		public AudioClip clip;
		public float volume = 1, pitch = 1;
		public bool loop, playOnAwake = true;
		public bool isPlaying { get; private set; }
		public void Play() { isPlaying = true; }
		public void Stop() { isPlaying = false; }
	}

	public class ParticleSystem : Component
	{
		public bool isPlaying { get; private set; }
		public void Play() { isPlaying = true; }
		public void Stop() { isPlaying = false; }
	}

	public class Animator : Behaviour
	{
		public bool isPlaying { get; private set; }
		public void Play(int stateNameHash) { isPlaying = true; }
		public void StopPlayback() { isPlaying = false; }
	}

	public static class Gizmos
	{
		public static Color color;
		public static void DrawSphere(Vector3 center, float radius) { }
		public static void DrawLine(Vector3 from, Vector3 to) { }
	}

	public static class GUI
	{
		public static string TextField(Rect position, string text) { return text; }
	}

	/// <summary>A screen element; screenRect is where it lies on the screen, in pixels.</summary>
	public class GUIElement : Behaviour
	{
		public Rect screenRect;
		public bool HitTest(Vector3 screenPosition) { return screenRect.Contains(screenPosition); }
	}
}
