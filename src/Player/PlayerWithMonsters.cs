/*
 * The player's monsters, each an id and a level, saved with the player data as "id:level,...".
 */
using System;
using Items;

namespace Player {
	public class PlayerWithMonsters : PlayerBase {
		public class OwnedMonster {
			public int id;
			public byte level;

			public OwnedMonster(int aID, byte aLevel) {
				id = aID;
				level = aLevel;
			}
		}

		/// <summary>
		/// Null until PlayerDataWithMonsters runs; addMonster, monstersToString and
		/// monstersFromString all need that call first.
		/// </summary>
		private BetterList<OwnedMonster> _myMonsters;

		//---------------------------------------------------------------------
		public void PlayerDataWithMonsters() {
			_myMonsters = new BetterList<OwnedMonster>();
		}

		//---------------------------------------------------------------------
		public void addMonster(int aMonsterID, byte aLevel) {
			_myMonsters.Add(new OwnedMonster(aMonsterID, aLevel));
			// Each add is saved at once through SaveGameUtils.REF, which its Awake must have set.
			utils.SaveGameUtils.REF.SavePlayerData();
		}

		//---------------------------------------------------------------------
		public string monstersToString() {
			string[] monsters = new string[_myMonsters.size];
			for (int i=0; i < _myMonsters.size; i++) {
				// Example: monster 5 at level 3 and monster 12 at level 40 give "5:3,12:40"; no
				// monsters give "".
				monsters[i] = _myMonsters[i].id + ":" + _myMonsters[i].level;
			}
			return string.Join(",", monsters);
		}

		//---------------------------------------------------------------------
		public void monstersFromString(string aString) {
			// Empty entries are dropped, so "" adds nothing; entries are appended to the monsters
			// already held, and a malformed entry or a level above 255 throws from Parse.
			foreach (string monster in aString.Split(new char[]{','}, StringSplitOptions.RemoveEmptyEntries)) {
				string[] attrs = monster.Split(':');
				_myMonsters.Add(new OwnedMonster(int.Parse(attrs[0]), byte.Parse(attrs[1])));
			}
		}

		//---------------------------------------------------------------------
		// Nothing at this layer stops an item's use.
		public virtual bool consumeItem(ITMItem aItem) {
			return true;
		}
	}
}
