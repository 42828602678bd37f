// A stand-in for the Unity engine (see README): sound, lights, cameras, textures and animation.
// Nothing is heard or drawn: sounds are log lines, a camera's picture is one flat colour.
using System;
using System.Collections.Generic;
using System.Linq;

namespace UnityEngine
{
	public class AudioClip : Object
	{
		public float length { get; private set; }
		public AudioClip(string name, float length) { this.name = name; this.length = length; }
	}

	public class AudioSource : Behaviour
	{
		public AudioClip clip;
		float currentVolume = 1;
		public float volume { get { return currentVolume; } set { currentVolume = Mathf.Clamp01(value); } }
		public float pitch = 1;
		public float pan;
		public bool loop;
		public float minDistance = 1;
		public float maxDistance = 500;
		bool playing;
		float startedAt;

		/// <summary>
		/// The clip ends after its length at any pitch; in Unity the pitch changes the playback
		/// rate and so how long a clip plays.
		/// </summary>
		public bool isPlaying { get { return playing && clip != null && (loop || Time.time < startedAt + clip.length); } }
		public void Play()
		{
			playing = true;
			startedAt = Time.time;
			Engine.Print("[audio] " + gameObject.name + " plays " + (clip == null ? "nothing" : clip.name));
		}
		public void Stop()
		{
			playing = false;
			Engine.Print("[audio] " + gameObject.name + " stops " + (clip == null ? "nothing" : clip.name));
		}
	}

	public class AudioListener : Behaviour { }

	public enum AudioReverbPreset { Off, Generic, Room, Hallway, StoneCorridor, Cave, User }

	public class AudioReverbFilter : Behaviour
	{
		public AudioReverbPreset reverbPreset = AudioReverbPreset.User;
		public float dryLevel;
	}

	public class Light : Behaviour
	{
		public float intensity = 1;
		public float range = 10;
		public Color color = Color.white;
	}

	public class Renderer : Component
	{
		public bool enabled = true;
	}

	public class Camera : Behaviour
	{
		public float fieldOfView = 60;
		public RenderTexture targetTexture;

		/// <summary>Fills the target texture with one flat colour: the ambient light plus each enabled
		/// light on an active object within its range, fading with distance.</summary>
		public void Render()
		{
			Color c = RenderSettings.ambientLight;
			foreach (GameObject g in Engine.objects)
			{
				if (!g.activeInHierarchy) continue;
				foreach (Light l in g.GetComponents<Light>())
				{
					float d = Vector3.Distance(l.transform.position, transform.position);
					if (!l.enabled || d >= l.range) continue;
					float f = l.intensity * (1 - d / l.range);
					c = new Color(c.r + l.color.r * f, c.g + l.color.g * f, c.b + l.color.b * f, 1);
				}
			}
			if (targetTexture != null) targetTexture.color = new Color(Mathf.Clamp01(c.r), Mathf.Clamp01(c.g), Mathf.Clamp01(c.b), 1);
		}
	}

	public enum TextureFormat { RGB24 = 3, RGBA32 = 4 }
	public enum ScaleMode { StretchToFill, ScaleAndCrop, ScaleToFit }

	/// <summary>Art is a blank placeholder with a name and a size.</summary>
	public class Texture : Object
	{
		public int width { get; protected set; }
		public int height { get; protected set; }
	}

	public class Texture2D : Texture
	{
		Color[] pixels;
		public Texture2D(int width, int height) : this(width, height, TextureFormat.RGBA32, false) { }
		/// <summary>
		/// Format and mipmap are ignored, and pixels are always kept as full colours; in Unity the
		/// format sets what each pixel stores.
		/// </summary>
		public Texture2D(int width, int height, TextureFormat format, bool mipmap)
		{
			this.width = width;
			this.height = height;
			name = "";
			pixels = new Color[width * height];
		}
		public void SetPixel(int x, int y, Color color) { pixels[y * width + x] = color; }
		public Color[] GetPixels() { return (Color[])pixels.Clone(); }
		public void Apply() { }
		/// <summary>Reads the active render texture's colour into the given rect.</summary>
		public void ReadPixels(Rect source, int destX, int destY)
		{
			Color c = RenderTexture.active == null ? Color.black : RenderTexture.active.color;
			for (int y = 0; y < (int)source.height && destY + y < height; y++)
				for (int x = 0; x < (int)source.width && destX + x < width; x++) pixels[(destY + y) * width + destX + x] = c;
		}
	}

	public class RenderTexture : Texture
	{
		public static RenderTexture active;
		internal Color color = Color.black;
		public RenderTexture(int width, int height, int depth) { this.width = width; this.height = height; }
	}

	public class MovieTexture : Texture
	{
		readonly float duration;
		float startedAt = float.NegativeInfinity;
		public MovieTexture(string name, int width, int height, float duration) { this.name = name; this.width = width; this.height = height; this.duration = duration; }
		public void Play() { startedAt = Time.time; }
		public bool isPlaying { get { return Time.time < startedAt + duration; } }
	}

	public class TextAsset : Object
	{
		public string text { get; private set; }
		public TextAsset(string name, string text) { this.name = name; this.text = text; }
	}

	public class AnimationEvent
	{
		public float time;
		public string functionName;
	}

	public class AnimationClip : Object
	{
		internal readonly List<AnimationEvent> events = new List<AnimationEvent>();
		public float length { get; private set; }
		public AnimationClip(string name, float length) { this.name = name; this.length = length; }
		public void AddEvent(AnimationEvent e) { events.Add(e); }
	}

	public class AnimationState
	{
		internal AnimationClip clip;
		internal bool playing;
		public float speed = 1;
		public float time;
		public float length { get { return clip.length; } }
	}

	public class Animation : Behaviour
	{
		public AnimationClip clip;
		public bool playAutomatically = true;
		readonly Dictionary<string, AnimationState> states = new Dictionary<string, AnimationState>();
		bool begun;

		public AnimationState this[string name] { get { AnimationState s; return states.TryGetValue(name, out s) ? s : null; } }
		public void AddClip(AnimationClip clip, string newName) { states[newName] = new AnimationState { clip = clip }; }
		public bool Play()
		{
			if (clip == null) return false;
			AnimationState s = states.Values.FirstOrDefault(x => x.clip == clip);
			if (s == null) { s = new AnimationState { clip = clip }; states[clip.name] = s; }
			s.playing = true;
			return true;
		}
		/// <summary>
		/// Starts the named state at once, with no fade, and leaves the other states playing; Unity
		/// fades the others out, over 0.3 seconds by default.
		/// </summary>
		public void CrossFade(string name) { states[name].playing = true; }

		/// <summary>A playing state's time moves by speed x deltaTime until it leaves 0..length; an event
		/// is sent to the object when the time passes it.</summary>
		internal override void Tick()
		{
			if (!enabled) return;
			if (!begun) { begun = true; if (playAutomatically) Play(); }
			foreach (AnimationState s in states.Values.ToArray())
			{
				if (!s.playing) continue;
				float before = s.time;
				s.time += s.speed * Time.deltaTime;
				foreach (AnimationEvent e in s.clip.events.ToArray())
					if (s.speed > 0 ? before < e.time && e.time <= s.time : s.time <= e.time && e.time < before)
						gameObject.SendMessage(e.functionName);
				if (s.time > s.length || s.time < 0) { s.playing = false; s.time = 0; }
			}
		}
	}
}
