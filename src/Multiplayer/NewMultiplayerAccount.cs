/*
 * The new-account screen: its buttons raise onAccountCreate with the three labels' texts, or
 * onPlayAsGuest. It announces itself to the scene's SmartfoxNewAccountMaker on Start and tells it
 * that it is lost on OnDestroy.
 */
using UnityEngine;

namespace Multiplayer {
	public class NewMultiplayerAccount : MonoBehaviour {
		public delegate void OnAccountCreate(string aUsername, string aPassword, string aEmail);
		public delegate void OnPlayAsGuest();
		public event OnAccountCreate onAccountCreate;
		public event OnPlayAsGuest onPlayAsGuest;

		public UILabel usernameLabel;
		public UILabel passwordLabel;
		public UILabel emailLabel;

		void Start() {
			SmartfoxNewAccountMaker maker = FindObjectOfType<SmartfoxNewAccountMaker>();
			if (maker != null) { maker.onNewAccountHandlerAnnounce(this); }
		}

		void OnDestroy() {
			SmartfoxNewAccountMaker maker = FindObjectOfType<SmartfoxNewAccountMaker>();
			if (maker != null) { maker.onNewAccountHandlerLost(this); }
		}

		//--------------------------------------------------------------------
		public void onCreateAccountClicked() {
			if (onAccountCreate != null) { onAccountCreate(usernameLabel.text, passwordLabel.text, emailLabel.text); }
		}

		public void onPlayAsGuestClicked() {
			if (onPlayAsGuest != null) { onPlayAsGuest(); }
		}
	}
}
