// Stand-in for the Unity engine: GUI, sound, animation, camera and physics components, and the
// assets they name (blank placeholders).
using System;
using System.Collections.Generic;

namespace UnityEngine {
	public class Texture : Object { }
	public class Texture2D : Texture { }
	public class GUISkin : Object { }
	public class AudioClip : Object { }
	public class Material : Object { public Color color; }
	public class Font : Object { public Material material = new Material(); }

	public enum FontStyle { Bold = 1 }
	public enum TextAlignment { Center = 1 }
	public enum TextAnchor { MiddleCenter = 4 }
	public enum WrapMode { Once = 1, Loop = 2 }
	public enum PlayMode { StopSameLayer = 0, StopAll = 4 }

	public class GUIText : Component {
		public string text = "";
		public Font font = new Font { name = "Arial" };
		public int fontSize;
		public TextAlignment alignment;
		public TextAnchor anchor;
		public FontStyle fontStyle;
		public Material material { get { return font.material; } set { font.material = value; } }
	}

	public class GUITexture : Component {
		public Rect pixelInset;

		// The rect made from the position and scale (fractions of the screen) and the pixel inset.
		public bool HitTest(Vector3 screenPosition) {
			Vector3 p = transform.position, s = transform.localScale;
			return new Rect(
				(p.x - s.x / 2) * Screen.width + pixelInset.x,
				(p.y - s.y / 2) * Screen.height + pixelInset.y,
				s.x * Screen.width + pixelInset.width,
				s.y * Screen.height + pixelInset.height).Contains(screenPosition);
		}
	}

	public static class GUI {
		public static GUISkin skin;
		// The buttons drawn in the last frame, for the host to show.
		public static List<string> drawn = new List<string>();

		// True when this frame's click (a mouse release) falls in the rect, counted from the top left.
		public static bool Button(Rect position, Texture image) {
			drawn.Add(image.name + " " + position);
			return Input.mouse == 2 && position.Contains(new Vector2(Input.mousePosition.x, Screen.height - Input.mousePosition.y));
		}
	}

	public class AudioSource : Component {
		public AudioClip clip;
		public float volume = 1;

		public void Play() {
			Play(0);
		}

		public void Play(ulong delay) {
			Console.WriteLine("sound " + clip.name + " on " + gameObject.name + (delay > 0 ? " after " + delay + " samples" : ""));
		}
	}

	public class AnimationState {
		public WrapMode wrapMode;
		public float speed = 1;
	}

	public class Animation : Component {
		Dictionary<string, AnimationState> states = new Dictionary<string, AnimationState>();
		// The clip that plays, for the host to show.
		public string playing;

		public AnimationState this[string name] {
			get { AnimationState state; states.TryGetValue(name, out state); return state; }
		}

		public void AddClip(string name) {
			states[name] = new AnimationState();
		}

		public void Play(string animation) {
			Play(animation, PlayMode.StopSameLayer);
		}

		public void Play(string animation, PlayMode mode) {
			if (states.ContainsKey(animation)) playing = animation;
		}

		public void Stop() {
			playing = null;
		}

		internal override Component Copy() {
			Animation copy = (Animation)base.Copy();
			copy.states = new Dictionary<string, AnimationState>();
			foreach (KeyValuePair<string, AnimationState> s in states)
				copy.states[s.Key] = new AnimationState { wrapMode = s.Value.wrapMode, speed = s.Value.speed };
			return copy;
		}
	}

	public class Camera : Component {
		public Rect rect = new Rect(0, 0, 1, 1);
		public float orthographicSize = 5;
		public float fieldOfView = 60;

		public static Camera main {
			get {
				GameObject g = Engine.scene.Find(o => o.tag == "MainCamera");
				return g == null ? null : g.GetComponent<Camera>();
			}
		}

		// A pinhole projection: the camera looks along its z, the field of view is vertical.
		public Vector3 WorldToScreenPoint(Vector3 position) {
			Vector3 p = Quaternion.Inverse(transform.rotation) * (position - transform.position);
			float focal = Screen.height / 2f / (float)Math.Tan(fieldOfView * Mathf.Deg2Rad / 2);
			return new Vector3(Screen.width / 2f + p.x / p.z * focal, Screen.height / 2f + p.y / p.z * focal, p.z);
		}
	}

	public class Rigidbody : Component {
		public Vector3 velocity;
		public bool isKinematic;
		public Vector3 position { get { return transform.position; } set { transform.position = value; } }
		public Quaternion rotation { get { return transform.rotation; } set { transform.rotation = value; } }
	}

	public class Collider : Component {
		public bool isTrigger;
	}

	// Taken as its centre.
	public class SphereCollider : Collider { }

	// World-aligned.
	public class BoxCollider : Collider {
		public Vector3 center;
		public Vector3 size = new Vector3(1, 1, 1);

		Vector3 Min { get { return transform.position + center - size * 0.5f; } }
		Vector3 Max { get { return transform.position + center + size * 0.5f; } }

		internal bool Contains(Vector3 p) {
			Vector3 min = Min, max = Max;
			return p.x >= min.x && p.x <= max.x && p.y >= min.y && p.y <= max.y && p.z >= min.z && p.z <= max.z;
		}

		internal Vector3 Clamp(Vector3 p) {
			Vector3 min = Min, max = Max;
			return new Vector3(Math.Clamp(p.x, min.x, max.x), Math.Clamp(p.y, min.y, max.y), Math.Clamp(p.z, min.z, max.z));
		}

		// Where the path from a to b enters the box, as a fraction of the path (0 when a is in it
		// and goes deeper), or -1.
		internal float Entry(Vector3 a, Vector3 b) {
			Vector3 min = Min, max = Max;
			float t0 = 0, t1 = 1;
			for (int i = 0; i < 3; i++) {
				float d = b[i] - a[i];
				if (d == 0) {
					if (a[i] < min[i] || a[i] > max[i]) return -1;
					continue;
				}
				float near = (min[i] - a[i]) / d, far = (max[i] - a[i]) / d;
				t0 = Math.Max(t0, Math.Min(near, far));
				t1 = Math.Min(t1, Math.Max(near, far));
			}
			return t0 < t1 ? t0 : -1;
		}
	}

	public class Collision {
		public GameObject gameObject;
		public ContactPoint[] contacts;
	}

	public struct ContactPoint {
		public Vector3 point;
	}
}
