/*
 * Holds one row of a spreadsheet table as typed fields, built from the row's cell strings and read
 * back as strings by column index or by column name. The constructor parses Level and ID as
 * integers, splits Recipe on commas into a list of integers, and trims the seven text cells. Parse
 * failures are logged to the Unity console instead of being thrown. GetStringDataByIndex, the
 * indexer and GetStringData all turn the fields back into strings, and ToString prints every
 * column in order.
 */
using UnityEngine;
using System;
using System.Collections.Generic;
using System.Globalization;

namespace Google2u {
using Math = System.Math;
[Serializable]
public class Book_1Row : IGoogle2uRow {
    public int _Level;
    public int _ID;
    public List<int> _Recipe = new List<int>();
    public string _Name_Result;
    public string _EN;
    public string _ESP;
    public string _PT;
    public string _CN_Simplificado;
    public string _CN_Tradicional;
    public string _RUS;
    static Dictionary<string, int> dj;

    /// <summary>
    /// The cells arrive in column order. A null Recipe or text cell throws, because each is split
    /// or trimmed with no null check.
    /// </summary>
    public Book_1Row(string __conf,string __Level, string __ID, string __Recipe, string __Name_Result, string __EN, string __ESP, string __PT, string __CN_Simplificado, string __CN_Tradicional, string __RUS) { 
        int parsedVal; 
        // NumberStyles.Any with the invariant culture accepts surrounding spaces, a sign and
        // thousands separators, so " 1,200 " parses to 1200. When parsing fails, _Level keeps its
        // default of 0.
        if (Int32.TryParse(__Level, NumberStyles.Any, CultureInfo.InvariantCulture, out parsedVal)) {
            _Level = parsedVal;
        }
        else {
            Debug.LogError("Failed To Convert _Level string: " + __Level + " to int");
        }
        if (Int32.TryParse(__ID, NumberStyles.Any, CultureInfo.InvariantCulture, out parsedVal)) {
            _ID = parsedVal;
        }
        else {
            Debug.LogError("Failed To Convert _ID string: " + __ID + " to int");
        }
        // RemoveEmptyEntries drops blank pieces, so "3,,5," yields [3,5] and an empty cell leaves
        // the list empty.
        string[] _Recipe_splitValues = __Recipe.Split(",".ToCharArray(),StringSplitOptions.RemoveEmptyEntries);
        for (int i=0;i<_Recipe_splitValues.Length;i++) { 
            if (Int32.TryParse(_Recipe_splitValues[i], NumberStyles.Any, CultureInfo.InvariantCulture, out parsedVal)) {
                _Recipe.Add(parsedVal);
            }
            else {
                // An unparsable piece is stored as 0, so each non-empty piece still gets one
                // entry; for example, "4,x" gives [4,0].
                _Recipe.Add(0);
                Debug.LogError("Failed To Convert _Recipe string: " + _Recipe_splitValues[i] + " to int");
            }
        }
        _Name_Result = __Name_Result.Trim();
        _EN = __EN.Trim();
        _ESP = __ESP.Trim();
        _PT = __PT.Trim();
        _CN_Simplificado = __CN_Simplificado.Trim();
        _CN_Tradicional = __CN_Tradicional.Trim();
        _RUS = __RUS.Trim();
        
    }

    public int Length { 
        get {
            // This is the number of columns, matching indexes 0 to 9 in GetStringDataByIndex.
            return 10; 
        } 
    }

    public string this[int i] { 
        get {
            return GetStringDataByIndex(i);
        }
    }

    public string GetStringDataByIndex(int index) {
        string ret = string.Empty;
        // An index outside 0 to 9 matches no case and returns an empty string instead of throwing.
        switch (index) {
            case 0: ret = this._Level.ToString();break; 
            case 1: ret = this._ID.ToString();break; 
            // The recipe ids joined by commas, as the sheet's cell holds them, e.g. "0,1".
            case 2: ret = string.Join(",", this._Recipe);break; 
            case 3: ret = this._Name_Result.ToString();break; 
            case 4: ret = this._EN.ToString();break; 
            case 5: ret = this._ESP.ToString();break; 
            case 6: ret = this._PT.ToString();break; 
            case 7: ret = this._CN_Simplificado.ToString();break; 
            case 8: ret = this._CN_Tradicional.ToString();break; 
            case 9: ret = this._RUS.ToString();break; 
        } 
        return ret; 
    }

    public string GetStringData(string colID) {
        string ret = string.Empty;
        // Column names are matched exactly and case-sensitively, and an unknown name returns an
        // empty string.
        switch (colID) { 
            case "Level": ret = this._Level.ToString();break; 
            case "ID": ret = this._ID.ToString();break; 
            case "Recipe": ret = string.Join(",", this._Recipe);break; 
            case "Name_Result": ret = this._Name_Result.ToString();break; 
            case "EN": ret = this._EN.ToString();break; 
            case "ESP": ret = this._ESP.ToString();break; 
            case "PT": ret = this._PT.ToString();break; 
            case "CN_Simplificado": ret = this._CN_Simplificado.ToString();break; 
            case "CN_Tradicional": ret = this._CN_Tradicional.ToString();break; 
            case "RUS": ret = this._RUS.ToString();break; 
        } 
        return ret; 
    }

    /// <summary>
    /// Each column is written as "{Name : value} " with a trailing space, for example "{Level : 1}
    /// {ID : 7} ...".
    /// </summary>
    public override string ToString() {  
        string ret = string.Empty; 
        ret += "{Level : " + this._Level.ToString() +"} "; 
        ret += "{ID : " + this._ID.ToString() +"} "; 
        ret += "{Recipe : " + string.Join(",", this._Recipe) +"} "; 
        ret += "{Name_Result : " + this._Name_Result.ToString() +"} "; 
        ret += "{EN : " + this._EN.ToString() +"} "; 
        ret += "{ESP : " + this._ESP.ToString() +"} "; 
        ret += "{PT : " + this._PT.ToString() +"} "; 
        ret += "{CN_Simplificado : " + this._CN_Simplificado.ToString() +"} "; 
        ret += "{CN_Tradicional : " + this._CN_Tradicional.ToString() +"} "; 
        ret += "{RUS : " + this._RUS.ToString() +"} "; 
        return ret;
    }
}

}
