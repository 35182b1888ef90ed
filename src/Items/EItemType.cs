/*
 * Item kinds as bit flags, so Healing | Food combines to 5.
 */
using System;

namespace Items {
	[Flags]
	public enum EItemType {
		Healing = 1,
		Capture = 2,
		Food = 4,
		Key = 8
	}
}
