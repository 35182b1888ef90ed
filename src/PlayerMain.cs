/*
 * Sits at the top of the player chain and stores itself in the static REF when constructed, which
 * is how other code reaches the player. name reads the "Name" field of the Dialogue System Lua
 * actor "Player".
 */
using Player;
public class PlayerMain : PlayerWithMultiplayer {
	public static PlayerMain REF;

	public PlayerMain() {
		REF = this;
		PlayerDataWithMonsters();
	}
	
	//---------------------------------------------------------------------
	public virtual void initForDebug() {
		base.initForDebug();
	}

	//---------------------------------------------------------------------
	public string name {get {return PixelCrushers.DialogueSystem.DialogueLua.GetActorField("Player", "Name").AsString;} }
	
	
	//---------------------------------------------------------------------
	public virtual void saveAll() {

	}
}
