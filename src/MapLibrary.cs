/*
 * The maps the player can start in: the last saved map, else the starting map.
 */
using UnityEngine;

public class MapLibrary {
	public const string START_MAP = "Hometown";

	//---------------------------------------------------------------------
	public static Doorway getInitDoorway() {
		return new Doorway(PlayerPrefs.GetString(utils.SaveGameUtils.LAST_MAP, START_MAP));
	}
}
