// Stand-in for the Unity 4 engine, not Unity's code: cameras, lights, sound, animation, textures and
// navigation. Nothing is rendered or heard: each keeps its state and records what was played.
using System;
using System.Collections.Generic;
using System.Linq;

namespace UnityEngine
{
	public class Camera : Behaviour
	{
		public float fieldOfView = 60;

		/// <summary>The first enabled camera on an active object tagged "MainCamera".</summary>
		public static Camera main
		{
			get { return Host.components.OfType<Camera>().FirstOrDefault(c => Alive(c) && c.enabled && c.gameObject.activeInHierarchy && c.tag == "MainCamera"); }
		}

		/// <summary>From the camera through a screen point (pixels from the bottom left).</summary>
		public Ray ScreenPointToRay(Vector3 position)
		{
			float tan = (float)Math.Tan(fieldOfView * Mathf.Deg2Rad / 2);
			float aspect = (float)Screen.width / Screen.height;
			Vector3 local = new Vector3((2 * position.x / Screen.width - 1) * tan * aspect, (2 * position.y / Screen.height - 1) * tan, 1);
			return new Ray(transform.position, transform.rotation * local);
		}
	}

	public class Light : Behaviour
	{
		public float intensity = 1;
		public float range = 10;
	}

	public class Renderer : Component
	{
		public bool enabled { get; set; } = true;
	}

	public class AnimationState
	{
		public string name;
		public float speed = 1;
		public float time;
		public float length = 1;
	}

	public class Animation : Behaviour
	{
		readonly Dictionary<string, AnimationState> states = new Dictionary<string, AnimationState>();

		/// <summary>The stand-in's own: the clips played, in order ("" for the default clip).</summary>
		public readonly List<string> played = new List<string>();

		public AnimationState this[string name]
		{
			get
			{
				if (!states.TryGetValue(name, out AnimationState state)) states[name] = state = new AnimationState { name = name };
				return state;
			}
		}

		public bool Play() { played.Add(""); return true; }
		public bool Play(string animation) { played.Add(animation); return true; }
	}

	public class AudioClip : Object
	{
		public AudioClip(string name) { this.name = name; }
	}

	public class AudioSource : Behaviour
	{
		public AudioClip clip;
		public float volume = 1;

		/// <summary>The stand-in's own: every clip started by Play or PlayOneShot, in order.</summary>
		public readonly List<AudioClip> played = new List<AudioClip>();

		public bool isPlaying { get; private set; }

		public void Play() { isPlaying = true; played.Add(clip); }
		public void Stop() { isPlaying = false; }
		public void PlayOneShot(AudioClip oneShot) { played.Add(oneShot); }
		public void PlayOneShot(AudioClip oneShot, float volumeScale) { played.Add(oneShot); }
	}

	public class Texture : Object
	{
		public Texture(string name) { this.name = name; }
	}

	public class Texture2D : Texture
	{
		public Texture2D(string name) : base(name) { }
	}

	public class MovieTexture : Texture
	{
		public AudioClip audioClip;
		public bool isPlaying { get; private set; }

		public MovieTexture(string name) : base(name) { }

		public void Play() { isPlaying = true; }
	}

	/// <summary>Walks the straight line to its destination at its speed each frame.</summary>
	public class NavMeshAgent : Behaviour
	{
		public float speed = 3.5f;
		public float acceleration = 8;
		Vector3 target;
		bool hasTarget;

		public Vector3 destination { get { return target; } set { target = value; hasTarget = true; } }
		public float remainingDistance { get { return hasTarget ? Vector3.Distance(transform.position, target) : 0; } }

		internal void Step(float deltaTime)
		{
			if (!hasTarget) return;
			Vector3 to = target - transform.position;
			float step = speed * deltaTime;
			transform.position = to.magnitude <= step ? target : transform.position + to.normalized * step;
		}
	}

	public class NavMeshObstacle : Behaviour { }
}
