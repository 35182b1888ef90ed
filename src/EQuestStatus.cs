/*
 * Quest states, spelled as the Dialogue System writes them in a quest's State field.
 */
public enum EQuestStatus {
	unassigned,
	active,
	success,
	failure,
	abandoned
}
