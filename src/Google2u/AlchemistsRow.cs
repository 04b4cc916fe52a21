/*
 * One row with a single text column, read by position 0 or by the column name "Names"; any other
 * position or name gives an empty string.
 */
using System;
using UnityEngine;

namespace Google2u 
{
	[System.Serializable]
	public class AlchemistsRow : IGoogle2uRow
	{
		public string _Names;

		public AlchemistsRow( string __conf, string __Names )
		{
			// The first argument is not stored; the name is kept with surrounding whitespace
			// removed.
			_Names = __Names.Trim();
		}

		/// <summary>
		/// Column count, matching the single case in GetStringDataByIndex.
		/// </summary>
		public int Length 
		{
			get { return 1; }
		}

		public string this[int i]
		{
			get { return GetStringDataByIndex(i); }
		}

		public string GetStringDataByIndex(int index)
		{
			string val = string.Empty;

			switch(index)
			{
			case 0:
				val=_Names.ToString();
				break;
			};

			return val;
		}

		public string GetStringData(string colID)
		{
			string val = string.Empty;

			switch(colID)
			{
			case "Names":
				val=_Names.ToString();
				break;
			};

			return val;
		}

		public override string ToString()
		{
			string val = string.Empty;

			// A row named Felix prints "{Names : Felix} ".
			val += "{Names : "+_Names.ToString()+"} ";

			return val;
		}
	};
};
