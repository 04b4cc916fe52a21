/*
 * Stores one row of six language strings, trimmed on construction, and returns them by column
 * position 0 to 5, by exact column name, or as a combined "{name : value} " debug string.
 */
using UnityEngine;
using System.Collections.Generic;

namespace Google2u {
  using Google2u;
  using System;
  [Serializable]
  public class GameRow: IGoogle2uRow {
    public string _ENG;
    public string _ESP;
    public string _PT;
    public string _CN_Simplificado;
    public string _CN_Tradicional;
    public string _RUS;
    private static Dictionary<string, int> s_ColumnNames;
    /// <summary>
    /// Each language argument must be non-null, since Trim is called on it before it is stored.
    /// </summary>
    public GameRow(string __conf, string __ENG, string __ESP, string __PT, string __CN_Simplificado, string __CN_Tradicional, string __RUS) {
      this._ENG = __ENG.Trim();
      this._ESP = __ESP.Trim();
      this._PT = __PT.Trim();
      this._CN_Simplificado = __CN_Simplificado.Trim();
      this._CN_Tradicional = __CN_Tradicional.Trim();
      this._RUS = __RUS.Trim();
    }
    public int Length {
      get { return 6; }
    }
    public string this[int i] {
      get { return GetStringDataByIndex(i); }
    }
    /// <summary>
    /// Index 2 reads the PT column. An index outside 0 to 5 returns an empty string.
    /// </summary>
    public string GetStringDataByIndex(int index) {
      string ret = string.Empty;
      switch (index) {
      case 0: ret = _ENG.ToString(); break;
      case 1: ret = _ESP.ToString(); break;
      case 2: ret = _PT.ToString(); break;
      case 3: ret = _CN_Simplificado.ToString(); break;
      case 4: ret = _CN_Tradicional.ToString(); break;
      case 5: ret = _RUS.ToString(); break;
      }
      return ret;
    }
    /// <summary>
    /// This column name is "PT", not "pt_BR", so a lookup written for BooksRow finds nothing here
    /// and returns an empty string. Matching is case-sensitive.
    /// </summary>
    public string GetStringData(string colID) {
      string ret = string.Empty;
      switch (colID) {
      case "ENG": ret = _ENG.ToString(); break;
      case "ESP": ret = _ESP.ToString(); break;
      case "PT": ret = _PT.ToString(); break;
      case "CN_Simplificado": ret = _CN_Simplificado.ToString(); break;
      case "CN_Tradicional": ret = _CN_Tradicional.ToString(); break;
      case "RUS": ret = _RUS.ToString(); break;
      }
      return ret;
    }
    /// <summary>
    /// Entries appear in column order, each followed by a space.
    /// </summary>
    public override string ToString() {
      var ret = string.Empty;
      ret += "{ENG : " + _ENG.ToString() + "} ";
      ret += "{ESP : " + _ESP.ToString() + "} ";
      ret += "{PT : " + _PT.ToString() + "} ";
      ret += "{CN_Simplificado : " + _CN_Simplificado.ToString() + "} ";
      ret += "{CN_Tradicional : " + _CN_Tradicional.ToString() + "} ";
      ret += "{RUS : " + _RUS.ToString() + "} ";
      return ret;
    }
  }
}
