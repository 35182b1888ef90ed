/*
 * Stand-in for Parse's ParseObject with no server behind it: SaveAsync keeps the object in a list,
 * logs it and returns a finished Task.
 */
using System.Collections.Generic;
using System.Threading.Tasks;
using UnityEngine;

namespace Parse {
	public class ParseObject {
		public static List<ParseObject> saved = new List<ParseObject>();
		public readonly string ClassName;
		private Dictionary<string, object> _fields = new Dictionary<string, object>();

		public ParseObject(string aClassName) { ClassName = aClassName; }

		public object this[string aKey] { get { return _fields[aKey]; } set { _fields[aKey] = value; } }

		public Task SaveAsync() {
			saved.Add(this);
			List<string> pairs = new List<string>();
			foreach (KeyValuePair<string, object> pair in _fields) pairs.Add(pair.Key + "=" + pair.Value);
			Debug.Log("Parse: saved " + ClassName + " {" + string.Join(", ", pairs) + "}");
			return Task.CompletedTask;
		}
	}
}
