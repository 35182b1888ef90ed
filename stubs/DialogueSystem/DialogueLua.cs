/*
 * Stand-in for the Dialogue System's Lua environment: the Variable, Actor and Item (quest) tables
 * as plain string stores, with no Lua behind them. PersistentDataManager saves and restores them
 * whole.
 */
using System;
using System.Collections.Generic;
using System.Globalization;
using System.Text.Json;

namespace PixelCrushers.DialogueSystem {
	public static class DialogueLua {
		internal class Tables {
			public Dictionary<string, string> Variable = new Dictionary<string, string>();
			public Dictionary<string, Dictionary<string, string>> Actor = new Dictionary<string, Dictionary<string, string>>();
			public Dictionary<string, Dictionary<string, string>> Item = new Dictionary<string, Dictionary<string, string>>();
		}
		internal static Tables _tables = new Tables();

		//---------------------------------------------------------------------
		public static Lua.Result GetVariable(string aName) { return new Lua.Result(get(_tables.Variable, aName)); }
		/// <summary>
		/// Every value is kept as a string here, booleans as "true" or "false", whereas the
		/// Dialogue System holds Lua numbers and booleans as their own types.
		/// </summary>
		public static void SetVariable(string aName, object aValue) { _tables.Variable[aName] = luaString(aValue); }

		public static Lua.Result GetActorField(string aActor, string aField) { return getField(_tables.Actor, aActor, aField); }
		public static void SetActorField(string aActor, string aField, object aValue) { setField(_tables.Actor, aActor, aField, aValue); }

		public static Lua.Result GetQuestField(string aQuest, string aField) { return getField(_tables.Item, aQuest, aField); }
		public static void SetQuestField(string aQuest, string aField, object aValue) { setField(_tables.Item, aQuest, aField, aValue); }

		//---------------------------------------------------------------------
		private static string get(Dictionary<string, string> aTable, string aKey) {
			return aKey != null && aTable.TryGetValue(aKey, out string value) ? value : null;
		}

		private static Lua.Result getField(Dictionary<string, Dictionary<string, string>> aTable, string aElement, string aField) {
			return new Lua.Result(aTable.TryGetValue(aElement, out Dictionary<string, string> fields) ? get(fields, aField) : null);
		}

		private static void setField(Dictionary<string, Dictionary<string, string>> aTable, string aElement, string aField, object aValue) {
			if (!aTable.ContainsKey(aElement)) aTable[aElement] = new Dictionary<string, string>();
			aTable[aElement][aField] = luaString(aValue);
		}

		private static string luaString(object aValue) {
			if (aValue is bool flag) return flag ? "true" : "false";
			return Convert.ToString(aValue, CultureInfo.InvariantCulture);
		}
	}

	//-------------------------------------------------------------------------
	public static class Lua {
		public struct Result {
			private readonly string _value;
			public Result(string aValue) { _value = aValue; }

			public string AsString { get { return _value ?? "nil"; } }
			public int AsInt { get { int.TryParse(_value, out int number); return number; } }
			public bool AsBool { get { return string.Equals(_value, "true", StringComparison.OrdinalIgnoreCase); } }
		}
	}

	//-------------------------------------------------------------------------
	public static class PersistentDataManager {
		private static JsonSerializerOptions _options = new JsonSerializerOptions { IncludeFields = true };

		/// <summary>
		/// Writes the tables as JSON in this stub, whereas the Dialogue System's GetSaveData
		/// returns Lua code; the two formats don't mix.
		/// </summary>
		public static string GetSaveData() { return JsonSerializer.Serialize(DialogueLua._tables, _options); }

		/// Null or empty data empties the tables.
		public static void ApplySaveData(string aData) {
			DialogueLua._tables = string.IsNullOrEmpty(aData) ? new DialogueLua.Tables()
				: JsonSerializer.Deserialize<DialogueLua.Tables>(aData, _options);
		}
	}
}
