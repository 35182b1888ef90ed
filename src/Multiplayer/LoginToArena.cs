/*
 * Holds the arena login button and credential labels, and DoLogin has an empty body.
 */
using UnityEngine;
using Multiplayer;

namespace Multiplayer{
	public class LoginToArena: MonoBehaviour{
		public UILabel buttonLabel;
		public UILabel usernameLabel;
		public UILabel passwordLabel;
		
		public void DoLogin(){
			
		}
	}
}
