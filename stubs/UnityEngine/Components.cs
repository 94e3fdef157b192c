// Stand-in for the Unity engine (UnityEngine): the built-in components the game's scripts use
// (physics body, legacy animation, audio, text mesh, camera) and immediate-mode GUI labels.
// Nothing is drawn or heard: each records what it was asked to do. Not the engine; see README.
using System;
using System.Collections.Generic;

namespace UnityEngine
{
	public enum ForceMode
	{
		Force,
		Impulse
	}

	/// <summary>
	/// A body moves by its velocity, which fades away (about a second after a strong impulse) and
	/// then stops. A kinematic body takes no force and does not move by itself.
	/// </summary>
	public class Rigidbody : Component
	{
		public bool isKinematic;
		public float mass = 1f;
		public Vector3 velocity;
		public Vector3 angularVelocity;

		public void AddRelativeForce(Vector3 force, ForceMode mode)
		{
			if (!isKinematic) velocity = velocity + transform.TransformDirection(force) * (Escala(mode) / mass);
		}

		public void AddTorque(Vector3 torque, ForceMode mode)
		{
			if (!isKinematic) angularVelocity = angularVelocity + torque * (Escala(mode) / mass);
		}

		public void WakeUp() { }

		static float Escala(ForceMode mode) { return mode == ForceMode.Force ? Time.deltaTime : 1f; }

		internal void Paso(float dt)
		{
			if (isKinematic) return;
			transform.position = transform.position + velocity * dt;
			float frena = Mathf.Clamp01(1f - 4f * dt);
			velocity = velocity * frena;
			angularVelocity = angularVelocity * frena;
			if (velocity.magnitude < 0.3f) velocity = Vector3.zero;
			if (angularVelocity.magnitude < 0.01f) angularVelocity = Vector3.zero;
		}
	}

	/// <summary>A linear curve from one key to another.</summary>
	public class AnimationCurve
	{
		float t0, v0, t1, v1;

		public static AnimationCurve Linear(float timeStart, float valueStart, float timeEnd, float valueEnd)
		{
			return new AnimationCurve { t0 = timeStart, v0 = valueStart, t1 = timeEnd, v1 = valueEnd };
		}

		public float Evaluate(float time)
		{
			if (t1 <= t0) return v1;
			return v0 + (v1 - v0) * Mathf.Clamp01((time - t0) / (t1 - t0));
		}

		internal float fin { get { return t1; } }
	}

	/// <summary>Curves on the animated object's own localPosition.x, .y or .z.</summary>
	public class AnimationClip : Object
	{
		internal readonly Dictionary<string, AnimationCurve> curvas = new Dictionary<string, AnimationCurve>();

		public void SetCurve(string relativePath, Type type, string propertyName, AnimationCurve curve) { curvas[propertyName] = curve; }

		public float length
		{
			get
			{
				float l = 0f;
				foreach (AnimationCurve c in curvas.Values) l = Math.Max(l, c.fin);
				return l;
			}
		}
	}

	public class AnimationState
	{
		internal AnimationClip clip;
		internal bool playing;
		public float speed = 1f;
		public float time;
		public float length { get { return clip.length; } }
	}

	/// <summary>
	/// Plays one clip at a time at its state's speed; a negative speed plays it backwards. When the
	/// clip runs out, its last pose stays and its time goes back to 0.
	/// </summary>
	public class Animation : Behaviour
	{
		readonly Dictionary<string, AnimationState> estados = new Dictionary<string, AnimationState>();

		public AnimationState this[string name]
		{
			get
			{
				AnimationState s;
				return estados.TryGetValue(name, out s) ? s : null;
			}
		}

		public void AddClip(AnimationClip clip, string newName) { estados[newName] = new AnimationState { clip = clip }; }

		public bool Play(string animation)
		{
			AnimationState s = this[animation];
			if (s == null) return false;
			foreach (AnimationState otro in estados.Values) otro.playing = false;
			s.playing = true;
			return true;
		}

		internal void Paso(float dt)
		{
			foreach (AnimationState s in estados.Values)
			{
				if (!s.playing) continue;
				s.time += s.speed * dt;
				bool fin = s.speed >= 0f ? s.time >= s.length : s.time <= 0f;
				Aplicar(s.clip, fin ? (s.speed >= 0f ? s.length : 0f) : s.time);
				if (fin)
				{
					s.playing = false;
					s.time = 0f;
				}
			}
		}

		void Aplicar(AnimationClip clip, float t)
		{
			Vector3 p = transform.localPosition;
			foreach (KeyValuePair<string, AnimationCurve> c in clip.curvas)
			{
				float v = c.Value.Evaluate(t);
				if (c.Key == "localPosition.x") p.x = v;
				if (c.Key == "localPosition.y") p.y = v;
				if (c.Key == "localPosition.z") p.z = v;
			}
			transform.localPosition = p;
		}
	}

	public class AudioClip : Object
	{
	}

	/// <summary>Nothing is heard; Play and PlayOneShot record the clip's name in Played.</summary>
	public class AudioSource : Behaviour
	{
		/// <summary>Names of the clips played, for a host to show.</summary>
		public static readonly List<string> Played = new List<string>();

		public AudioClip clip;
		public float volume = 1f;
		public bool loop;
		public bool ignoreListenerVolume;
		public bool isPlaying { get; private set; }

		public void Play()
		{
			isPlaying = true;
			Played.Add(clip == null ? "(no clip)" : clip.name);
		}

		public void Stop() { isPlaying = false; }

		public void PlayOneShot(AudioClip clip, float volumeScale) { Played.Add(clip == null ? "(no clip)" : clip.name); }
	}

	public class TextMesh : Component
	{
		public string text = "";
	}

	public class Camera : Behaviour
	{
		/// <summary>The first enabled camera of an active object tagged MainCamera.</summary>
		public static Camera main
		{
			get
			{
				foreach (GameObject o in Runtime.objects)
				{
					Camera c = o.GetComponent<Camera>();
					if (c != null && c.enabled && o.tag == "MainCamera" && o.activeInHierarchy) return c;
				}
				return null;
			}
		}
	}

	public struct RaycastHit
	{
		public Vector3 point;
	}

	public enum TextAnchor
	{
		MiddleLeft,
		MiddleRight
	}

	public class GUIStyleState
	{
		public Color textColor = Color.white;
	}

	public class GUIStyle
	{
		public TextAnchor alignment;
		public int fontSize;
		public GUIStyleState normal = new GUIStyleState();
	}

	/// <summary>Nothing is drawn; each frame's labels are kept in Labels for a host to show.</summary>
	public static class GUI
	{
		public static readonly List<string> Labels = new List<string>();

		public static void Label(Rect position, string text, GUIStyle style) { Labels.Add(text); }
	}
}
