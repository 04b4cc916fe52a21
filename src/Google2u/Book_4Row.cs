/*
 * Holds one parsed row of a data table. The constructor takes eleven raw strings. It converts
 * Level and ID to ints, splits Recipe on commas into an int list, and trims the text columns; the
 * __conf argument is never read. Values are read back in three ways that share one column order:
 * by position through the indexer and GetStringDataByIndex, by column name through GetStringData,
 * and all together through ToString.
 */
using System.Collections.Generic;
using UnityEngine;
using System;

namespace Google2u
{
    [Serializable]
    public class Book_4Row : IGoogle2uRow
    {
        public Book_4Row(string __conf
        					, string __Level
        					, string __ID
        					, string __Recipe
        					, string __Name_Result
        					, string __EN
        					, string __ESP
        					, string __pt_BR
        					, string __CN_Simplificado
        					, string __CN_Tradicional
        					, string __RUS
                            )
        {
        	// One temporary holds the result of every int parse. When a parse fails, the matching
        	// field is not assigned and keeps its default of 0.
        	int _dateCnv = 0;
        	// Parsing uses the invariant culture, so the result does not depend on the machine's
        	// locale. A failure only logs an error; the constructor carries on.
        	if(int.TryParse(__Level, System.Globalization.NumberStyles.Any
        				, System.Globalization.CultureInfo.InvariantCulture
        				, out _dateCnv))
        	{
        		_Level = _dateCnv;
        	}else{
        		Debug.LogError("Failed To Convert _Level string: "+__Level+" to int");
        	}
		
        	if(int.TryParse(__ID, System.Globalization.NumberStyles.Any
        				, System.Globalization.CultureInfo.InvariantCulture
        				, out _dateCnv))
        	{
        		_ID = _dateCnv;
        	}else{
        		Debug.LogError("Failed To Convert _ID string: "+__ID+" to int");
        	}
		
        	// Recipe is a comma-separated list. For example, "3,,7, 9" drops the empty piece and
        	// parses " 9" despite its space, giving [3,7,9]. An empty string gives an empty list.
        	// The list comes from its field initializer, which runs before this body.
        	string[] _RecipeSplitString = __Recipe.Split(",".ToCharArray(),StringSplitOptions.RemoveEmptyEntries);
        	for(int _id = 0; _id < _RecipeSplitString.Length; ++_id)
        	{
        		if(int.TryParse(_RecipeSplitString[_id], System.Globalization.NumberStyles.Any
        				, System.Globalization.CultureInfo.InvariantCulture
        				, out _dateCnv))
        		{
					_Recipe.Add(_dateCnv);
        		}else{
					// A piece that fails to parse, such as "x", still adds an entry of 0, so the
					// count and positions match the pieces of the source text.
					_Recipe.Add(0);
					Debug.LogError("Failed To Convert _Recipe string: "+_RecipeSplitString[_id]+" to int");
        		}
        	}
		
			// Every text argument must be non-null, because Trim is called on each one.
			_Name_Result = __Name_Result.Trim();
			_EN = __EN.Trim();
			_ESP = __ESP.Trim();
			_pt_BR = __pt_BR.Trim();
			_CN_Simplificado = __CN_Simplificado.Trim();
			_CN_Tradicional = __CN_Tradicional.Trim();
			_RUS = __RUS.Trim();

        }

		public int _Level;       
		public int _ID;       
		public List<int> _Recipe = new List<int>();       
		public string _Name_Result;       
		public string _EN;       
		public string _ESP;       
		public string _pt_BR;       
		public string _CN_Simplificado;       
		public string _CN_Tradicional;       
		public string _RUS;
        /// <summary>
        /// Ten matches the indices 0 to 9 handled by GetStringDataByIndex. The ignored constructor
        /// argument has no column.
        /// </summary>
        public int Length
        {
            get { return 10; }
        }

        public string this[int i]
        {
            get { return GetStringDataByIndex(i); }
        }

        public string GetStringDataByIndex(int index)
        {
            string vRet = string.Empty;
            // Any index outside 0 to 9 falls through every case and returns an empty string rather
            // than throwing.
            switch (index)
            {
                case 0:
                    vRet = _Level.ToString();
                    break;
                case 1:
                    vRet = _ID.ToString();
                    break;
                case 2:
                    // The list is rejoined with plain commas, so [3,7,9] reads back as "3,7,9",
                    // not as the original text. Failed pieces read back as 0.
                    vRet = string.Join(",", _Recipe);
                    break;
                case 3:
                    vRet = _Name_Result.ToString();
                    break;
                case 4:
                    vRet = _EN.ToString();
                    break;
                case 5:
                    vRet = _ESP.ToString();
                    break;
                case 6:
                    vRet = _pt_BR.ToString();
                    break;
                case 7:
                    vRet = _CN_Simplificado.ToString();
                    break;
                case 8:
                    vRet = _CN_Tradicional.ToString();
                    break;
                case 9:
                    vRet = _RUS.ToString();
                    break;
            }
            return vRet;
        }        
        public string GetStringData(string colID)
        {
            string vRet = string.Empty;
            // The switch compares names by exact, case-sensitive match, so "level" or an unknown
            // name returns an empty string.
            switch (colID)
            {
                case "Level":
                    vRet = _Level.ToString();
                    break;
                case "ID":
                    vRet = _ID.ToString();
                    break;
                case "Recipe":
                    vRet = string.Join(",", _Recipe);
                    break;
                case "Name_Result":
                    vRet = _Name_Result.ToString();
                    break;
                case "EN":
                    vRet = _EN.ToString();
                    break;
                case "ESP":
                    vRet = _ESP.ToString();
                    break;
                case "pt_BR":
                    vRet = _pt_BR.ToString();
                    break;
                case "CN_Simplificado":
                    vRet = _CN_Simplificado.ToString();
                    break;
                case "CN_Tradicional":
                    vRet = _CN_Tradicional.ToString();
                    break;
                case "RUS":
                    vRet = _RUS.ToString();
                    break;
            }
            return vRet;
        }

        public override string ToString()
        {
            string vRet = string.Empty;
            // Each column becomes a "{Name : value} " block, for example "{Level : 1} {ID : 5} ",
            // so the result ends with a trailing space.
            vRet += "{Level : " + _Level.ToString() + "} ";
            vRet += "{ID : " + _ID.ToString() + "} ";
            vRet += "{Recipe : " + string.Join(",", _Recipe) + "} ";
            vRet += "{Name_Result : " + _Name_Result.ToString() + "} ";
            vRet += "{EN : " + _EN.ToString() + "} ";
            vRet += "{ESP : " + _ESP.ToString() + "} ";
            vRet += "{pt_BR : " + _pt_BR.ToString() + "} ";
            vRet += "{CN_Simplificado : " + _CN_Simplificado.ToString() + "} ";
            vRet += "{CN_Tradicional : " + _CN_Tradicional.ToString() + "} ";
            vRet += "{RUS : " + _RUS.ToString() + "} ";
            return vRet;
        }
    }
}
