/*
 * Checks PlayerMain's currencies, inventory, saving and restore on a freshly started scene. Items
 * are reached through ItemLibrary by name, and the saves through PlayerPrefs keys from
 * SaveGameUtils.
 */
using System.Collections.Generic;
using Items;
using UnityEngine;
using Xunit;

public class PlayerTests {
	static ITMItem item(string aName) { return ItemLibrary.REF.getItemFromName(aName); }

	[Fact]
	public void softCurrencyChangesRaiseTheOldValueSaveAndStopAtZero() {
		Host.start();
		List<int> oldValues = new List<int>();
		PlayerMain.REF.onSoftCurrencyChanged += aOld => oldValues.Add(aOld);
		Assert.True(PlayerMain.REF.changeSoftCurrency(50));
		Assert.True(PlayerMain.REF.changeSoftCurrency(-20));
		Assert.False(PlayerMain.REF.changeSoftCurrency(-100));
		Assert.Equal(30, PlayerMain.REF.softCurrency);
		// Each event carries the balance before the change: 0 before the +50, and 50 before the
		// −20. The refused −100, which would take 30 below zero, raises nothing and leaves 30.
		Assert.Equal(new[] { 0, 50 }, oldValues);
		Assert.Equal(30, PlayerPrefs.GetInt(utils.SaveGameUtils.SOFT_CURRENCY));
	}

	[Fact]
	public void hardCurrencyStopsAtZeroAndBuyingFollowsBothBalances() {
		Host.start();
		// The refused change leaves hard currency at zero, so the first purchase check runs with
		// an empty balance.
		Assert.False(PlayerMain.REF.changeHardCurrency(-1));
		Assert.False(PlayerMain.REF.canBuyItem(item("Golden Net")));
		Assert.True(PlayerMain.REF.changeHardCurrency(5));
		Assert.True(PlayerMain.REF.canBuyItem(item("Golden Net")));
		Assert.False(PlayerMain.REF.canBuyItem(item("Super Potion")));
		Assert.Equal(5, PlayerPrefs.GetInt(utils.SaveGameUtils.HARD_CURRENCY));
	}

	[Fact]
	public void inventoryCountsRemovesConsumesAndFilters() {
		Host.start();
		PlayerMain player = PlayerMain.REF;
		List<InventoryItem> changed = new List<InventoryItem>();
		player.onInventoryChanged += aItem => changed.Add(aItem);
		player.addToInventory("Potion|Berry|Potion");
		player.addToInventory(item("Taming Net"));
		Assert.Equal(2, player.amountOwned(item("Potion")));
		// Two entries, Potion and Berry, though they hold three items: the filter counts entries,
		// not items.
		Assert.Equal(2, player.itemsOfType(EItemType.Healing | EItemType.Food).size);
		Assert.True(player.consumeItem(item("Berry")));
		player.removeFromInventory(item("Potion"));
		Assert.Equal(0, player.amountOwned(item("Berry")));
		Assert.Equal(1, player.amountOwned(item("Potion")));
		// Berry's entry is gone at zero, leaving Potion and Taming Net, and only two change events
		// are expected over all the adds, the consume and the remove.
		Assert.Equal(2, player.allItems.size);
		Assert.Equal(2, changed.Count);
	}

	[Fact]
	public void anUnknownItemNameIsLogged() {
		Host.start();
		PlayerMain.REF.addToInventory("Berry|Dragon Egg");
		Assert.Contains("Error: Item Dragon Egg Could not be found!", Host.log.ToString());
		Assert.Equal(1, PlayerMain.REF.amountOwned(item("Berry")));
	}

	[Fact]
	public void debugItemsSaveAsAStringThatRestoresThem() {
		Host.start();
		PlayerMain.REF.initForDebug();
		string saved = PlayerPrefs.GetString(utils.SaveGameUtils.ITEMS);
		// Made with new, this PlayerMain is on no GameObject and never wakes; only its item
		// conversion is used, and its string must match the saved one exactly.
		PlayerMain restored = new PlayerMain();
		restored.itemsFromString(saved);
		int total = 0;
		for (int i = 0; i < restored.allItems.size; i++) { total += restored.allItems[i].count; }
		Assert.Equal(500, total);
		Assert.Equal(saved, restored.itemsToString());
	}

	[Fact]
	public void questDebugAddsAMonsterThatIsBackAfterARestart() {
		Host.start();
		Host.run("set QuestDebug monsterID 7", "set QuestDebug monsterLevel 12", "send QuestDebug AddMonster");
		Assert.Equal(0, Host.find<QuestDebug>("QuestDebug").monsterLevel);
		Host.start(true);
		// The restored monster reads as ID:level, here 7:12; the panel's level going back to 0
		// earlier shows that AddMonster ran.
		Assert.Equal("7:12", PlayerMain.REF.monstersToString());
	}

	[Fact]
	public void thePlayerIsNamedByTheDialogueSystemAndStartsInTheLastSavedMap() {
		Host.start();
		Assert.Equal("Robin", PlayerMain.REF.name);
		Assert.Equal(MapLibrary.START_MAP, PlayerMain.REF.futureDoorway.mapName);
		Host.run("set QuestDebug updateMap Cave", "send QuestDebug SetMap");
		Host.start(true);
		Assert.Equal("Cave", PlayerMain.REF.futureDoorway.mapName);
	}
}
