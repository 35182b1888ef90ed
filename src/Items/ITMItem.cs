/*
 * What each item offers: its name, type, and soft and hard costs.
 */
namespace Items {
	public interface ITMItem {
		string Name();
		EItemType Type();
		int SoftCost();
		int HardCost();
	}
}
