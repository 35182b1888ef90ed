/*
 * Holds the SmartFox connection: connects on Awake, processes its events every frame, logs in with
 * the MD5 of the password, joins the lobby after login, and on joining the lobby sends
 * onJoinedLobby to its game object.
 */
using UnityEngine;
using Sfs2X;
using Sfs2X.Core;
using Sfs2X.Entities;
using Sfs2X.Requests;

namespace Multiplayer {
	public class SmartfoxHandlerWithLobby : MonoBehaviour {
		public const string LOBBY = "Lobby";
		public string host = "127.0.0.1";
		public int port = 9933;
		public string zone = "TamingZone";

		protected SmartFox _smartFox;
		protected NewMultiplayerAccount _newAccountHandler;

		public NewMultiplayerAccount newAccountHandler {get {return _newAccountHandler;}}

		//--------------------------------------------------------------------
		public void Awake() {
			_smartFox = new SmartFox();
			_smartFox.AddEventListener(SFSEvent.LOGIN, onLogin);
			_smartFox.AddEventListener(SFSEvent.ROOM_JOIN, onRoomJoin);
			_smartFox.Connect(host, port);
		}

		public void Update() {
			_smartFox.ProcessEvents();
		}

		//--------------------------------------------------------------------
		public virtual void fullDisconnect() {
			_smartFox.Disconnect();
		}

		public void login(string aUsername, string aPassword) {
			Send(new LoginRequest(aUsername, SmartfoxNewAccountMaker.MD5(aPassword), zone));
		}

		public void joinRoom(string aRoomName) {
			Send(new JoinRoomRequest(aRoomName));
		}

		public void Send(IRequest aRequest) {
			_smartFox.Send(aRequest);
		}

		//--------------------------------------------------------------------
		private void onLogin(BaseEvent aEvent) {
			joinRoom(LOBBY);
		}

		private void onRoomJoin(BaseEvent aEvent) {
			Room room = (Room)aEvent.Params["room"];
			if (room.Name == LOBBY) {
				gameObject.SendMessage("onJoinedLobby");
			}
		}
	}
}
