// Stand-in for the Unity engine's built-in components: there is no physics, renderer or sound device here,
// so each keeps the state that the game's scripts set and read, and the host prints.
namespace UnityEngine
{
	// a box in x and y around its object's position (the game is 2D); Scene sends the trigger messages
	public class Collider : Component
	{
		public Vector2 size = new Vector2(1, 1);
		public bool isTrigger;
	}

	// a plain orthographic camera
	public class Camera : Behaviour
	{
		const float orthographicSize = 5, aspect = 16f / 9;
		public float depth;

		public Vector3 WorldToViewportPoint(Vector3 position)
		{
			var eye = transform.position;
			return new Vector3((position.x - eye.x) / (2 * orthographicSize * aspect) + 0.5f, (position.y - eye.y) / (2 * orthographicSize) + 0.5f, position.z - eye.z);
		}

		public Vector3 ViewportToWorldPoint(Vector3 position)
		{
			var eye = transform.position;
			return new Vector3(eye.x + (position.x - 0.5f) * 2 * orthographicSize * aspect, eye.y + (position.y - 0.5f) * 2 * orthographicSize, eye.z + position.z);
		}
	}

	public class Light : Behaviour
	{
		public float intensity = 1;
	}

	// remembers whether it plays; the volume stays between 0 and 1, as Unity keeps it
	public class AudioSource : Behaviour
	{
		float level = 1;
		public bool mute;
		public bool isPlaying;

		public float volume { get => level; set => level = Mathf.Clamp(value, 0, 1); }

		public void Play() => isPlaying = true;
	}

	public class Renderer : Component
	{
		public Material material = new Material();
	}

	public class Material
	{
		public Color color = new Color { a = 1 };
	}
}
