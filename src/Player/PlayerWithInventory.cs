/*
 * Keeps the player's inventory as a list of item-and-count entries and mirrors it into save data.
 * Adding an item finds an entry with the same name and raises its count, or appends a new entry
 * with count 1. Removing lowers the count, drops the entry at zero and raises onInventoryChanged.
 * Changes call saveInventory, which writes the Base64 text of the comma-joined entries unless
 * _allowSave is off; itemsFromString reads that format back.
 */
using UnityEngine;
using Items;

namespace Player {
	public class PlayerWithInventory : PlayerWithMonsters {
		public delegate void OnInventoryChanged(InventoryItem aItem);
		public event OnInventoryChanged onInventoryChanged;
		private BetterList<InventoryItem> _myItems = new BetterList<InventoryItem> ();
		/// <summary>
		/// Turned off during bulk adds so the save is written once at the end instead of once per
		/// item.
		/// </summary>
		private bool _allowSave = true;

		//---------------------------------------------------------------------
		public virtual void initForDebug() {
			base.initForDebug();
			BetterList<ITMItem> randomItems = ItemLibrary.REF.getRandomItems(500);
			_allowSave = false;
			for (int i=0; i < randomItems.size; i++) {
				addToInventory(randomItems[i]);
			}
			_allowSave = true;
			saveInventory();
		}

		//---------------------------------------------------------------------
		public override bool consumeItem (ITMItem aItem) {
			// The item leaves the inventory only when the base consumption succeeds, and that
			// result is returned.
			if (base.consumeItem(aItem)) {
				removeFromInventory(aItem);
				return true;
			}
			return false;
		}
		
		//---------------------------------------------------------------------
		public void saveInventory() {
			if (_allowSave) {
				utils.SaveGameUtils.REF.saveItems(itemsToString());
			}
		}

		
		//---------------------------------------------------------------------
		public bool canBuyItem(ITMItem aItem) { return (softCurrency >= aItem.SoftCost() && hardCurrency >= aItem.HardCost()); }

		//---------------------------------------------------------------------
		public int amountOwned(ITMItem aItem) { 
			for (int i=0; i < _myItems.size; i++) {
				// Matches by reference, while addToInventory matches by name. Returns 0 when
				// nothing matches.
				if (_myItems[i].item == aItem) { return _myItems[i].count; }
			}
			return 0;	
		}
		
		//---------------------------------------------------------------------
		//generate string of all items
		public string itemsToString() {
			string items_string = string.Empty;
			// Three entries give "a,b,c" before encoding, and an empty inventory encodes an empty
			// string.
			for (int i=0; i < _myItems.size; i++) {
				items_string += _myItems[i].ItemAsString;
				if (i < _myItems.size-1) { items_string += ","; }	
			}
			return utils.Base64Compressor.Base64Encode(items_string);
		}

		//---------------------------------------------------------------------
		public void itemsFromString(string aString) {
			string base64_string = utils.Base64Compressor.Base64Decode(aString);
			string[] attrs = base64_string.Split(new char[]{',' });
			// Entries whose item does not resolve or whose count is not positive are dropped.
			// Parsed entries are added to whatever the list already holds.
			for (int i=0; i < attrs.Length; i++) { 
				InventoryItem new_item = new InventoryItem();
				new_item.ItemAsString = attrs[i];
				if (new_item.item != null && new_item.count > 0) { _myItems.Add (new_item); } 
			} 
		}
		
		//---------------------------------------------------------------------
		public void removeFromInventory(ITMItem aItem) {
			// Only the first matching entry changes. An item that is not held causes no event and
			// no save.
			for (int i=0; i < _myItems.size; i++) {
				if (_myItems[i].item == aItem) {
					_myItems[i].count--;
					// The entry is kept before RemoveAt, so listeners still get it, with count 0
					// when the last one was removed.
					InventoryItem dItem = _myItems[i];
					if (_myItems[i].count <= 0) { _myItems.RemoveAt(i); }
					if (onInventoryChanged != null) { onInventoryChanged(dItem); }
					saveInventory();
					return;
				}
			}		
		}

		//---------------------------------------------------------------------
		public bool hasItems() {
			return _myItems.size > 0;
		}


		//---------------------------------------------------------------------
		public void addToInventory(string aNames) {
			// Names are separated by '|', so "A|B" adds one of each and "A|A" adds A twice.
			// Unknown names are logged and skipped.
			string[] names = aNames.Split(new char[]{'|'});
			for (int i=0; i < names.Length; i++) {
				ITMItem item_to_add = ItemLibrary.REF.getItemFromName(names[i]);
				if (item_to_add == null) {
					Debug.LogError("Item " + names[i] + " Could not be found!");
					continue;
				}
				addToInventory(item_to_add);
			}
		}

		//---------------------------------------------------------------------
		public void addToInventory(ITMItem aItem) {
			if (aItem != null) {
				for (int i=0; i < _myItems.size; i++) {
					// Matching by Name() lets two different ITMItem objects that share a name
					// stack in one entry.
					if (_myItems[i].item.Name() == aItem.Name()) { 
						_myItems[i].count++;
						saveInventory();
						return; 
					}
				}
				InventoryItem inventory = new InventoryItem();
				inventory.count = 1;
				inventory.item = aItem;
				_myItems.Add(inventory);
				saveInventory();
			}
		}
		
		public BetterList<InventoryItem> allItems {get {return _myItems;}}
		//---------------------------------------------------------------------
		//returns all items of passed in type
		public BetterList<InventoryItem> itemsOfType(EItemType aType) {
			BetterList<InventoryItem> items = new BetterList<InventoryItem>();
			for (int i=0; i < _myItems.size; i++) {
				// The types are combined with a bitwise AND, so passing several flags at once
				// returns items that have any of them.
				EItemType itemsType = _myItems[i].item.Type() & aType;
				if (itemsType > 0) { items.Add (_myItems[i]); }
			}
			return items;
		}
		


	}
}
