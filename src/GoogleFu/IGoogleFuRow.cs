/*
 * What every sheet row gives: its column count and any column as a string, by position or by name.
 */
namespace GoogleFu {
	public interface IGoogleFuRow {
		int Length { get; }
		string this[int i] { get; }
		string GetStringDataByIndex(int index);
		string GetStringData(string colID);
	}
}
