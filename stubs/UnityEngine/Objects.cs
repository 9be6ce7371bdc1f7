// Stand-in for the Unity engine: objects, components and blank placeholders for art and sound.
using System.Collections.Generic;
using System.Linq;
using System.Reflection;

namespace UnityEngine {
	public class Object {
		public string name;

		// Clones a prefab with its tag and its components' field values, places it in the scene and wakes it.
		public static Object Instantiate(Object original, Vector3 position, Quaternion rotation) {
			GameObject prefab = (GameObject)original;
			GameObject clone = new GameObject(prefab.name) { tag = prefab.tag };
			clone.components.Clear();
			foreach (Component c in prefab.components)
				clone.components.Add(c.CloneTo(clone));
			clone.transform.position = position;
			clone.transform.rotation = rotation;
			Host.Enter(new List<GameObject> { clone });
			return clone;
		}

		// Takes the object out at the end of the frame.
		public static void Destroy(Object obj) {
			Host.destroyed.Add((GameObject)obj);
		}
	}

	public class GameObject : Object {
		public string tag = "Untagged";
		internal readonly List<Component> components = new List<Component>();

		public GameObject(string name) {
			this.name = name;
			AddComponent<Transform>();
		}

		public T AddComponent<T>() where T : Component, new() {
			T c = new T { gameObject = this };
			components.Add(c);
			return c;
		}

		public T GetComponent<T>() where T : Component {
			return components.OfType<T>().FirstOrDefault();
		}

		// There is no hierarchy here, so only the object itself is searched.
		public T GetComponentInChildren<T>() where T : Component {
			return GetComponent<T>();
		}

		public bool CompareTag(string other) {
			return tag == other;
		}

		public Transform transform { get { return GetComponent<Transform>(); } }
		public GUIText guiText { get { return GetComponent<GUIText>(); } }
	}

	public class Component : Object {
		public GameObject gameObject { get; internal set; }
		public Transform transform { get { return gameObject.transform; } }
		public GUIText guiText { get { return gameObject.guiText; } }

		public T GetComponent<T>() where T : Component {
			return gameObject.GetComponent<T>();
		}

		internal Component CloneTo(GameObject owner) {
			Component c = (Component)MemberwiseClone();
			c.gameObject = owner;
			return c;
		}
	}

	public class Transform : Component {
		public Vector3 position;
		public Quaternion rotation = Quaternion.identity;
	}

	public class MonoBehaviour : Component {
		internal bool started;

		public void InvokeRepeating(string methodName, float time, float repeatRate) {
			Host.invokes.Add(new Host.Repeat { script = this, method = methodName, next = Time.time + time, rate = repeatRate });
		}

		// Calls a message by name, private methods too, as the engine does.
		internal void Send(string method, params object[] args) {
			MethodInfo m = GetType().GetMethod(method, BindingFlags.Instance | BindingFlags.Public | BindingFlags.NonPublic);
			if (m != null)
				m.Invoke(this, BindingFlags.DoNotWrapExceptions, null, args, null);
		}
	}

	public class GUIText : Component {
		public string text;
		public TextAnchor anchor;
		public TextAlignment alignment;
		public Font font;
		public FontStyle fontStyle;
	}

	public class SpriteRenderer : Component {
		public Sprite sprite;
	}

	public class Collider2D : Component {
	}

	// A box centred on the object's position; see Host.Touch.
	public class BoxCollider2D : Collider2D {
		public Vector2 size = new Vector2(1, 1);
	}

	public class AudioSource : Component {
		// There is no speaker: the clip's name is noted for the host.
		public static void PlayClipAtPoint(AudioClip clip, Vector3 position) {
			Host.sounds.Add(clip.name);
		}
	}

	// Blank named placeholders for art and sound.
	public class Sprite : Object { }
	public class AudioClip : Object { }
	public class Texture2D : Object { }
	public class GUISkin : Object { }
	public class Font : Object { }

	public enum TextAnchor { UpperLeft, UpperCenter, UpperRight, MiddleLeft, MiddleCenter, MiddleRight, LowerLeft, LowerCenter, LowerRight }
	public enum TextAlignment { Left, Center, Right }
	public enum FontStyle { Normal, Bold, Italic, BoldAndItalic }
}
