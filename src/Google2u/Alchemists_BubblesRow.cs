/*
 * One row of six text columns, each trimmed on construction and readable by position, by exact
 * column name, or all at once through ToString. Position and name reach the same field: 0 is ENG,
 * 1 ESP, 2 pt_BR, 3 CN_Simplificado, 4 CN_Tradicional and 5 RUS.
 */
using System;
using UnityEngine;

namespace Google2u 
{
	[System.Serializable]
	public class Alchemists_BubblesRow : IGoogle2uRow
	{
		public string _ENG;
		public string _ESP;
		public string _pt_BR;
		public string _CN_Simplificado;
		public string _CN_Tradicional;
		public string _RUS;

		/// <summary>
		/// The first argument is not kept; each of the other six is trimmed, so none of them may be
		/// null.
		/// </summary>
		public Alchemists_BubblesRow( string __conf, string __ENG, string __ESP, string __pt_BR, string __CN_Simplificado, string __CN_Tradicional, string __RUS )
		{
			_ENG = __ENG.Trim();
			_ESP = __ESP.Trim();
			_pt_BR = __pt_BR.Trim();
			_CN_Simplificado = __CN_Simplificado.Trim();
			_CN_Tradicional = __CN_Tradicional.Trim();
			_RUS = __RUS.Trim();
		}

		/// <summary>
		/// Must stay equal to the number of cases in GetStringDataByIndex so that a loop from 0 to
		/// Length - 1 reaches every column.
		/// </summary>
		public int Length 
		{
			get { return 6; }
		}

		public string this[int i]
		{
			get { return GetStringDataByIndex(i); }
		}

		/// <summary>
		/// Positions outside 0 to 5, negatives included, fall through the switch and give an empty
		/// string rather than an error.
		/// </summary>
		public string GetStringDataByIndex(int index)
		{
			string val = string.Empty;

			switch(index)
			{
			case 0:
				val=_ENG.ToString();
				break;
			case 1:
				val=_ESP.ToString();
				break;
			case 2:
				val=_pt_BR.ToString();
				break;
			case 3:
				val=_CN_Simplificado.ToString();
				break;
			case 4:
				val=_CN_Tradicional.ToString();
				break;
			case 5:
				val=_RUS.ToString();
				break;
			};

			return val;
		}

		/// <summary>
		/// Names match case-sensitively and without the leading underscore, so "eng" or "_ENG"
		/// gives an empty string.
		/// </summary>
		public string GetStringData(string colID)
		{
			string val = string.Empty;

			switch(colID)
			{
			case "ENG":
				val=_ENG.ToString();
				break;
			case "ESP":
				val=_ESP.ToString();
				break;
			case "pt_BR":
				val=_pt_BR.ToString();
				break;
			case "CN_Simplificado":
				val=_CN_Simplificado.ToString();
				break;
			case "CN_Tradicional":
				val=_CN_Tradicional.ToString();
				break;
			case "RUS":
				val=_RUS.ToString();
				break;
			};

			return val;
		}

		public override string ToString()
		{
			string val = string.Empty;

			// Each column adds "{name : value} " with a trailing space, so the whole result ends
			// in a space.
			val += "{ENG : "+_ENG.ToString()+"} ";
			val += "{ESP : "+_ESP.ToString()+"} ";
			val += "{pt_BR : "+_pt_BR.ToString()+"} ";
			val += "{CN_Simplificado : "+_CN_Simplificado.ToString()+"} ";
			val += "{CN_Tradicional : "+_CN_Tradicional.ToString()+"} ";
			val += "{RUS : "+_RUS.ToString()+"} ";

			return val;
		}
	};
};
