/*
 * Keeps the game's settings and progress in PlayerPrefs, each saved at once. Awake reads the sound
 * and music settings into AudioManager (on when never saved), creates the player and restores its
 * currencies, monsters and items and the Dialogue System's state.
 */
using UnityEngine;
using Audio;
using PixelCrushers.DialogueSystem;

namespace utils {
	public class SaveGameUtils : MonoBehaviour {
		public const string SOUNDS_ON = "SoundsOn";
		public const string MUSIC_ON = "MusicOn";
		public const string SOFT_CURRENCY = "SoftCurrency";
		public const string HARD_CURRENCY = "HardCurrency";
		public const string MONSTERS = "Monsters";
		public const string ITEMS = "Items";
		public const string LAST_MAP = "LastMap";
		public const string STATS_AND_QUESTS = "StatsAndQuests";

		/// <summary>
		/// Set by the latest Awake; PlayerWithMonsters saves through it, so it must wake before
		/// monsters are added.
		/// </summary>
		public static SaveGameUtils REF;

		public void Awake() {
			REF = this;
			// Keeps this component alive across scene loads.
			DontDestroyOnLoad(this);
			// A missing key reads as 1, so sound and music start on; any stored value other than 1
			// means off.
			AudioManager.SoundEffects = PlayerPrefs.GetInt(SOUNDS_ON, 1) == 1;
			AudioManager.Music = PlayerPrefs.GetInt(MUSIC_ON, 1) == 1;
			// The lines below read PlayerMain.REF straight after this construction and rely on it
			// being set by then.
			new PlayerMain();
			// Missing currency keys read as 0, and a missing monster or item string as "", which
			// adds no monsters.
			PlayerMain.REF.softCurrency = PlayerPrefs.GetInt(SOFT_CURRENCY);
			PlayerMain.REF.hardCurrency = PlayerPrefs.GetInt(HARD_CURRENCY);
			PlayerMain.REF.monstersFromString(PlayerPrefs.GetString(MONSTERS));
			PlayerMain.REF.itemsFromString(PlayerPrefs.GetString(ITEMS));
			// Applied only when a save exists, so a first run keeps whatever Dialogue System state
			// was set before this Awake.
			if (PlayerPrefs.HasKey(STATS_AND_QUESTS)) {
				PersistentDataManager.ApplySaveData(PlayerPrefs.GetString(STATS_AND_QUESTS));
			}
		}

		//---------------------------------------------------------------------
		public bool soundsOn {
			get {return AudioManager.SoundEffects;}
			// Each setter updates AudioManager and stores 1 or 0 under the key Awake reads back,
			// saving at once.
			set {
				AudioManager.SoundEffects = value;
				saveInt(SOUNDS_ON, value ? 1 : 0);
			}
		}

		public bool musicOn {
			get {return AudioManager.Music;}
			set {
				AudioManager.Music = value;
				saveInt(MUSIC_ON, value ? 1 : 0);
			}
		}

		//---------------------------------------------------------------------
		public void SavePlayerData() {
			// Items are saved separately through saveItems; the Save inside saveString also
			// flushes the two ints set just before it.
			PlayerPrefs.SetInt(SOFT_CURRENCY, PlayerMain.REF.softCurrency);
			PlayerPrefs.SetInt(HARD_CURRENCY, PlayerMain.REF.hardCurrency);
			saveString(MONSTERS, PlayerMain.REF.monstersToString());
		}

		public void saveItems(string aItems) { saveString(ITEMS, aItems); }

		public void UpdateLastMap(string aMapName) { saveString(LAST_MAP, aMapName); }

		public void SaveStatsAndQuests() { saveString(STATS_AND_QUESTS, PersistentDataManager.GetSaveData()); }

		//---------------------------------------------------------------------
		private void saveInt(string aKey, int aValue) {
			PlayerPrefs.SetInt(aKey, aValue);
			// Writes pending PlayerPrefs to disk now, instead of leaving it until the application
			// quits.
			PlayerPrefs.Save();
		}

		private void saveString(string aKey, string aValue) {
			PlayerPrefs.SetString(aKey, aValue);
			PlayerPrefs.Save();
		}
	}
}
