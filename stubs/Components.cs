// Stand-in for the Unity engine (UnityEngine, UnityEngine.UI, UnityEngine.EventSystems): bodies,
// colliders, art and sound as data. Collision detection is not rebuilt: the host sends the messages.
using System;
using System.Collections.Generic;

namespace UnityEngine
{
	public enum ForceMode2D
	{
		Force,
		Impulse
	}

	/// <summary>A body of mass 1: gravity, forces and velocities move its transform each frame unless it is kinematic.</summary>
	public class Rigidbody2D : Component
	{
		const float Gravity = -9.81f;
		const float FixedStep = 0.02f;

		public Vector2 velocity;
		public float angularVelocity;
		public bool isKinematic;
		public float gravityScale = 1f;
		public float angularDrag = 0.05f;
		public Vector2 centerOfMass;

		public void AddForce(Vector2 force, ForceMode2D mode = ForceMode2D.Force) => velocity += mode == ForceMode2D.Impulse ? force : force * FixedStep;

		public void AddTorque(float torque) => angularVelocity += torque * FixedStep;

		/// <summary>
		/// Gravity and velocity are applied once per rendered frame with its deltaTime, not in
		/// Unity's fixed 0.02 s physics steps.
		/// </summary>
		internal void Step(float dt)
		{
			if (isKinematic) return;
			velocity += new Vector2(0f, Gravity * gravityScale * dt);
			angularVelocity /= 1f + angularDrag * dt;
			transform.position += (Vector3)(velocity * dt);
			Vector3 e = transform.localEulerAngles;
			transform.localEulerAngles = new Vector3(e.x, e.y, e.z + angularVelocity * dt);
		}
	}

	public class Collider2D : Behaviour
	{
	}

	public class BoxCollider2D : Collider2D
	{
	}

	public class CircleCollider2D : Collider2D
	{
	}

	/// <summary>What the host sends with OnCollisionEnter2D and OnCollisionExit2D.</summary>
	public class Collision2D
	{
		public Collision2D(GameObject other) => gameObject = other;

		public GameObject gameObject { get; }
	}

	public class AudioClip : Object
	{
	}

	public class Sprite : Object
	{
	}

	/// <summary>Logs what it plays.</summary>
	public class AudioSource : Behaviour
	{
		public void PlayOneShot(AudioClip clip, float volumeScale = 1f) => Engine.Record("sound " + (clip ? clip.name : "none") + (volumeScale == 1f ? string.Empty : " at " + volumeScale.ToString("0.00")));
	}

	public class SpriteRenderer : Component
	{
		public Sprite sprite;
		public Color color = Color.white;
	}

	public class Animator : Behaviour
	{
		public bool playback;

		public void StartPlayback() => playback = true;

		public void StopPlayback() => playback = false;
	}

	public class ParticleSystem : Component
	{
		public bool isPlaying;
		public int clears;

		public void Play() => isPlaying = true;

		/// <summary>
		/// Clear only counts calls and Play only sets isPlaying, which then stays true; in Unity,
		/// Clear removes the particles and isPlaying goes false when the system stops.
		/// </summary>
		public void Clear() => clears++;
	}

	public class TextMesh : Component
	{
		public string text;
	}
}

namespace UnityEngine.UI
{
	public class Graphic : MonoBehaviour
	{
		public Color color = Color.white;
	}

	public class Image : Graphic
	{
		public Sprite sprite;
	}

	public class Text : Graphic
	{
		public string text = string.Empty;
	}

	public class Button : MonoBehaviour
	{
		public readonly ButtonClickedEvent onClick = new ButtonClickedEvent();

		public class ButtonClickedEvent
		{
			readonly List<Action> m_listeners = new List<Action>();

			public void AddListener(Action call) => m_listeners.Add(call);

			/// <summary>The tap on the button.</summary>
			public void Invoke()
			{
				foreach (Action a in m_listeners.ToArray()) a();
			}
		}
	}
}

namespace UnityEngine.EventSystems
{
	public class EventSystem : MonoBehaviour
	{
	}
}
