// Stand-in for the Unity engine, the host of this game, which is not rebuilt here:
// only the members that the project and its example call.
using System;
using System.Collections.Generic;
using System.Linq;

namespace UnityEngine {
	public class Object {
		public virtual string name { get; set; }

		/// <summary>
		/// Removes a component at once and ignores a GameObject, unlike Unity, which destroys
		/// either one after the current frame.
		/// </summary>
		public static void Destroy(Object obj){
			if (obj is Component c) c.gameObject.components.Remove(c);
		}
	}

	public class GameObject :Object {
		static readonly List<GameObject> all = new List<GameObject>();
		internal readonly List<Component> components = new List<Component>();
		public string tag = "Untagged";
		public readonly Transform transform = new Transform();
		public bool activeSelf { get; private set; } = true;

		public GameObject(string name, params Type[] components){
			this.name = name;
			this.components.Add(transform);
			this.components.AddRange(components.Select(t => (Component)Activator.CreateInstance(t)));
			this.components.ForEach(c => c.gameObject = this);
			all.Add(this);
		}

		public void SetActive(bool value){ activeSelf = value; }
		public T GetComponent<T>() => components.OfType<T>().FirstOrDefault();

		// Follows "A/B/C" up the parents; the newest match wins, hiding older scenes.
		public static GameObject Find(string path){
			var names = path.Split('/');
			return all.LastOrDefault(g => {
				var t = g.transform;
				int n = names.Length;
				while (n > 0 && t?.name == names[n - 1]) { t = t.parent; n--; }
				return n == 0;
			});
		}
	}

	public class Component :Object {
		public GameObject gameObject;
		public Transform transform => gameObject.transform;
		public string tag => gameObject.tag;
		public override string name => gameObject.name;
		public T GetComponent<T>() => gameObject.GetComponent<T>();
	}

	public class Transform :Component {
		public Vector3 position;
		public Transform parent;
	}

	public record struct Vector3(float x, float y, float z) {
		public override string ToString() => $"({x}, {y}, {z})";
	}

	public class Behaviour :Component {
		public bool enabled = true;
	}

	public class MonoBehaviour :Behaviour {}
	public class Camera :Behaviour {}
	public class Collider :Behaviour {}
	public class CharacterController :Collider {}

	public class WheelCollider :Collider {
		public float brakeTorque;
	}
}

namespace UnityEngine.UI {
	public class Button :MonoBehaviour {
		public Events.UnityEvent onClick = new Events.UnityEvent();
	}
}

namespace UnityEngine.Events {
	public class UnityEvent {
		readonly List<Action> listeners = new List<Action>();

		public void AddListener(Action call){ listeners.Add(call); }
		public void RemoveAllListeners(){ listeners.Clear(); }

		// Changes made during a call count from the next one.
		public void Invoke(){ foreach (var call in listeners.ToArray()) call(); }
	}
}
