/*
 * Holds one row of a spreadsheet table, built from the row's cells as strings. The constructor
 * parses the level and id as integers and the comma-separated recipe into a list of integers, and
 * keeps the trimmed text of the remaining columns. The IGoogle2uRow members then read any column
 * back as a string, by position or by column name. ToString gives a one-line dump of every column.
 */
using System;
using System.Collections.Generic;
using System.Globalization;
using UnityEngine;


namespace Google2u
{
	[Serializable]
	public class Book_2Row : IGoogle2uRow
	{
		/// <summary>
		/// The trailing number on each field is its column index, the same index
		/// GetStringDataByIndex uses and Length counts up to.
		/// </summary>
		public int _Level;//0
		public int _ID;//1
		public List<int> _Recipe = new List<int>();//2
		public string _Name_Result;//3
		public string _EN;//4
		public string _ESP;//5
		public string _PT;//6
		public string _CN_Simplificado;//7
		public string _CN_Tradicional;//8
		public string _RUS;//9

		public Book_2Row (
			string __conf,
			string __Level,
			string __ID,
			string __Recipe,
			string __Name_Result,
			string __EN,
			string __ESP,
			string __PT,
			string __CN_Simplificado,
			string __CN_Tradicional,
			string __RUS)
		{
			// tryParseVal is shared by every parse below. When Level or ID fails to parse, that
			// field keeps its default 0 and only an error is logged. NumberStyles.Any lets padded
			// input such as " 12 " still parse.
			int tryParseVal;
			if (int.TryParse (__Level, NumberStyles.Any, CultureInfo.InvariantCulture, out tryParseVal)) {
				this._Level = tryParseVal;
			} else {
				Debug.LogError ("Failed To Convert _Level string: " + __Level + " to int");
			}

			if (int.TryParse (__ID, NumberStyles.Any, CultureInfo.InvariantCulture, out tryParseVal)) {
				this._ID = tryParseVal;
			} else {
				Debug.LogError ("Failed To Convert _ID string: " + __ID + " to int");
			}

			// Empty pieces are dropped before parsing, while pieces that fail to parse are kept as
			// 0. For example, "4,,x,7" yields [4, 0, 7] and logs one error for "x".
			string[] Recipe_SplitArray = __Recipe.Split (",".ToCharArray (), StringSplitOptions.RemoveEmptyEntries);
			for (int i = 0; i < Recipe_SplitArray.Length; i++) {
				if (int.TryParse (Recipe_SplitArray [i], NumberStyles.Any, CultureInfo.InvariantCulture, out tryParseVal)) {
					this._Recipe.Add (tryParseVal);
				} else {
					this._Recipe.Add (0);
					Debug.LogError ("Failed To Convert _Recipe string: " + Recipe_SplitArray [i] + " to int");
				}
			}

			// Every text argument must be non-null, because Trim is called on it. Whitespace
			// around the cell's text is removed before storing.
			this._Name_Result = __Name_Result.Trim ();

			this._EN = __EN.Trim ();

			this._ESP = __ESP.Trim ();

			this._PT = __PT.Trim ();

			this._CN_Simplificado = __CN_Simplificado.Trim ();

			this._CN_Tradicional = __CN_Tradicional.Trim ();

			this._RUS = __RUS.Trim ();

		}



		#region IGoogle2uRow implementation
		/// <summary>
		/// Fixed at 10, the number of columns served by index, 0 through 9.
		/// </summary>
		public int Length { 
			get {
				return 10;
			}
		}

		/// <summary>
		/// Read-only view over GetStringDataByIndex, so it shares that method's result for an index
		/// out of range.
		/// </summary>
		public string this [int i] {
			get {
				return GetStringDataByIndex (i);
			}

		}

		/// <summary>
		/// Numbers are formatted with the current culture's ToString. Any index outside 0 to 9
		/// matches no case and returns an empty string rather than throwing.
		/// </summary>
		public string GetStringDataByIndex (int index)
		{
			string ReturnString = string.Empty;

			switch (index) {
			case 0:
				ReturnString = this._Level.ToString ();
				break;
			case 1:
				ReturnString = this._ID.ToString ();
				break;
			case 2:
				// The ingredient ids joined by commas, as the sheet's cell holds them, e.g. "0,1".
				ReturnString = string.Join (",", this._Recipe); 
				break;
			case 3:
				ReturnString = this._Name_Result.ToString (); 
				break;
			case 4:
				ReturnString = this._EN.ToString (); 
				break;
			case 5:
				ReturnString = this._ESP.ToString (); 
				break;
			case 6:
				ReturnString = this._PT.ToString (); 
				break;
			case 7:
				ReturnString = this._CN_Simplificado.ToString (); 
				break;
			case 8:
				ReturnString = this._CN_Tradicional.ToString (); 
				break;
			case 9:
				ReturnString = this._RUS.ToString (); 
				break;

			}

			return ReturnString;
		}

		/// <summary>
		/// Names are matched exactly and case-sensitively, without the leading underscore of the
		/// fields. For example, "Level" works but "level" or "_Level" returns an empty string, as
		/// does any unknown name.
		/// </summary>
		public string GetStringData (string colID )
		{
			string ReturnString = string.Empty;

			switch (colID) {
			case "Level":
				ReturnString = this._Level.ToString ();
				break;
			case "ID":
				ReturnString = this._ID.ToString ();
				break;
			case "Recipe":
				ReturnString = string.Join (",", this._Recipe); 
				break;
			case "Name_Result":
				ReturnString = this._Name_Result.ToString (); 
				break;
			case "EN":
				ReturnString = this._EN.ToString (); 
				break;
			case "ESP":
				ReturnString = this._ESP.ToString (); 
				break;
			case "PT":
				ReturnString = this._PT.ToString (); 
				break;
			case "CN_Simplificado":
				ReturnString = this._CN_Simplificado.ToString (); 
				break;
			case "CN_Tradicional":
				ReturnString = this._CN_Tradicional.ToString (); 
				break;
			case "RUS":
				ReturnString = this._RUS.ToString (); 
				break;

			}

			return ReturnString;
		}

		#endregion

		/// <summary>
		/// Builds "{Column : value} " pairs in column order, such as "{Level : 1} {ID : 7} ...".
		/// The result ends with a trailing space.
		/// </summary>
		public override string ToString ()
		{
			string ReturnString = string.Empty;

			ReturnString += "{Level : " + this._Level.ToString () + "} ";
			ReturnString += "{ID : " + this._ID.ToString () + "} ";
			ReturnString += "{Recipe : " + string.Join (",", this._Recipe) + "} ";
			ReturnString += "{Name_Result : " + this._Name_Result.ToString () + "} ";
			ReturnString += "{EN : " + this._EN.ToString () + "} ";
			ReturnString += "{ESP : " + this._ESP.ToString () + "} ";
			ReturnString += "{PT : " + this._PT.ToString () + "} ";
			ReturnString += "{CN_Simplificado : " + this._CN_Simplificado.ToString () + "} ";
			ReturnString += "{CN_Tradicional : " + this._CN_Tradicional.ToString () + "} ";
			ReturnString += "{RUS : " + this._RUS.ToString () + "} ";

			return ReturnString;
		}
	}

}
