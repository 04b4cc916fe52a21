/*
 * Holds a fixed table of thirteen rows, each giving one numbered title in six language columns,
 * and serves it through a single lazily created instance. The Books constructor adds every
 * BooksRow in enum order, so a rowIds value cast to int is that row's list index. Name lookups go
 * through Enum.Parse first. Failed lookups are logged with Debug.LogError and return null instead
 * of throwing.
 */
using UnityEngine;
using System.Collections.Generic;

namespace Google2u {
  using Google2u;
  using System;
  [Serializable]
  public class BooksRow: IGoogle2uRow {
    public string _ENG;
    public string _ESP;
    public string _pt_BR;
    public string _CN_Simplificado;
    public string _CN_Tradicional;
    public string _RUS;
    private static Dictionary<string, int> s_ColumnNames;
    /// <summary>
    /// Every language argument must be non-null because each one is trimmed on entry, so " I:
    /// Origin " is stored as "I: Origin".
    /// </summary>
    public BooksRow(string __conf, string __ENG, string __ESP, string __pt_BR, string __CN_Simplificado, string __CN_Tradicional, string __RUS) {
      this._ENG = __ENG.Trim();
      this._ESP = __ESP.Trim();
      this._pt_BR = __pt_BR.Trim();
      this._CN_Simplificado = __CN_Simplificado.Trim();
      this._CN_Tradicional = __CN_Tradicional.Trim();
      this._RUS = __RUS.Trim();
    }
    /// <summary>
    /// Fixed at six to match the language fields. The column positions 0 to 5 used by the indexer
    /// follow the constructor's parameter order.
    /// </summary>
    public int Length {
      get { return 6; }
    }
    public string this[int i] {
      get { return GetStringDataByIndex(i); }
    }
    /// <summary>
    /// Any index outside 0 to 5, including a negative one, falls through the switch and returns an
    /// empty string rather than throwing.
    /// </summary>
    public string GetStringDataByIndex(int index) {
      string ret = string.Empty;
      switch (index) {
      case 0: ret = _ENG.ToString(); break;
      case 1: ret = _ESP.ToString(); break;
      case 2: ret = _pt_BR.ToString(); break;
      case 3: ret = _CN_Simplificado.ToString(); break;
      case 4: ret = _CN_Tradicional.ToString(); break;
      case 5: ret = _RUS.ToString(); break;
      }
      return ret;
    }
    /// <summary>
    /// Matching is exact and case-sensitive. For the second row, "ESP" returns "II: Crecimiento",
    /// while "esp" or an unknown name returns an empty string.
    /// </summary>
    public string GetStringData(string colID) {
      string ret = string.Empty;
      switch (colID) {
      case "ENG": ret = _ENG.ToString(); break;
      case "ESP": ret = _ESP.ToString(); break;
      case "pt_BR": ret = _pt_BR.ToString(); break;
      case "CN_Simplificado": ret = _CN_Simplificado.ToString(); break;
      case "CN_Tradicional": ret = _CN_Tradicional.ToString(); break;
      case "RUS": ret = _RUS.ToString(); break;
      }
      return ret;
    }
    /// <summary>
    /// Each column is written as "{name : value} " in column order, so the result ends with a
    /// trailing space.
    /// </summary>
    public override string ToString() {
      var ret = string.Empty;
      ret += "{ENG : " + _ENG.ToString() + "} ";
      ret += "{ESP : " + _ESP.ToString() + "} ";
      ret += "{pt_BR : " + _pt_BR.ToString() + "} ";
      ret += "{CN_Simplificado : " + _CN_Simplificado.ToString() + "} ";
      ret += "{CN_Tradicional : " + _CN_Tradicional.ToString() + "} ";
      ret += "{RUS : " + _RUS.ToString() + "} ";
      return ret;
    }
  }
  public sealed class Books: IGoogle2uDB {
    /// <summary>
    /// Member order must stay in step with the Rows.Add calls and rowNames, because each member's
    /// numeric value (book_1 = 0 through book_13 = 12) is used directly as a list index.
    /// </summary>
    public enum rowIds {
      book_1,
      book_2,
      book_3,
      book_4,
      book_5,
      book_6,
      book_7,
      book_8,
      book_9,
      book_10,
      book_11,
      book_12,
      book_13,
    }
    public string[] rowNames = new string[]{"book_1","book_2","book_3","book_4","book_5","book_6","book_7","book_8","book_9","book_10","book_11","book_12","book_13",};
    public List<BooksRow> Rows = new List<BooksRow>();
    /// <summary>
    /// Adding, removing or reordering a line here changes which enum member maps to which row.
    /// </summary>
    private Books() {
      Rows.Add(new BooksRow("book_1", "I: Origin", "I: Origen", "I: Origem", "I：起源", "I：起源", "I: Первоматерия"));
      Rows.Add(new BooksRow("book_2", "II: Growth", "II: Crecimiento", "II: Crescimento", "II：演化", "II：演化", "II: Развитие"));
      Rows.Add(new BooksRow("book_3", "III: Discovery", "III: Descubrimiento", "III: Descoberta", "III：探索", "III：探索", "III: Открытие"));
      Rows.Add(new BooksRow("book_4", "IV: Surviving", "IV: Sobrevivir", "IV: Sobreviver", "IV：生存", "IV：生存", "IV: Выживание"));
      Rows.Add(new BooksRow("book_5", "V: Establishment", "V: Establecimiento", "V: Estabelecimento", "V：建立", "V：建立", "V: Создание"));
      Rows.Add(new BooksRow("book_6", "VI: Self-Awareness", "VI: Autoconocimiento", "VI: Autoconhecimento", "VI：意识", "VI：意識", "VI: Самосознание"));
      Rows.Add(new BooksRow("book_7", "VII: Denial", "VII: Negación", "VII: Negação", "VII：否定", "VII：否定", "VII: Отрицание"));
      Rows.Add(new BooksRow("book_8", "VIII: Anger", "VIII: Ira", "VIII: Ira", "VIII：愤怒", "VIII：憤怒", "VIII: Злость"));
      Rows.Add(new BooksRow("book_9", "IX: Bargaining", "IX: Negociación", "IX: Negociação", "IX：谈判", "IX：談判", "IX: Торги"));
      Rows.Add(new BooksRow("book_10", "X: Depression", "X: Depresión", "X: Depressão", "X：抑郁", "X：抑鬱", "X: Депрессия"));
      Rows.Add(new BooksRow("book_11", "XI: Acceptance", "XI: Aceptación", "XI: Aceitação", "XI：接纳", "XI：接納", "XI: Принятие"));
      Rows.Add(new BooksRow("book_12", "XII: Death", "XII: Muerte", "XII: Morte", "XII：死亡", "XII：死亡", "XII: Смерть"));
      Rows.Add(new BooksRow("book_13", "XIII: Rebirth", "XIII: Renacimiento", "XIII: Renascimento", "XIII：重生", "XIII：重生", "XIII: Перерождение"));
    }
    public static Books Instance { get { return NestedBooks.instance; } }
    /// <summary>
    /// The static constructor makes the runtime create the instance only when Instance is first
    /// read, and type initialization runs once.
    /// </summary>
    private class NestedBooks {
      static NestedBooks() {}
      internal static readonly Books instance = new Books();
    }
    /// <summary>
    /// For example, "book_3" parses to 2 and returns the "III: Discovery" row. An unknown name,
    /// null, or a numeric string past the list end raises an ArgumentException-derived exception,
    /// which is logged and leaves null.
    /// </summary>
    public IGoogle2uRow GetGenRow(string in_RowString) {
      IGoogle2uRow row = null;
      try {
        row = Rows[(int)System.Enum.Parse(typeof(rowIds), in_RowString)];
      }
      catch(ArgumentException) {
        Debug.LogError(in_RowString + " is not a member of the rowIds enumeration.");
      }
      return row;
    }
    public IGoogle2uRow GetGenRow(rowIds in_RowID) {
      IGoogle2uRow row = null;
      try {
        row = Rows[(int)in_RowID];
      }
      catch(KeyNotFoundException e) {
        Debug.LogError(in_RowID + " not found: " + e.Message);
      }
      return row;
    }
    /// <summary>
    /// This is the enum lookup typed as BooksRow, so callers can read the language fields directly.
    /// </summary>
    public BooksRow GetRow(rowIds in_RowID) {
      BooksRow row = null;
      try {
        row = Rows[(int)in_RowID];
      }
      catch(KeyNotFoundException e) {
        Debug.LogError(in_RowID + " not found: " + e.Message);
      }
      return row;
    }
    public BooksRow GetRow(string in_RowString) {
      BooksRow row = null;
      try {
        row = Rows[(int)System.Enum.Parse(typeof(rowIds), in_RowString)];
      }
      catch(ArgumentException) {
        Debug.LogError(in_RowString + " is not a member of the rowIds enumeration.");
      }
      return row;
    }
  }
}
