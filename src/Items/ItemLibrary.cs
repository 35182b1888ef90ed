/*
 * Every item of the game, loaded on first use from Resources/Items.txt: one a line, as
 * "name, type, soft cost, hard cost".
 */
using System;
using UnityEngine;

namespace Items {
	public class ItemLibrary {
		private static ItemLibrary _ref;
		private BetterList<ITMItem> _items = new BetterList<ITMItem>();
		private System.Random _random = new System.Random();

		/// <summary>
		/// _ref is set before load runs, so the file is read once; a failed load leaves later reads
		/// with whatever items were added before the failure.
		/// </summary>
		public static ItemLibrary REF {
			get {
				if (_ref == null) {
					_ref = new ItemLibrary();
					_ref.load((Resources.Load("Items") as TextAsset).text);
				}
				return _ref;
			}
		}

		//---------------------------------------------------------------------
		private void load(string aText) {
			foreach (string line in aText.Split('\n')) {
				string[] fields = line.Split(',');
				// Lines with fewer than four comma-separated fields, such as a blank last line,
				// are skipped; fields past the fourth are ignored.
				if (fields.Length < 4) { continue; }
				// Example: "Potion, Healing, 10, 2" gives Potion of type Healing costing 10 and 2;
				// int.Parse accepts the spaces, and a bad type or number throws.
				_items.Add(new TMItem(fields[0].Trim(), (EItemType)Enum.Parse(typeof(EItemType), fields[1].Trim()), int.Parse(fields[2]), int.Parse(fields[3])));
			}
		}

		//---------------------------------------------------------------------
		public ITMItem getItemFromName(string aName) {
			for (int i=0; i < _items.size; i++) {
				// The first item whose name matches exactly, case included; null when none does.
				if (_items[i].Name() == aName) { return _items[i]; }
			}
			return null;
		}

		//---------------------------------------------------------------------
		public BetterList<ITMItem> getRandomItems(int aAmount) {
			BetterList<ITMItem> items = new BetterList<ITMItem>();
			for (int i=0; i < aAmount; i++) {
				// Picks with replacement, so one item can appear several times.
				items.Add(_items[_random.Next(_items.size)]);
			}
			return items;
		}
	}
}
