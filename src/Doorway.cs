/*
 * The way into a map, by the map's name.
 */
public class Doorway {
	public string mapName;

	public Doorway(string aMapName) {
		mapName = aMapName;
	}
}
