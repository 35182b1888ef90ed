/*
 * Adds the player's multiplayer name and password as public fields over PlayerWithInventory.
 */
namespace Player {
	public class PlayerWithMultiplayer : PlayerWithInventory {
		public string multiplayerName;
		public string multiplayerPass;
	}
}
