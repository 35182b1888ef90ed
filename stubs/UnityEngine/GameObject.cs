/*
 * Stand-in for Unity's GameObject and Transform. Components wake (Awake) when they are added to an
 * active object, or when their object is set active, so a host sets their fields first.
 */
using System;
using System.Collections;
using System.Collections.Generic;

namespace UnityEngine {
	public sealed class GameObject : Object {
		internal static List<GameObject> _all = new List<GameObject>();
		internal List<Component> _components = new List<Component>();
		private bool _active = true;
		public string tag = "Untagged";
		public readonly Transform transform;

		public GameObject(string aName) {
			name = aName;
			transform = (Transform)attach(new Transform());
			_all.Add(this);
		}

		//---------------------------------------------------------------------
		public bool activeSelf { get { return _active; } }
		public bool activeInHierarchy { get { return !_destroyed && _active && (transform.parent == null || transform.parent.gameObject.activeInHierarchy); } }

		/// <summary>
		/// Only Awake is called here on activation; Unity also calls OnEnable and OnDisable on
		/// behaviours when the active state changes.
		/// </summary>
		public void SetActive(bool aValue) {
			_active = aValue;
			awakeComponents();
		}

		private void awakeComponents() {
			if (!activeInHierarchy) return;
			foreach (Component component in _components.ToArray()) {
				if (component._awoken || component._destroyed) continue;
				component._awoken = true;
				EngineLoop.call(component, "Awake");
			}
			foreach (Transform child in transform) child.gameObject.awakeComponents();
		}

		//---------------------------------------------------------------------
		public T AddComponent<T>() where T : Component { return (T)AddComponent(typeof(T)); }
		public Component AddComponent(string aClassName) { return AddComponent(typeof(GameObject).Assembly.GetType("UnityEngine." + aClassName)); }
		public Component AddComponent(Type aType) {
			Component component = attach((Component)Activator.CreateInstance(aType));
			awakeComponents();
			return component;
		}

		private Component attach(Component aComponent) {
			aComponent._gameObject = this;
			aComponent.name = name;
			_components.Add(aComponent);
			return aComponent;
		}

		//---------------------------------------------------------------------
		public T GetComponent<T>() {
			T[] found = GetComponents<T>();
			return found.Length > 0 ? found[0] : default(T);
		}

		public T[] GetComponents<T>() {
			List<T> found = new List<T>();
			foreach (Component component in _components) {
				if (!component._destroyed && component is T one) found.Add(one);
			}
			return found.ToArray();
		}

		/// <summary>
		/// A tag that is not defined gives null in this stub, unlike Unity, which throws for an
		/// undefined tag.
		/// </summary>
		public static GameObject FindGameObjectWithTag(string aTag) {
			foreach (GameObject go in _all) {
				if (go.tag == aTag && go.activeInHierarchy) return go;
			}
			return null;
		}

		/// Calls the named method, public or not, on each component that has one.
		public void SendMessage(string aMethodName, object aValue = null) {
			// A message that no component has a method for is dropped silently here, whereas Unity
			// by default logs an error; Unity also sends only to MonoBehaviours.
			foreach (Component component in _components.ToArray()) {
				if (!component._destroyed) EngineLoop.call(component, aMethodName, aValue);
			}
		}

		//---------------------------------------------------------------------
		internal override void destroyNow() {
			base.destroyNow();
			foreach (Component component in _components) Destroy(component);
			foreach (Transform child in transform) Destroy(child.gameObject);
		}

		internal GameObject clone() {
			GameObject copy = new GameObject(name + "(Clone)");
			copy._active = _active;
			copy.tag = tag;
			copy.transform.position = transform.position;
			foreach (Component component in _components) {
				if (component is Transform || component._destroyed) continue;
				Component twin = (Component)component.copy();
				twin._awoken = twin._started = false;
				copy.attach(twin);
			}
			foreach (Transform child in transform) child.gameObject.clone().transform.parent = copy.transform;
			copy.awakeComponents();
			return copy;
		}
	}

	//-------------------------------------------------------------------------
	public class Transform : Component, IEnumerable {
		internal List<Transform> _children = new List<Transform>();
		private Transform _parent;
		public Vector3 position;

		public Transform parent {
			get { return _parent; }
			set {
				if ((object)_parent != null) _parent._children.Remove(this);
				_parent = value;
				if ((object)value != null) value._children.Add(this);
			}
		}

		public int childCount { get { return _children.Count; } }
		public IEnumerator GetEnumerator() { return _children.ToArray().GetEnumerator(); }
	}
}
