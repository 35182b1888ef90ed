/*
 * Drives the quest debug panel and the NGUI quest tracker through the Dialogue System stub. It
 * checks the Lua tables, the saved data, and the labels and arrows the tracker builds. setQuest
 * writes quest fields directly, and children lists the names of an object's direct children in
 * order, to read which tracker lines and arrows exist.
 */
using System.Collections.Generic;
using PixelCrushers.DialogueSystem;
using UnityEngine;
using Xunit;

public class QuestTests {
	static void setQuest(string aQuest, params string[] aFieldsAndValues) {
		// Arguments alternate field and value; an odd count throws at the last field, whose value
		// index is out of range.
		for (int i = 0; i < aFieldsAndValues.Length; i += 2) { DialogueLua.SetQuestField(aQuest, aFieldsAndValues[i], aFieldsAndValues[i + 1]); }
	}

	static List<string> children(string aObject) {
		List<string> names = new List<string>();
		foreach (Transform child in ExampleScene.objects[aObject].transform) { names.Add(child.gameObject.name); }
		return names;
	}

	[Fact]
	public void debugPanelSetsQuestsVariablesAndBattlesAndSavesThem() {
		Host.start();
		Host.run("set QuestDebug questName Find the Egg", "set QuestDebug questStatus active", "send QuestDebug SetQuestStatus",
			"set QuestDebug questField Entry_Count", "set QuestDebug questValue 2", "send QuestDebug SetQuestField",
			"set QuestDebug questEntry 2", "set QuestDebug questEntryStatus Success", "send QuestDebug SetQuestEntry",
			"set QuestDebug variableName EggsFound", "set QuestDebug variableValue 3", "send QuestDebug SetVariableIntValue",
			"set QuestDebug battleName RivalBattle", "set QuestDebug battleStatus Won", "send QuestDebug SetBattleStatus");
		Assert.True(QuestLog.IsQuestActive("Find_the_Egg"));
		Assert.Equal(2, QuestLog.GetQuestEntryCount("Find_the_Egg"));
		Assert.Equal(QuestState.Success, QuestLog.GetQuestEntryState("Find_the_Egg", 2));
		Assert.Equal("3", DialogueLua.GetVariable("EggsFound").AsString);
		Assert.Equal(((int)EBattleStatus.Won).ToString(), DialogueLua.GetVariable("RivalBattle").AsString);
		// The string saved under STATS_AND_QUESTS must match the Dialogue System's current save
		// data, which shows that the panel saved after its last change.
		Assert.Equal(PersistentDataManager.GetSaveData(), PlayerPrefs.GetString(utils.SaveGameUtils.STATS_AND_QUESTS));
	}

	[Fact]
	public void debugPanelMirrorsAlertAndTheWatchedVariableOnlyWhileWatching() {
		Host.start();
		DialogueLua.SetVariable("Alert", "Intruder");
		DialogueLua.SetVariable("Mood", "calm");
		Host.run("set QuestDebug variableWatcher Mood", "wait 0.02");
		QuestDebug panel = Host.find<QuestDebug>("QuestDebug");
		Assert.Equal("Intruder", panel.currentAlertValue);
		// Alert is mirrored at once, but the watched variable only after watchVariable is switched
		// on.
		Assert.Null(panel.variableWatchValue);
		Host.run("set QuestDebug watchVariable true", "wait 0.02");
		Assert.Equal("calm", panel.variableWatchValue);
	}

	[Fact]
	public void trackerShowsActiveTrackedQuestsWithColouredEntriesAndArrows() {
		Host.start();
		DialogueLua.SetVariable("EggsFound", 2);
		setQuest("Find_the_Egg", "State", "active", "Track", "true", "Entry_Count", "3",
			"Entry_1", "Found [var=EggsFound] eggs", "Entry_1_State", "active",
			"Entry_2", "Ask the [em2]keeper[/em2]", "Entry_2_State", "success", "OverrideEntry2OnSuccess", "Keeper asked",
			"Entry_3", "Hatch it", "Entry_3_State", "unassigned");
		setQuest("Old_Quest", "State", "success", "Track", "true");
		setQuest("Hidden_Quest", "State", "active", "Track", "false");
		Host.run("send QuestTracker UpdateTracker", "wait 2");
		// Expected lines: the quest name, then entry 1 with [var=EggsFound] replaced by 2, then
		// entry 2 with [em2] turned into [FF0000]…[-] markup. The unassigned entry 3, the
		// succeeded Old_Quest and the untracked Hidden_Quest get no line.
		Assert.Equal(new[] { "Find_the_Egg", "Found 2 eggs", "Ask the [FF0000]keeper[-]" }, children("QuestTrackerTable"));
		List<UILabel> lines = new List<UILabel>();
		foreach (Transform child in ExampleScene.objects["QuestTrackerTable"].transform) { lines.Add(child.GetComponent<UILabel>()); }
		NGUIQuestTracker tracker = Host.find<NGUIQuestTracker>("QuestTracker");
		Assert.Equal(tracker.questEntryActiveColour, lines[1].color);
		Assert.Equal(tracker.questEntryCompleteColour, lines[2].color);
		// The object keeps entry 2's text as its name, while its label shows the
		// OverrideEntry2OnSuccess text for a succeeded entry.
		Assert.Equal("Keeper asked", lines[2].text);
		// One arrow for the active tracked quest, parented to the main camera and named after the
		// quest.
		Assert.Equal(new[] { "Find_the_Egg" }, children("MainCamera"));
	}

	[Fact]
	public void trackerEventsClearTheOldLinesAndArrows() {
		Host.start();
		setQuest("Find_the_Egg", "State", "active", "Track", "true");
		Host.run("send QuestTracker OnQuestTrackingEnabled", "wait 2");
		Assert.Single(children("QuestTrackerTable"));
		setQuest("Find_the_Egg", "State", "success");
		Host.run("send QuestTracker OnConversationEnd", "wait 2");
		// Once the quest has succeeded, the conversation-end event removes both the tracker's line
		// and its arrow.
		Assert.Empty(children("QuestTrackerTable"));
		Assert.Empty(children("MainCamera"));
	}
}
