/*
 * Names the two sound kinds, music and sound effects, that TMAudio's soundType takes.
 */
namespace Audio {
	public enum ESoundType {
		Music,
		SoundEffect
	}
}
