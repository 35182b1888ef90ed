/*
 * Stand-in for Unity's Object, Component, Behaviour and MonoBehaviour. A destroyed object compares
 * equal to null at once, as in Unity; it leaves its GameObject or parent at the end of the frame.
 */
using System.Collections;

namespace UnityEngine {
	public class Object {
		public string name;
		internal bool _destroyed;

		//---------------------------------------------------------------------
		public static void Destroy(Object aObject) {
			// Here the object is marked destroyed and gets OnDestroy at once, so it equals null
			// straight away; Unity does both only when it destroys the object after the current
			// Update loop.
			if ((object)aObject == null || aObject._destroyed) return;
			EngineLoop._destroyed.Add(aObject);
			aObject.destroyNow();
		}

		internal virtual void destroyNow() { _destroyed = true; }

		/// <summary>
		/// Empty here; Unity keeps such an object alive when a new scene loads.
		/// </summary>
		public static void DontDestroyOnLoad(Object aObject) {}

		public static Object Instantiate(Object aOriginal) { return ((GameObject)aOriginal).clone(); }

		//---------------------------------------------------------------------
		public static T FindObjectOfType<T>() where T : Object {
			foreach (GameObject go in GameObject._all) {
				T found = go.activeInHierarchy ? go.GetComponent<T>() : null;
				if (found != null) return found;
			}
			return null;
		}

		internal Object copy() { return (Object)MemberwiseClone(); }

		//---------------------------------------------------------------------
		public static bool operator ==(Object aLeft, Object aRight) {
			if ((object)aLeft == null) return (object)aRight == null || aRight._destroyed;
			if ((object)aRight == null) return aLeft._destroyed;
			return ReferenceEquals(aLeft, aRight);
		}
		public static bool operator !=(Object aLeft, Object aRight) { return !(aLeft == aRight); }
		public override bool Equals(object aOther) { return ReferenceEquals(this, aOther); }
		public override int GetHashCode() { return base.GetHashCode(); }
		public override string ToString() { return name; }
	}

	//-------------------------------------------------------------------------
	public class Component : Object {
		internal GameObject _gameObject;
		internal bool _awoken, _started;

		public GameObject gameObject { get { return _gameObject; } }
		public Transform transform { get { return _gameObject.transform; } }
		public Camera camera { get { return GetComponent<Camera>(); } }
		public bool active { get { return _gameObject.activeSelf; } set { _gameObject.SetActive(value); } }

		public T GetComponent<T>() { return _gameObject.GetComponent<T>(); }
		public void SendMessage(string aMethodName, object aValue = null) { _gameObject.SendMessage(aMethodName, aValue); }

		internal override void destroyNow() {
			base.destroyNow();
			if (_awoken) EngineLoop.call(this, "OnDestroy");
		}
	}

	//-------------------------------------------------------------------------
	public class Behaviour : Component {
		public bool enabled = true;
	}

	//-------------------------------------------------------------------------
	public class MonoBehaviour : Behaviour {
		public void StartCoroutine(IEnumerator aRoutine) { EngineLoop.startCoroutine(this, aRoutine); }
		public void StopAllCoroutines() { EngineLoop.stopCoroutines(this); }
	}
}
