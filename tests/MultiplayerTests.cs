/*
 * Drives the account, guest and arena screens against the SmartFox stub, which logs every request
 * through Debug.Log. Host sends the console into a StringWriter, so each test finds the sent
 * requests and their parameters in Host.log.
 */
using Multiplayer;
using Parse;
using Xunit;

public class MultiplayerTests {
	/// <summary>
	/// The password value the logged requests must carry when the password label holds secret; the
	/// tests compare it as text.
	/// </summary>
	const string SECRET_MD5 = "5eb65d433a752f20d1da4eb86c784c8a";

	[Fact]
	public void createAccountSendsTheNewAccountRequestWithTheMd5Password() {
		Host.start();
		Host.run("set UsernameLabel text robin", "set PasswordLabel text secret", "set EmailLabel text robin@example.org",
			"send NewAccountScreen onCreateAccountClicked");
		Assert.Equal("robin", PlayerMain.REF.multiplayerName);
		Assert.Equal("secret", PlayerMain.REF.multiplayerPass);
		Assert.False(Host.find<NewMultiplayerAccount>("NewAccountScreen").enabled);
		Assert.Contains("SmartFox: ExtensionRequest acc_new {username=robin, password=" + SECRET_MD5 + ", email=robin@example.org}", Host.log.ToString());
	}

	[Fact]
	public void playAsGuestJoinsTheLobbyWhichRunsOnJoinedLobby() {
		Host.start();
		NewMultiplayerAccount screen = Host.find<NewMultiplayerAccount>("NewAccountScreen");
		Host.run("send NewAccountScreen onPlayAsGuestClicked");
		Assert.False(screen.enabled);
		// Re-enabling the screen means that its being disabled after the frame comes from the
		// lobby join, whose ROOM_JOIN answer the stub holds until ProcessEvents.
		screen.enabled = true;
		Host.run("wait 0.02");
		Assert.Contains("SmartFox: JoinRoomRequest {room=Lobby}", Host.log.ToString());
		Assert.False(screen.enabled);
	}

	[Fact]
	public void arenaLoginLogsInWithTheLabelsAndJoinsTheLobby() {
		Host.start();
		Host.run("set ArenaUsernameLabel text robin", "set ArenaPasswordLabel text secret", "send ArenaLogin DoLogin", "wait 0.02");
		string log = Host.log.ToString();
		Assert.Contains("SmartFox: LoginRequest {user=robin, password=" + SECRET_MD5 + ", zone=TamingZone}", log);
		Assert.Contains("SmartFox: JoinRoomRequest {room=Lobby}", log);
		Host.run("send AccountMaker fullDisconnect");
		Assert.EndsWith("SmartFox: disconnect\n", Host.log.ToString());
	}

	[Fact]
	public void parseTesterSavesItsObjectOnStart() {
		Host.start();
		ParseObject saved = Assert.Single(ParseObject.saved);
		Assert.Equal("TO", saved.ClassName);
		Assert.Equal("b", saved["f"]);
	}
}
