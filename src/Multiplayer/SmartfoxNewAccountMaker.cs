/*
 * Connects a new-account form to the SmartFox server. When a form component is announced, its
 * create and guest events are hooked to this handler, and they are unhooked when it is lost.
 * Choosing guest hides the form and joins the "Lobby" room. Creating an account keeps the name and
 * password on the player, hides the form and sends an "acc_new" extension request carrying the
 * name, the hashed password and the email.
 */
using UnityEngine;
using System.Security.Cryptography;
using System.Text;
using System.Xml.Xsl;
using Sfs2X.Requests;
using Sfs2X.Entities.Data;

namespace Multiplayer {
	public class SmartfoxNewAccountMaker : SmartfoxHandlerWithLobby {

		public SmartfoxNewAccountMaker() { }

		//--------------------------------------------------------------------
		public void Awake() {
			base.Awake();
		}

		//--------------------------------------------------------------------
		public override void fullDisconnect () {
			base.fullDisconnect();
		}

		//--------------------------------------------------------------------
		public void OnDestroy() {
		}

		//--------------------------------------------------------------------
		private void onJoinedLobby() {
			// Hides the form once the lobby is joined, if a form has been announced.
			if (newAccountHandler != null) {
				newAccountHandler.enabled = false;
			}
		}

		/// <summary>
		/// The old form's events are removed before the new one is stored, so announcing the same
		/// form again still leaves one subscription to each event.
		/// </summary>
		public void onNewAccountHandlerAnnounce(NewMultiplayerAccount aAccountHandler) {
			if (newAccountHandler != null) {
				newAccountHandler.onAccountCreate -= onAccountCreated;
				newAccountHandler.onPlayAsGuest -= onPlayAsGuest;
			}
			_newAccountHandler = aAccountHandler;

			newAccountHandler.onAccountCreate += onAccountCreated;
			newAccountHandler.onPlayAsGuest += onPlayAsGuest;
		}

		public void onNewAccountHandlerLost(NewMultiplayerAccount aAccountHandler) {
			if (newAccountHandler != null) {
				newAccountHandler.onAccountCreate -= onAccountCreated;
				newAccountHandler.onPlayAsGuest -= onPlayAsGuest;
			}
		}

		
		
		/// <summary>
		/// Each hash byte is written in base 16 and padded to two digits, so byte 0x0A becomes
		/// "0a". The 16 hash bytes give 32 lowercase hex characters.
		/// </summary>
		public static string MD5 (string aInput) {
			UTF8Encoding encoding = new UTF8Encoding();
			byte[] encodedBytes = encoding.GetBytes(aInput);
			MD5CryptoServiceProvider md5 = new MD5CryptoServiceProvider();
			byte[] hash = md5.ComputeHash(encodedBytes);

			string myHash = "";
			for (int i=0; i < hash.Length; i++)
				myHash += System.Convert.ToString(hash[i], 16).PadLeft(2, '0');
			return myHash.PadLeft(32, '0');
		}

		
		
		public void onPlayAsGuest() {
			Debug.Log("Playing as Guest");
			newAccountHandler.enabled = false;
			joinRoom("Lobby");
		}
		
		public void onAccountCreated(string aUsername, string aPassword, string aEmail) {
			Debug.Log("onAccountCreated!");
			ISFSObject parameters = new SFSObject();
			PlayerMain.REF.multiplayerName = aUsername;
			// The plain password is kept on the player, while only its hash goes into the request.
			PlayerMain.REF.multiplayerPass = aPassword;
			parameters.PutUtfString("username", aUsername);
			parameters.PutUtfString("password", MD5(aPassword));
			parameters.PutUtfString("email", aEmail);

			//disable account handler.
			newAccountHandler.active = false;
			// The form is hidden before the request is sent, so it cannot submit again while the
			// server replies.
			newAccountHandler.enabled = false;

			ExtensionRequest request = new ExtensionRequest("acc_new", parameters);
			Send(request);
		}
		
	}
}
