/*
 * Stand-in for the Dialogue System's QuestLog, over the quest fields State, Track, Entry_Count,
 * Entry_N and Entry_N_State; and for its FormattedText, which turns [var=X] into the variable's
 * value and [emN]..[/emN] into the NGUI colour code of emphasis setting N.
 */
using System;
using System.Collections.Generic;
using System.Text.RegularExpressions;
using UnityEngine;

namespace PixelCrushers.DialogueSystem {
	public enum QuestState { Unassigned, Active, Success, Failure, Abandoned }

	public static class QuestLog {
		public static string[] GetAllQuests() { return new List<string>(DialogueLua._tables.Item.Keys).ToArray(); }
		public static bool IsQuestActive(string aQuest) { return state(DialogueLua.GetQuestField(aQuest, "State")) == QuestState.Active; }
		public static bool IsQuestTrackingEnabled(string aQuest) { return DialogueLua.GetQuestField(aQuest, "Track").AsBool; }
		public static int GetQuestEntryCount(string aQuest) { return DialogueLua.GetQuestField(aQuest, "Entry_Count").AsInt; }
		public static string GetQuestEntry(string aQuest, int aEntry) { return DialogueLua.GetQuestField(aQuest, "Entry_" + aEntry).AsString; }
		public static QuestState GetQuestEntryState(string aQuest, int aEntry) { return state(DialogueLua.GetQuestField(aQuest, "Entry_" + aEntry + "_State")); }

		public static void SetQuestEntryState(string aQuest, int aEntry, QuestState aState) {
			DialogueLua.SetQuestField(aQuest, "Entry_" + aEntry + "_State", aState.ToString().ToLower());
		}

		private static QuestState state(Lua.Result aField) {
			return Enum.TryParse(aField.AsString, true, out QuestState found) ? found : QuestState.Unassigned;
		}
	}

	//-------------------------------------------------------------------------
	public class FormattedText {
		public string text;

		/// <summary>
		/// Only [var=X] and [emN] tags are replaced in this stub; the Dialogue System's
		/// FormattedText also handles other markup such as [lua(...)] and [pic=N], which stays in
		/// the text here.
		/// </summary>
		public static FormattedText Parse(string aText, EmphasisSetting[] aEmphasisSettings) {
			string parsed = Regex.Replace(aText, @"\[var=([^\]]+)\]", m => DialogueLua.GetVariable(m.Groups[1].Value).AsString);
			parsed = Regex.Replace(parsed, @"\[em([1-9])\]", m => colourCode(aEmphasisSettings[int.Parse(m.Groups[1].Value) - 1].color));
			return new FormattedText { text = Regex.Replace(parsed, @"\[/em[1-9]\]", "[-]") };
		}

		private static string colourCode(Color aColour) {
			return "[" + ((int)(aColour.r * 255)).ToString("X2") + ((int)(aColour.g * 255)).ToString("X2") + ((int)(aColour.b * 255)).ToString("X2") + "]";
		}
	}

	public class EmphasisSetting {
		public Color color;
		public EmphasisSetting(Color aColour) { color = aColour; }
	}

	public class DialogueDatabase {
		public EmphasisSetting[] emphasisSettings = {
			new EmphasisSetting(new Color(1f, 1f, 1f)), new EmphasisSetting(new Color(1f, 0f, 0f)),
			new EmphasisSetting(new Color(0f, 1f, 0f)), new EmphasisSetting(new Color(0f, 0f, 1f))
		};
	}

	public static class DialogueManager {
		public static DialogueDatabase MasterDatabase = new DialogueDatabase();
	}
}
