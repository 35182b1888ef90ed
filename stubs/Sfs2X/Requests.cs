/*
 * Stand-in for the SmartFox client's requests and SFSObject. Each request shows itself with its
 * parameters, for the client's log.
 */
using System.Collections.Generic;

namespace Sfs2X.Entities.Data {
	public interface ISFSObject {
		void PutUtfString(string aKey, string aValue);
		string GetUtfString(string aKey);
	}

	/// <summary>
	/// Holds only UTF string values in this stub, while SmartFox's SFSObject also stores numbers,
	/// booleans, arrays and nested objects.
	/// </summary>
	public class SFSObject : ISFSObject {
		private Dictionary<string, string> _values = new Dictionary<string, string>();

		public void PutUtfString(string aKey, string aValue) { _values[aKey] = aValue; }
		public string GetUtfString(string aKey) { return _values.TryGetValue(aKey, out string value) ? value : null; }
		public override string ToString() {
			List<string> pairs = new List<string>();
			foreach (KeyValuePair<string, string> pair in _values) pairs.Add(pair.Key + "=" + pair.Value);
			return "{" + string.Join(", ", pairs) + "}";
		}
	}
}

namespace Sfs2X.Requests {
	public interface IRequest {}

	public class ExtensionRequest : IRequest {
		private string _command;
		private Sfs2X.Entities.Data.ISFSObject _params;
		public ExtensionRequest(string aCommand, Sfs2X.Entities.Data.ISFSObject aParams) { _command = aCommand; _params = aParams; }
		public override string ToString() { return "ExtensionRequest " + _command + " " + _params; }
	}

	public class LoginRequest : IRequest {
		internal string _userName, _password, _zoneName;
		public LoginRequest(string aUserName, string aPassword, string aZoneName) { _userName = aUserName; _password = aPassword; _zoneName = aZoneName; }
		public override string ToString() { return "LoginRequest {user=" + _userName + ", password=" + _password + ", zone=" + _zoneName + "}"; }
	}

	public class JoinRoomRequest : IRequest {
		internal string _roomName;
		public JoinRoomRequest(string aRoomName) { _roomName = aRoomName; }
		public override string ToString() { return "JoinRoomRequest {room=" + _roomName + "}"; }
	}
}
