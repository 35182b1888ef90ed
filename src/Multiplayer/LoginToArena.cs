/*
 * Holds the arena login button and credential labels. DoLogin logs in with the labels' texts
 * through the scene's SmartFox handler, which then joins the lobby.
 */
using UnityEngine;
using Multiplayer;

namespace Multiplayer{
	public class LoginToArena: MonoBehaviour{
		public UILabel buttonLabel;
		public UILabel usernameLabel;
		public UILabel passwordLabel;
		
		public void DoLogin(){
			FindObjectOfType<SmartfoxHandlerWithLobby>().login(usernameLabel.text, passwordLabel.text);
		}
	}
}
