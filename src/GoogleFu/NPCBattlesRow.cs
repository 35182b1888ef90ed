/*
 * Stores one row of battle data built from string cells. The id and cash reward cells are
 * converted to integers, and an error is logged when a conversion fails. Values can be read back
 * as strings by zero-based column index, either through the indexer or directly, or by
 * case-insensitive column name. ToString joins all twelve fields into braced name-value pairs. The
 * column order in the constructor, the index switch, the name switch and Length must stay in step.
 */
using UnityEngine;

#pragma warning disable 0162

namespace GoogleFu{
/// <summary>
/// Being serializable lets Unity store these public fields in assets or objects that hold rows.
/// </summary>
[System.Serializable]
public class NPCBattlesRow : IGoogleFuRow {     
	/// <summary>
	/// Stays 0 when the id cell does not parse, because the field is then never assigned.
	/// </summary>
	public int _id;

	public string _battlename;

	public string _map;

	public string _npcname;

	public string _npcinbattlename;

	public string _battlebg;

	public string _forcedconversation;

	public string _includednpcactor;

	public string _conversationmainactor;

	/// <summary>
	/// Stays 0 on a failed parse, for the same reason as _id.
	/// </summary>
	public int _cashreward;

	public string _itemsreward;

	public string _battlemusic;


	
	public NPCBattlesRow(string __id, string __battlename, string __map, string __npcname, string __npcinbattlename, string __battlebg, string __forcedconversation, string __includednpcactor, string __conversationmainactor, string __cashreward, string __itemsreward, string __battlemusic ) {
		int int__id = 0;
		// For example, "12" gives 12, while "" or "12.5" fails. A failure logs an error and leaves
		// _id at its default, and construction carries on without throwing.
		if( int.TryParse( __id, out int__id ) ){
			this._id = int__id;
		}else{
			Debug.LogError( "Failed To Convert id string: " + __id + " to int" );
		}
		this._battlename = __battlename;
		this._map = __map;
		this._npcname = __npcname;
		this._npcinbattlename = __npcinbattlename;
		this._battlebg = __battlebg;
		this._forcedconversation = __forcedconversation;
		this._includednpcactor = __includednpcactor;
		this._conversationmainactor = __conversationmainactor;
		int int__cashreward = 0;
		if( int.TryParse( __cashreward, out int__cashreward ) ){
			this._cashreward = int__cashreward;
		}else{
			Debug.LogError( "Failed To Convert cashreward string: " + __cashreward + " to int" );
		}
		this._itemsreward = __itemsreward;
		this._battlemusic = __battlemusic;

	}

	/// <summary>
	/// Fixed column count, matching the indices 0 to 11 that GetStringDataByIndex accepts.
	/// </summary>
	public int Length{
		get{
			return 12;
		}
	}

	public string this[int i] {
        get { return GetStringDataByIndex(i); }
    }

	/// <summary>
	/// Any index outside 0 to 11 falls to the default case and returns an empty string rather than
	/// throwing.
	/// </summary>
	public string GetStringDataByIndex(int index)
	{
		string result = string.Empty;

		switch(index)
		{
			case 0:
				result = this._id.ToString();
				break;
			case 1:
				result = this._battlename.ToString();
				break;
			case 2:
				result = this._map.ToString();
				break;
			case 3:
				result = this._npcname.ToString();
				break;
			case 4:
				result = this._npcinbattlename.ToString();
				break;
			case 5:
				result = this._battlebg.ToString();
				break;
			case 6:
				result = this._forcedconversation.ToString();
				break;
			case 7:
				result = this._includednpcactor.ToString();
				break;
			case 8:
				result = this._conversationmainactor.ToString();
				break;
			case 9:
				result = this._cashreward.ToString();
				break;
			case 10:
				result = this._itemsreward.ToString();
				break;
			case 11:
				result = this._battlemusic.ToString();
				break;
			default:
				break;
		} 

		return result;
	}

	/// <summary>
	/// The name is lowercased first, so "CashReward" matches "cashreward". An unknown name returns
	/// an empty string.
	/// </summary>
	public string GetStringData(string colID)
	{
		string result = string.Empty;

		switch(colID.ToLower())
		{
			case "id":
				result = this._id.ToString();
				break;
			case "battlename":
				result = this._battlename.ToString();
				break;
			case "map":
				result = this._map.ToString();
				break;
			case "npcname":
				result = this._npcname.ToString();
				break;
			case "npcinbattlename":
				result = this._npcinbattlename.ToString();
				break;
			case "battlebg":
				result = this._battlebg.ToString();
				break;
			case "forcedconversation":
				result = this._forcedconversation.ToString();
				break;
			case "includednpcactor":
				result = this._includednpcactor.ToString();
				break;
			case "conversationmainactor":
				result = this._conversationmainactor.ToString();
				break;
			case "cashreward":
				result = this._cashreward.ToString();
				break;
			case "itemsreward":
				result = this._itemsreward.ToString();
				break;
			case "battlemusic":
				result = this._battlemusic.ToString();
				break;
			default:
				break;
		} 

		return result;
	}


	/// <summary>
	/// Each pair is followed by a space, so a row begins like "{id : 3} {battlename : X} " and ends
	/// with a trailing space.
	/// </summary>
	public override string ToString() {
		string result = string.Empty;
		result += "{id : " + this._id.ToString() + "} ";
		result += "{battlename : " + this._battlename.ToString() + "} ";
		result += "{map : " + this._map.ToString() + "} ";
		result += "{npcname : " + this._npcname.ToString() + "} ";
		result += "{npcinbattlename : " + this._npcinbattlename.ToString() + "} ";
		result += "{battlebg : " + this._battlebg.ToString() + "} ";
		result += "{forcedconversation : " + this._forcedconversation.ToString() + "} ";
		result += "{includednpcactor : " + this._includednpcactor.ToString() + "} ";
		result += "{conversationmainactor : " + this._conversationmainactor.ToString() + "} ";
		result += "{cashreward : " + this._cashreward.ToString() + "} ";
		result += "{itemsreward : " + this._itemsreward.ToString() + "} ";
		result += "{battlemusic : " + this._battlemusic.ToString() + "} ";
		return result;
	}

}
}
