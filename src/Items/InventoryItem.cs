/*
 * An item the player owns and how many. ItemAsString is "name:count" both ways; a name that the
 * item library doesn't know leaves item null.
 */
namespace Items {
	public class InventoryItem {
		public ITMItem item;
		public int count;

		public string ItemAsString {
			get {return item.Name() + ":" + count;}
			set {
				string[] parts = value.Split(':');
				item = ItemLibrary.REF.getItemFromName(parts[0]);
				count = 0;
				if (parts.Length > 1) { int.TryParse(parts[1], out count); }
			}
		}
	}
}
