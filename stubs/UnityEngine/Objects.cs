// Stand-in for the Unity engine: objects, components, transforms and scripts.
using System;
using System.Collections;
using System.Collections.Generic;

namespace UnityEngine {
	public class Object {
		public string name;

		public static Object Instantiate(Object original) {
			return Engine.Copy((GameObject)original);
		}

		public static Object Instantiate(Object original, Vector3 position, Quaternion rotation) {
			GameObject copy = Engine.Copy((GameObject)original);
			copy.transform.position = position;
			copy.transform.rotation = rotation;
			return copy;
		}

		public static void Destroy(Object obj) {
			Engine.Destroy((GameObject)obj);
		}

		// The scene's components of the type, in the order they were made.
		public static Object[] FindObjectsOfType(Type type) {
			return Engine.scene.ConvertAll(g => (Object)g.GetComponent(type)).FindAll(c => c != null).ToArray();
		}
	}

	public class GameObject : Object {
		public string tag = "Untagged";
		public Transform transform;
		internal List<Component> components = new List<Component>();
		internal bool live = true;
		public GUITexture guiTexture { get { return GetComponent<GUITexture>(); } }

		public GameObject(string name) {
			this.name = name;
			Engine.scene.Add(this);
			transform = (Transform)AddComponent(typeof(Transform));
		}

		public Component AddComponent(Type componentType) {
			return Attach((Component)Activator.CreateInstance(componentType));
		}

		internal Component Attach(Component component) {
			component.gameObject = this;
			components.Add(component);
			if (live && component is MonoBehaviour) Engine.behaviours.Add((MonoBehaviour)component);
			return component;
		}

		public T GetComponent<T>() where T : Component {
			return (T)GetComponent(typeof(T));
		}

		public Component GetComponent(Type type) {
			return components.Find(type.IsInstanceOfType);
		}

		public static GameObject Find(string name) {
			return Engine.scene.Find(g => g.name == name);
		}
	}

	public class Component : Object {
		public GameObject gameObject;
		public Transform transform { get { return gameObject.transform; } }
		public GUIText guiText { get { return GetComponent<GUIText>(); } }
		public GUITexture guiTexture { get { return GetComponent<GUITexture>(); } }
		public AudioSource audio { get { return GetComponent<AudioSource>(); } }
		public Animation animation { get { return GetComponent<Animation>(); } }
		public Rigidbody rigidbody { get { return GetComponent<Rigidbody>(); } }
		public Camera camera { get { return GetComponent<Camera>(); } }

		public T GetComponent<T>() where T : Component {
			return gameObject.GetComponent<T>();
		}

		public Component GetComponent(Type type) {
			return gameObject.GetComponent(type);
		}

		// A copy for Instantiate: the field values, without the owner.
		internal virtual Component Copy() {
			return (Component)MemberwiseClone();
		}
	}

	public class Transform : Component {
		public Vector3 position;
		public Quaternion rotation = Quaternion.identity;
		public Vector3 localScale = new Vector3(1, 1, 1);
		Transform parentTransform;
		List<Transform> children = new List<Transform>();

		public Transform parent {
			get { return parentTransform; }
			set {
				if (parentTransform != null) parentTransform.children.Remove(this);
				parentTransform = value;
				if (value != null) value.children.Add(this);
			}
		}

		public Transform FindChild(string name) {
			return children.Find(c => c.gameObject.name == name);
		}

		public void LookAt(Transform target) {
			LookAt(target.position);
		}

		public void LookAt(Vector3 worldPosition) {
			Vector3 direction = worldPosition - position;
			if (direction.magnitude > 0) rotation = Quaternion.LookRotation(direction);
		}

		public void Translate(Vector3 translation) {
			Translate(translation, Space.Self);
		}

		public void Translate(Vector3 translation, Space relativeTo) {
			position += relativeTo == Space.World ? translation : TransformDirection(translation);
		}

		public Vector3 TransformDirection(Vector3 direction) {
			return rotation * direction;
		}
	}

	public class MonoBehaviour : Component {
		internal bool started;

		public void StartCoroutine(IEnumerator routine) {
			Engine.StartCoroutine(this, routine);
		}

		internal override Component Copy() {
			MonoBehaviour copy = (MonoBehaviour)base.Copy();
			copy.started = false;
			return copy;
		}
	}

	public class WaitForSeconds {
		internal float seconds;
		public WaitForSeconds(float seconds) { this.seconds = seconds; }
	}

	public class AddComponentMenu : Attribute {
		public AddComponentMenu(string menuName) { }
	}

	public class RequireComponent : Attribute {
		public RequireComponent(Type requiredComponent) { }
	}

	public class ExecuteInEditMode : Attribute { }

	public enum Space { World = 0, Self = 1 }
}
