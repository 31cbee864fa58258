// Plain stand-in for Unity 4's animation, sound and art (UnityEngine). There is no renderer and no
// audio output: clips and sounds only keep their state. The Animator's controller clips are replaced
// by a list of events: while a bool parameter is true, a message is sent every so many seconds.
using System;
using System.Collections.Generic;
using System.Linq;

namespace UnityEngine
{
	public class Animator : Behaviour
	{
		sealed class Event
		{
			internal string parameter, message;
			internal float seconds;
		}

		List<Event> events = new List<Event>();
		[NonSerialized] Dictionary<string, bool> bools = new Dictionary<string, bool>();
		[NonSerialized] Dictionary<Event, float> timers = new Dictionary<Event, float>();

		public void SetBool (string name, bool value) { bools[name] = value; }
		public bool GetBool (string name) { bool v; return bools.TryGetValue(name, out v) && v; }

		/// <summary>The parameters that are true, for the host's `objects`.</summary>
		public string parameters { get { return string.Join(",", bools.Where(b => b.Value).Select(b => b.Key)); } }

		/// <summary>While the parameter is true, the message is sent to the object every seconds.</summary>
		public void AddEvent (string parameter, string message, float seconds)
		{
			events.Add(new Event { parameter = parameter, message = message, seconds = seconds });
		}

		internal static void Tick ()
		{
			foreach (Animator a in Host.Live<Animator>())
				foreach (Event e in a.events)
				{
					float t;
					a.timers.TryGetValue(e, out t);
					t = a.GetBool(e.parameter) ? t + Time.deltaTime : 0;
					if (t >= e.seconds - 1e-4f)
					{
						t -= e.seconds;
						a.SendMessage(e.message, null, SendMessageOptions.DontRequireReceiver);
					}
					a.timers[e] = t;
				}
		}
	}

	public enum QueueMode { CompleteOthers, PlayNow }

	public sealed class AnimationState
	{
		public float speed = 1;
	}

	/// <summary>Any clip name plays; the clip last started is the one playing.</summary>
	public class Animation : Behaviour
	{
		[NonSerialized] Dictionary<string, AnimationState> states = new Dictionary<string, AnimationState>();
		public string playing { get; private set; }

		public AnimationState this[string name]
		{
			get
			{
				if (!states.ContainsKey(name)) states[name] = new AnimationState();
				return states[name];
			}
		}

		public bool Play (string animation) { playing = animation; return true; }
		public void CrossFade (string animation, float fadeLength) { playing = animation; }
		public AnimationState PlayQueued (string animation, QueueMode queue) { playing = animation; return this[animation]; }
		public bool IsPlaying (string name) { return playing == name; }
	}

	public class AudioClip : Object { }

	public static class AudioListener
	{
		public static bool pause;
	}

	public class AudioSource : Behaviour
	{
		public AudioClip clip;
		public float volume = 1;
		public bool loop, playOnAwake = true;
		public bool isPlaying { get; private set; }
		public void Play () { isPlaying = true; }
		public void Stop () { isPlaying = false; }
		internal override void OnAwake () { if (playOnAwake) Play(); }
	}

	public class Texture : Object { }

	public class Texture2D : Texture { }

	public class Material : Object
	{
		public Texture mainTexture;
	}

	public class Renderer : Component
	{
		[NonSerialized] Material own = new Material();
		public Material material { get { return own; } set { own = value; } }

		/// <summary>The name of the material's texture, for the host's `objects`.</summary>
		public string texture { get { return own.mainTexture ? own.mainTexture.name : ""; } }
	}

	public class GUITexture : Behaviour
	{
		public Texture texture;
		public Rect pixelInset;

		/// <summary>The inset placed at the object's viewport position, in pixels from the top-left.</summary>
		internal Rect screenRect
		{
			get
			{
				Vector3 p = transform.position;
				return new Rect(p.x * Screen.width + pixelInset.x, Screen.height - (p.y * Screen.height + pixelInset.y + pixelInset.height), pixelInset.width, pixelInset.height);
			}
		}
	}
}
