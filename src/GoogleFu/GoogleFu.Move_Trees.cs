/*
 * Holds one move-tree row, made of a numeric id, a name and a display name, built from three
 * column strings. The indexer, GetStringDataByIndex and GetStringData all return any column as a
 * string, so callers can read every row the same way without knowing its field types. Position
 * lookups follow the constructor's argument order.
 */
using System;
using System.Collections.Generic;
using UnityEngine;

namespace GoogleFu {
   [Serializable]
   public class MoveTreesRow : IGoogleFuRow {

      public int _id;
      public string _name;
      public string _displayname;

      public int Length { get { return 3; } }
      private static Dictionary<string, int> __headToIndexTable;

      /// <summary>
      /// The id must parse as a whole int. If it does not, null and empty included, the value is
      /// logged and _id keeps its default 0, so a bad cell never stops the row being built.
      /// </summary>
      public MoveTreesRow(
            string __id
            , string __name
            , string __displayname){

      int o_id;
      if(int.TryParse (__id, out o_id)){
         _id = o_id;
      }else{
         Debug.LogError("Failed To Convert id string: " + __id + " to int");
      }

      _name = __name;
      _displayname = __displayname;
      }

      public string this[int i] { get { return GetStringDataByIndex(i); } }

      /// <summary>
      /// Valid positions are 0 to 2, matching Length. Any other index falls to default and returns
      /// an empty string.
      /// </summary>
      public string GetStringDataByIndex(int index){
         string colValue = string.Empty;
         switch(index){
         case 0:
            colValue = _id.ToString();
            break;
         case 1:
            colValue = _name.ToString();
            break;
         case 2:
            colValue = _displayname.ToString();
            break;
         default:
            break;
         }
         return colValue;
      }
      /// <summary>
      /// Matching is on the lower-cased name, so "ID" and "id" both reach the id. An unknown name
      /// returns an empty string, and colID must not be null.
      /// </summary>
      public string GetStringData(string colID){
         string colValue = string.Empty;
         switch(colID.ToLower()){
         case "id":
            colValue = _id.ToString();
            break;
         case "name":
            colValue = _name.ToString();
            break;
         case "displayname":
            colValue = _displayname.ToString();
            break;
         default:
            break;
         }
         return colValue;
      }
      /// <summary>
      /// Each column becomes "{name : value} " with a trailing space, so a row with id 5 starts
      /// "{id : 5} ".
      /// </summary>
      public override string ToString()
      {
         string info = string.Empty;
         info = info + "{id : " + _id.ToString () + "} ";
         info = info + "{name : " + _name.ToString () + "} ";
         info = info + "{displayname : " + _displayname.ToString () + "} ";
         return info;
      }
   }
}
