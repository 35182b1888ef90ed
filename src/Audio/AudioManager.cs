/*
 * Static switches for sound effects and music, both on by default.
 */
using UnityEngine;

namespace Audio {
	public class AudioManager: MonoBehaviour{
		public static bool SoundEffects = true;
		public static bool Music = true;
	}
	
}
