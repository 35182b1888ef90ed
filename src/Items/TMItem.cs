/*
 * An item from the item library: its name, type and soft and hard costs.
 */
namespace Items {
	public class TMItem : ITMItem {
		private string _name;
		private EItemType _type;
		private int _softCost;
		private int _hardCost;

		public TMItem(string aName, EItemType aType, int aSoftCost, int aHardCost) {
			_name = aName;
			_type = aType;
			_softCost = aSoftCost;
			_hardCost = aHardCost;
		}

		public string Name() { return _name; }
		public EItemType Type() { return _type; }
		public int SoftCost() { return _softCost; }
		public int HardCost() { return _hardCost; }
	}
}
