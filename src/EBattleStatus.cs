/*
 * States of an NPC battle, kept as a Dialogue System variable by QuestDebug.
 */
public enum EBattleStatus {
	NotFought,
	Won,
	Lost
}
