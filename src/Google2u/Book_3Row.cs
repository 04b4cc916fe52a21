/*
 * Holds one parsed sheet row, built by the constructor from raw cell strings: two integers, a list
 * of integer recipe ids and seven trimmed strings. Numeric cells are parsed with the invariant
 * culture. A failed parse logs a Unity error, and the field stays 0; a failed recipe entry is
 * stored as 0. The row is read back as strings by column position through the indexer and
 * GetStringDataByIndex, or by column name through GetStringData. Both map the same ten columns in
 * the same order, and Length reports that count.
 */
using System.Collections.Generic;
using System.Linq;
using System;
using Google2u;

namespace Google2u
{
	[System.Serializable]
	public class Book_3Row : IGoogle2uRow
	{
		#region Private Dictionary
		static private Dictionary<string, int> dl;
		#endregion
		#region Public Variables
		public System.Int32 _Level;
		public System.Int32 _ID;
		/// <summary>
		/// Initialised empty so the constructor can append each parsed recipe id in cell order.
		/// </summary>
		public List<System.Int32> _Recipe = new List<System.Int32>(); 
		public System.String _Name_Result;
		public System.String _EN;
		public System.String _ESP;
		public System.String _PT;
		public System.String _CN_Simplificado;
		public System.String _CN_Tradicional;
		public System.String _RUS;
		#endregion
		#region Constructors
		public Book_3Row(string __conf, string __Level, string __ID, string __Recipe, string __Name_Result, string __EN, string __ESP, string __PT, string __CN_Simplificado, string __CN_Tradicional, string __RUS)
		{
			int valueConvertedInt;
			// NumberStyles.Any also accepts surrounding whitespace, a sign and thousands
			// separators, so " 1,000 " parses to 1000.
			if (int.TryParse(__Level, System.Globalization.NumberStyles.Any, System.Globalization.CultureInfo.InvariantCulture, out valueConvertedInt))
			 { _Level = valueConvertedInt;
			} else {
				UnityEngine.Debug.LogError("Failed To Convert _Level string: " + __Level + " to int");
			}
			int valueConvertedInt2;
			if (int.TryParse(__ID, System.Globalization.NumberStyles.Any, System.Globalization.CultureInfo.InvariantCulture, out valueConvertedInt2))
			 { _ID = valueConvertedInt2;
			} else {
				UnityEngine.Debug.LogError("Failed To Convert _ID string: " + __ID + " to int");
			}
			// Empty entries are dropped before parsing, so "3,,5" yields [3, 5] and an empty cell
			// leaves the list empty.
			string[] stringArray = __Recipe.Split(",".ToCharArray(), StringSplitOptions.RemoveEmptyEntries);
			for (int i = 0; i < stringArray.Length; i++) {
				int valueConvertedInt3;
				if(int.TryParse(stringArray[i],System.Globalization.NumberStyles.Any,System.Globalization.CultureInfo.InvariantCulture,out valueConvertedInt3))
				{ 
					_Recipe.Add(valueConvertedInt3);
				} else {
					// A bad entry still takes a slot, so "4,x" gives [4, 0] and the list length
					// matches the non-empty entries.
					_Recipe.Add(0);
					UnityEngine.Debug.LogError("Failed To Convert _Recipe string: " + stringArray[i] + " to int");
				}
			}
			// Each text argument must be non-null, because Trim is called on it directly.
			_Name_Result = __Name_Result.Trim();
			_EN = __EN.Trim();
			_ESP = __ESP.Trim();
			_PT = __PT.Trim();
			_CN_Simplificado = __CN_Simplificado.Trim();
			_CN_Tradicional = __CN_Tradicional.Trim();
			_RUS = __RUS.Trim();
		}
		#endregion
		#region Methods
		/// <summary>
		/// Fixed at 10, matching the indexes 0 to 9 that GetStringDataByIndex answers.
		/// </summary>
		public int Length { get { return 10; } }
		#region Method -> public string this[int Index]
		public string this[int i]
		{
			get
			{
				return GetStringDataByIndex(i);
			}
		}
		#endregion
		public string GetStringDataByIndex(int index)
		{
			// Any index outside 0–9 falls through the switch and returns this empty string rather
			// than throwing.
			string retVal = string.Empty;
			switch(index)
			{
				case 0: retVal = _Level.ToString(); break;
				case 1: retVal = _ID.ToString(); break;
				// The recipe ids joined by commas, as the sheet's cell holds them, e.g. "0,1".
				case 2: retVal = string.Join(",", _Recipe); break;
				case 3: retVal = _Name_Result.ToString(); break;
				case 4: retVal = _EN.ToString(); break;
				case 5: retVal = _ESP.ToString(); break;
				case 6: retVal = _PT.ToString(); break;
				case 7: retVal = _CN_Simplificado.ToString(); break;
				case 8: retVal = _CN_Tradicional.ToString(); break;
				case 9: retVal = _RUS.ToString(); break;
			}
			return retVal;
		}
		public string GetStringData(string colID)
		{
			// Names match exactly and case-sensitively, without the field's leading underscore; an
			// unknown name yields the empty string.
			string retVal = string.Empty;
			switch(colID)
			{
				case "Level": retVal = _Level.ToString(); break;
				case "ID": retVal = _ID.ToString(); break;
				case "Recipe": retVal = string.Join(",", _Recipe); break;
				case "Name_Result": retVal = _Name_Result.ToString(); break;
				case "EN": retVal = _EN.ToString(); break;
				case "ESP": retVal = _ESP.ToString(); break;
				case "PT": retVal = _PT.ToString(); break;
				case "CN_Simplificado": retVal = _CN_Simplificado.ToString(); break;
				case "CN_Tradicional": retVal = _CN_Tradicional.ToString(); break;
				case "RUS": retVal = _RUS.ToString(); break;
			}
			return retVal;
		}
		/// <summary>
		/// Each column becomes "{Name : value} " with a trailing space, for example "{Level : 2}
		/// {ID : 7} {Recipe : 1,3} ".
		/// </summary>
		public override string ToString()
		{
			string retVal = string.Empty;
			retVal += "{Level : " + _Level.ToString() + "} ";
			retVal += "{ID : " + _ID.ToString() + "} ";
			retVal += "{Recipe : " + string.Join(",", _Recipe) + "} ";
			retVal += "{Name_Result : " + _Name_Result.ToString() + "} ";
			retVal += "{EN : " + _EN.ToString() + "} ";
			retVal += "{ESP : " + _ESP.ToString() + "} ";
			retVal += "{PT : " + _PT.ToString() + "} ";
			retVal += "{CN_Simplificado : " + _CN_Simplificado.ToString() + "} ";
			retVal += "{CN_Tradicional : " + _CN_Tradicional.ToString() + "} ";
			retVal += "{RUS : " + _RUS.ToString() + "} ";
			return retVal;
		}
		#endregion
	}
}
