/*
 * Holds one row for a monster that a computer opponent uses in battle. The id and the level are
 * parsed to ints, and nine text columns hold the battle name, monster, override name, held item,
 * four override moves and tree tendency. The constructor takes all eleven columns as strings in
 * sheet order. The indexer, GetStringDataByIndex and GetStringData return any column as a string,
 * either by that same position or by its lower-cased name. ToString joins every column into one
 * line for logging.
 */
using System;
using System.Collections.Generic;
using UnityEngine;

namespace GoogleFu {
   [Serializable]
   public class NPCBattleMonstersRow : IGoogleFuRow {

      public int _id;
      public string _battlename;
      public string _monster;
      public string _overridename;
      public int _level;
      public string _item;
      public string _overridemove1;
      public string _overridemove2;
      public string _overridemove3;
      public string _overridemove4;
      public string _treetendency;

      /// <summary>
      /// Number of columns, so valid positions for the indexer run from 0 to 10.
      /// </summary>
      public int Length { get { return 11; } }
      private static Dictionary<string, int> __headToIndexTable;

      /// <summary>
      /// Arguments arrive in column order, and GetStringDataByIndex uses the same positions. Only
      /// id and level are converted; the other nine are stored exactly as given.
      /// </summary>
      public NPCBattleMonstersRow(
            string __id
            , string __battlename
            , string __monster
            , string __overridename
            , string __level
            , string __item
            , string __overridemove1
            , string __overridemove2
            , string __overridemove3
            , string __overridemove4
            , string __treetendency){

      // A non-numeric id is logged and leaves _id at its default 0.
      int o_id;
      if(int.TryParse (__id, out o_id)){
         _id = o_id;
      }else{
         Debug.LogError("Failed To Convert id string: " + __id + " to int");
      }

      _battlename = __battlename;
      _monster = __monster;
      _overridename = __overridename;

      // A level that is not a whole number, such as "12.5" or an empty cell, is logged and leaves
      // _level at 0, the field default, rather than stopping the row from being built.
      int o_level;
      if(int.TryParse (__level, out o_level)){
         _level = o_level;
      }else{
         Debug.LogError("Failed To Convert level string: " + __level + " to int");
      }

      _item = __item;
      _overridemove1 = __overridemove1;
      _overridemove2 = __overridemove2;
      _overridemove3 = __overridemove3;
      _overridemove4 = __overridemove4;
      _treetendency = __treetendency;
      }

      public string this[int i] { get { return GetStringDataByIndex(i); } }

      /// <summary>
      /// Example: index 4 returns the level, so a row built with "12" gives "12". Index 11 or -1
      /// falls to default and gives an empty string. The string columns must be non-null, since
      /// ToString is called on each one.
      /// </summary>
      public string GetStringDataByIndex(int index){
         string colValue = string.Empty;
         switch(index){
         case 0:
            colValue = _id.ToString();
            break;
         case 1:
            colValue = _battlename.ToString();
            break;
         case 2:
            colValue = _monster.ToString();
            break;
         case 3:
            colValue = _overridename.ToString();
            break;
         case 4:
            colValue = _level.ToString();
            break;
         case 5:
            colValue = _item.ToString();
            break;
         case 6:
            colValue = _overridemove1.ToString();
            break;
         case 7:
            colValue = _overridemove2.ToString();
            break;
         case 8:
            colValue = _overridemove3.ToString();
            break;
         case 9:
            colValue = _overridemove4.ToString();
            break;
         case 10:
            colValue = _treetendency.ToString();
            break;
         default:
            break;
         }
         return colValue;
      }
      /// <summary>
      /// colID is lower-cased before matching, so "Level" and "LEVEL" both find the level. Names
      /// are the field names without the underscore, and an unknown name returns an empty string.
      /// </summary>
      public string GetStringData(string colID){
         string colValue = string.Empty;
         switch(colID.ToLower()){
         case "id":
            colValue = _id.ToString();
            break;
         case "battlename":
            colValue = _battlename.ToString();
            break;
         case "monster":
            colValue = _monster.ToString();
            break;
         case "overridename":
            colValue = _overridename.ToString();
            break;
         case "level":
            colValue = _level.ToString();
            break;
         case "item":
            colValue = _item.ToString();
            break;
         case "overridemove1":
            colValue = _overridemove1.ToString();
            break;
         case "overridemove2":
            colValue = _overridemove2.ToString();
            break;
         case "overridemove3":
            colValue = _overridemove3.ToString();
            break;
         case "overridemove4":
            colValue = _overridemove4.ToString();
            break;
         case "treetendency":
            colValue = _treetendency.ToString();
            break;
         default:
            break;
         }
         return colValue;
      }
      /// <summary>
      /// Produces "{name : value} " pieces in column order, each with a trailing space, for example
      /// "{id : 3} {battlename : ...} ... {treetendency : ...} ".
      /// </summary>
      public override string ToString()
      {
         string info = string.Empty;
         info = info + "{id : " + _id.ToString () + "} ";
         info = info + "{battlename : " + _battlename.ToString () + "} ";
         info = info + "{monster : " + _monster.ToString () + "} ";
         info = info + "{overridename : " + _overridename.ToString () + "} ";
         info = info + "{level : " + _level.ToString () + "} ";
         info = info + "{item : " + _item.ToString () + "} ";
         info = info + "{overridemove1 : " + _overridemove1.ToString () + "} ";
         info = info + "{overridemove2 : " + _overridemove2.ToString () + "} ";
         info = info + "{overridemove3 : " + _overridemove3.ToString () + "} ";
         info = info + "{overridemove4 : " + _overridemove4.ToString () + "} ";
         info = info + "{treetendency : " + _treetendency.ToString () + "} ";
         return info;
      }
   }
}
