/*
 * Not a Unity API: the stand-in engine's loop, driven by the host (example/ or a test). Each frame
 * is one 0.02 s step: Start before a component's first Update, Update, coroutines (null and
 * WaitForFixedUpdate: the next frame; WaitForSeconds: after that much game time), LateUpdate, then
 * destroyed objects are taken out.
 */
using System;
using System.Collections;
using System.Collections.Generic;
using System.Reflection;

namespace UnityEngine {
	public static class EngineLoop {
		public const float STEP = 0.02f;
		internal static List<Object> _destroyed = new List<Object>();
		private static List<Routine> _routines = new List<Routine>();
		private static int _frame;

		private class Routine {
			public MonoBehaviour owner;
			public IEnumerator body;
			public int frame;
			public float resumeAt;
			public bool stopped;
		}

		public static float time { get { return _frame * STEP; } }

		//---------------------------------------------------------------------
		public static void run(float aSeconds) {
			for (int i = (int)Math.Round(aSeconds / STEP); i > 0; i--) runFrame();
		}

		public static void runFrame() {
			List<MonoBehaviour> live = new List<MonoBehaviour>();
			foreach (GameObject go in GameObject._all.ToArray()) {
				if (go.activeInHierarchy) live.AddRange(go.GetComponents<MonoBehaviour>());
			}
			live.RemoveAll(b => !b._awoken || !b.enabled);
			foreach (MonoBehaviour behaviour in live) {
				if (!behaviour._started) { behaviour._started = true; call(behaviour, "Start"); }
			}
			foreach (MonoBehaviour behaviour in live) if (!behaviour._destroyed) call(behaviour, "Update");
			foreach (Routine routine in _routines.ToArray()) {
				if (!routine.stopped && (routine.resumeAt > 0 ? time >= routine.resumeAt : _frame > routine.frame)) step(routine);
			}
			_routines.RemoveAll(r => r.stopped);
			foreach (MonoBehaviour behaviour in live) if (!behaviour._destroyed) call(behaviour, "LateUpdate");
			foreach (Object gone in _destroyed) {
				if (gone is GameObject go) { go.transform.parent = null; GameObject._all.Remove(go); }
				else if (gone is Component component) component._gameObject._components.Remove(component);
			}
			_destroyed.Clear();
			_frame++;
		}

		//---------------------------------------------------------------------
		internal static void startCoroutine(MonoBehaviour aOwner, IEnumerator aBody) {
			Routine routine = new Routine { owner = aOwner, body = aBody };
			step(routine);
			if (!routine.stopped) _routines.Add(routine);
		}

		internal static void stopCoroutines(MonoBehaviour aOwner) {
			foreach (Routine routine in _routines) if (routine.owner == aOwner) routine.stopped = true;
		}

		private static void step(Routine aRoutine) {
			if (aRoutine.owner._destroyed || !aRoutine.body.MoveNext()) { aRoutine.stopped = true; return; }
			WaitForSeconds wait = aRoutine.body.Current as WaitForSeconds;
			aRoutine.frame = _frame;
			aRoutine.resumeAt = wait == null ? 0 : time + wait._seconds;
		}

		//---------------------------------------------------------------------
		/// Calls a method of the target's class or its bases by name, public or not.
		internal static void call(object aTarget, string aMethodName, object aValue = null) {
			for (Type type = aTarget.GetType(); type != null; type = type.BaseType) {
				MethodInfo method = type.GetMethod(aMethodName, BindingFlags.DeclaredOnly | BindingFlags.Instance | BindingFlags.Public | BindingFlags.NonPublic);
				if (method == null) continue;
				method.Invoke(aTarget, BindingFlags.DoNotWrapExceptions, null, method.GetParameters().Length == 0 ? null : new object[] { aValue }, null);
				return;
			}
		}

		/// Empties the scene, the coroutines, the Dialogue System's tables and Parse's saves, and
		/// has PlayerPrefs read their file again: a fresh start of the game for a test.
		public static void reset() {
			GameObject._all.Clear();
			_routines.Clear();
			_destroyed.Clear();
			_frame = 0;
			PlayerPrefs._prefs = null;
			PixelCrushers.DialogueSystem.PersistentDataManager.ApplySaveData(null);
			Parse.ParseObject.saved.Clear();
		}
	}
}
