/*
 * Inspector debug panel that survives scene loads and mirrors Dialogue System Lua variables every
 * frame. Its context-menu commands add a monster, set quest entries, fields and states, set
 * variables, and set the last map. Most of them then save stats and quests.
 */
using UnityEngine;
using PixelCrushers.DialogueSystem;

public class QuestDebug : MonoBehaviour {
	public string questName;
	public EQuestStatus questStatus;
	public int questEntry;
	public QuestState questEntryStatus;
	
	public string battleName;
	public EBattleStatus battleStatus;
	
	public string currentAlertValue;
	public string variableName;
	public int variableValue;
	public string questField;
	public string questValue;
	public string updateMap;
	
	public string variableWatcher;
	public bool watchVariable;
	public string variableWatchValue;

	public int monsterID;
	public byte monsterLevel;
	
	void Start () {
		DontDestroyOnLoad(this);
	}
	
	void Update () {
		// Alert is read on every frame, but the watched variable is read only while watchVariable
		// is set.
		currentAlertValue = DialogueLua.GetVariable ("Alert").AsString;
		if(watchVariable)
		{
			variableWatchValue = DialogueLua.GetVariable(variableWatcher).AsString;
		}
	}
	
	[ContextMenu ("AddMonster")]
	public void AddMonster(){
		PlayerMain.REF.addMonster(monsterID, monsterLevel);
		// The level resets to 0 after each add, so it must be set again before the next one.
		monsterLevel = 0;
	}
	
	[ContextMenu ("SetQuestEntry")]
	public void SetQuestEntry(){
		// Spaces become underscores before the name is used as a Lua quest key, and the inspector
		// field keeps the rewritten name.
		questName = questName.Replace(" ", "_");
		QuestLog.SetQuestEntryState(questName, questEntry, questEntryStatus);
	}
	[ContextMenu ("SetMap")]
	public void SetMap(){
		utils.SaveGameUtils.REF.UpdateLastMap(updateMap);
		updateMap = "Done! Refresh";
	}
	
	[ContextMenu ("SetQuestField")]
	public void SetQuestField(){
		questName = questName.Replace(" ", "_");
		DialogueLua.SetQuestField(questName, questField, questValue);
	}
	
	[ContextMenu ("SetVariableIntValue")]
	public void SetVariableIntValue () {
		DialogueLua.SetVariable(variableName, variableValue);
		utils.SaveGameUtils.REF.SaveStatsAndQuests();
	}
	
	[ContextMenu ("SetQuestStatus")]
	public void doChangeQuestStatus () {
		questName = questName.Replace(" ", "_");
		// Writes the enum's name as the quest's State field and then saves.
		DialogueLua.SetQuestField(questName, "State", questStatus.ToString());
		utils.SaveGameUtils.REF.SaveStatsAndQuests();
	}
	
	[ContextMenu ("SetBattleStatus")]
	public void SetBattleStatus () {
		DialogueLua.SetVariable(battleName, (int)battleStatus);
		utils.SaveGameUtils.REF.SaveStatsAndQuests();
	}
}
