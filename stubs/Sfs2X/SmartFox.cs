/*
 * Stand-in for the SmartFox client with no server behind it. Connect answers CONNECTION, a
 * LoginRequest LOGIN and a JoinRoomRequest ROOM_JOIN with a Room of that name; ProcessEvents
 * delivers them. Every request it is sent is logged with its parameters.
 */
using System.Collections.Generic;
using Sfs2X.Core;
using Sfs2X.Entities;
using Sfs2X.Requests;
using UnityEngine;

namespace Sfs2X {
	public class SmartFox {
		private Dictionary<string, EventListenerDelegate> _listeners = new Dictionary<string, EventListenerDelegate>();
		private Queue<BaseEvent> _events = new Queue<BaseEvent>();

		public bool IsConnected { get; private set; }

		public void AddEventListener(string aType, EventListenerDelegate aListener) {
			_listeners[aType] = _listeners.TryGetValue(aType, out EventListenerDelegate others) ? others + aListener : aListener;
		}

		public void Connect(string aHost, int aPort) {
			Debug.Log("SmartFox: connect " + aHost + ":" + aPort);
			IsConnected = true;
			answer(SFSEvent.CONNECTION, "success", true);
		}

		/// <summary>
		/// Nothing is queued here, so no listener hears of the disconnect, whereas the SmartFox
		/// client dispatches CONNECTION_LOST when Disconnect closes the connection.
		/// </summary>
		public void Disconnect() {
			Debug.Log("SmartFox: disconnect");
			IsConnected = false;
		}

		public void Send(IRequest aRequest) {
			Debug.Log("SmartFox: " + aRequest);
			if (aRequest is LoginRequest login) answer(SFSEvent.LOGIN, "user", login._userName);
			if (aRequest is JoinRoomRequest join) answer(SFSEvent.ROOM_JOIN, "room", new Room(join._roomName));
		}

		public void ProcessEvents() {
			while (_events.Count > 0) {
				BaseEvent next = _events.Dequeue();
				if (_listeners.TryGetValue(next.Type, out EventListenerDelegate listener)) listener(next);
			}
		}

		private void answer(string aType, string aKey, object aValue) {
			_events.Enqueue(new SFSEvent(aType, new Dictionary<string, object> { { aKey, aValue } }));
		}
	}
}

namespace Sfs2X.Core {
	public delegate void EventListenerDelegate(BaseEvent evt);

	public class BaseEvent {
		public string Type;
		public Dictionary<string, object> Params;
	}

	public class SFSEvent : BaseEvent {
		public const string CONNECTION = "connection";
		public const string LOGIN = "login";
		public const string ROOM_JOIN = "roomJoin";

		public SFSEvent(string aType, Dictionary<string, object> aParams) { Type = aType; Params = aParams; }
	}
}

namespace Sfs2X.Entities {
	public class Room {
		public string Name;
		public Room(string aName) { Name = aName; }
	}
}
