/*
 * Holds one parsed row of move-tree data: the constructor takes every column as text, copies the
 * three text columns as they are and converts the six number columns with Int32.TryParse. A value
 * that fails to convert is reported through Debug.LogError. Columns are read back as strings
 * either by position, through the indexer or GetStringDataByIndex, or by column name through
 * GetStringData. ToString joins all nine columns into one labelled string.
 */
using System;
using UnityEngine;

namespace GoogleFu{
	/// <summary>
	/// Serializable lets Unity serialize the public fields of the row.
	/// </summary>
	[Serializable]
	public class MoveTreeDataRow : IGoogleFuRow{
		public int _id;
		public String _movetree;
		public int _preceedingmoveontree;
		public int _leveltounlock;
		public String _move;
		public int _requiresevolutionlevel;
		public int _xposition;
		public int _yposition;
		public String _branch;

		public MoveTreeDataRow(String __id, String __movetree, String __preceedingmoveontree, String __leveltounlock, String __move, String __requiresevolutionlevel, String __xposition, String __yposition, String __branch){
			int intID;
			// When parsing fails, the field keeps its default of 0 and the constructor moves on to
			// the next column. For example, "abc" is logged and stored as 0, so after loading it
			// looks the same as a real 0. The other number columns below follow the same pattern.
			if(Int32.TryParse(__id, out intID)){
				_id = intID;
			}
			else{
				Debug.LogError("Failed To Convert id string: " + __id + " to int");
			}

			

			_movetree = __movetree;

			int intPRECEEDINGMOVEONTREE;
			if(Int32.TryParse(__preceedingmoveontree, out intPRECEEDINGMOVEONTREE)){
				_preceedingmoveontree = intPRECEEDINGMOVEONTREE;
			}
			else{
				Debug.LogError("Failed To Convert preceedingmoveontree string: " + __preceedingmoveontree + " to int");
			}

			
			int intLEVELTOUNLOCK;
			if(Int32.TryParse(__leveltounlock, out intLEVELTOUNLOCK)){
				_leveltounlock = intLEVELTOUNLOCK;
			}
			else{
				Debug.LogError("Failed To Convert leveltounlock string: " + __leveltounlock + " to int");
			}

			
			_move = __move;

			int intREQUIRESEVOLUTIONLEVEL;
			if(Int32.TryParse(__requiresevolutionlevel, out intREQUIRESEVOLUTIONLEVEL)){
				_requiresevolutionlevel = intREQUIRESEVOLUTIONLEVEL;
			}
			else{
				Debug.LogError("Failed To Convert requiresevolutionlevel string: " + __requiresevolutionlevel + " to int");
			}

			
			int intXPOSITION;
			if(Int32.TryParse(__xposition, out intXPOSITION)){
				_xposition = intXPOSITION;
			}
			else{
				Debug.LogError("Failed To Convert xposition string: " + __xposition + " to int");
			}

			
			int intYPOSITION;
			if(Int32.TryParse(__yposition, out intYPOSITION)){
				_yposition = intYPOSITION;
			}
			else{
				Debug.LogError("Failed To Convert yposition string: " + __yposition + " to int");
			}

			
			_branch = __branch;
		}

		#region DATA_RETRIEVAL

		/// <summary>
		/// Fixed at 9, matching the index cases 0 to 8 in GetStringDataByIndex.
		/// </summary>
		public int Length
		{
			get { return 9; }
		}

		public String this[int i]
		{
			get { return GetStringDataByIndex(i); }
		}

		public String GetStringDataByIndex(int index)
		{
			string data = string.Empty;
			// The positions follow the field declaration order. For example, index 6 returns the x
			// position. Any index outside 0 to 8 matches no case, so the method returns an empty
			// string instead of throwing.
			switch (index)
			{
				case 0:
				data = _id.ToString();
				break;
				case 1:
				data = _movetree.ToString();
				break;
				case 2:
				data = _preceedingmoveontree.ToString();
				break;
				case 3:
				data = _leveltounlock.ToString();
				break;
				case 4:
				data = _move.ToString();
				break;
				case 5:
				data = _requiresevolutionlevel.ToString();
				break;
				case 6:
				data = _xposition.ToString();
				break;
				case 7:
				data = _yposition.ToString();
				break;
				case 8:
				data = _branch.ToString();
				break;
			}
			return data;
		}

		public String GetStringData(String colID){
			string data = string.Empty;
			// Lower-casing the name makes the lookup case-insensitive, so "XPosition" matches
			// "xposition". A name with no matching case returns an empty string.
			colID = colID.ToLower ();
			switch(colID){
				case "id":
				data = _id.ToString();
				break;
				case "movetree":
				data = _movetree.ToString();
				break;
				case "preceedingmoveontree":
				data = _preceedingmoveontree.ToString();
				break;
				case "leveltounlock":
				data = _leveltounlock.ToString();
				break;
				case "move":
				data = _move.ToString();
				break;
				case "requiresevolutionlevel":
				data = _requiresevolutionlevel.ToString();
				break;
				case "xposition":
				data = _xposition.ToString();
				break;
				case "yposition":
				data = _yposition.ToString();
				break;
				case "branch":
				data = _branch.ToString();
				break;
			}
			return data;
		}
		#endregion

		/// <summary>
		/// The result has the form "{id : 3} {movetree : ...} ...". Each pair is followed by a
		/// space, including the last one.
		/// </summary>
		public override String ToString ()
		{
			string returnString = string.Empty;
			returnString += "{id : " + _id.ToString() + "} ";
			returnString += "{movetree : " + _movetree.ToString() + "} ";
			returnString += "{preceedingmoveontree : " + _preceedingmoveontree.ToString() + "} ";
			returnString += "{leveltounlock : " + _leveltounlock.ToString() + "} ";
			returnString += "{move : " + _move.ToString() + "} ";
			returnString += "{requiresevolutionlevel : " + _requiresevolutionlevel.ToString() + "} ";
			returnString += "{xposition : " + _xposition.ToString() + "} ";
			returnString += "{yposition : " + _yposition.ToString() + "} ";
			returnString += "{branch : " + _branch.ToString() + "} ";
			return returnString;
		}
	}
}
