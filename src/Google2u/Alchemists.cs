/*
 * Holds a fixed table of 21 named rows, built once into a lazily created single instance, and
 * looks rows up either by a rowIds value or by its name as a string. Both lookups turn the id into
 * a list position, so each row's rowIds number must equal its position in Rows. When a string
 * lookup fails, it logs through Debug.LogError and returns null instead of throwing.
 */
using System;
using System.Collections.Generic;
using UnityEngine;

namespace Google2u 
{
	public sealed class Alchemists : IGoogle2uDB
	{
		/// <summary>
		/// Holds the same 21 keys as rowIds and the constructor, in the same order.
		/// </summary>
		public string[] rowNames = new string[] {"alc_0","alc_1","alc_2","alc_3","alc_4","alc_5","alc_6","alc_7","alc_8","alc_9","alc_10","alc_11","alc_12","alc_13","alc_14","alc_15","alc_16","alc_17","alc_18","alc_19","alc_20"};
		public enum rowIds
		{
			alc_0=0,
			alc_1=1,
			alc_2=2,
			alc_3=3,
			alc_4=4,
			alc_5=5,
			alc_6=6,
			alc_7=7,
			alc_8=8,
			alc_9=9,
			alc_10=10,
			alc_11=11,
			alc_12=12,
			alc_13=13,
			alc_14=14,
			alc_15=15,
			alc_16=16,
			alc_17=17,
			alc_18=18,
			alc_19=19,
			alc_20=20,
		};
		/// <summary>
		/// Filled only by the constructor; position i holds the row whose rowIds value is i.
		/// </summary>
		public List<AlchemistsRow> Rows = new List<AlchemistsRow>();
	
		/// <summary>
		/// The explicit static constructor stops the runtime from building the instance early, so
		/// the table is made on the first read of Instance, and the static initializer runs only
		/// once even with several threads.
		/// </summary>
		class NestedAlchemists { static NestedAlchemists () { } internal static readonly Alchemists instance = new Alchemists(); }
		public static Alchemists Instance { get { return NestedAlchemists.instance; } }
	
		/// <summary>
		/// Private, so Instance is the only way to get the table. The add order sets each row's
		/// index, so moving a line here breaks the mapping from id to row.
		/// </summary>
		private Alchemists () 
		{ 
			Rows.Add( new AlchemistsRow ( "alc_0", "Foxy" ) );
			Rows.Add( new AlchemistsRow ( "alc_1", "Deane" ) );
			Rows.Add( new AlchemistsRow ( "alc_2", "Javier" ) );
			Rows.Add( new AlchemistsRow ( "alc_3", "Felix" ) );
			Rows.Add( new AlchemistsRow ( "alc_4", "Speerit" ) );
			Rows.Add( new AlchemistsRow ( "alc_5", "Phillip" ) );
			Rows.Add( new AlchemistsRow ( "alc_6", "Purr Purr" ) );
			Rows.Add( new AlchemistsRow ( "alc_7", "Cabriola" ) );
			Rows.Add( new AlchemistsRow ( "alc_8", "Juan" ) );
			Rows.Add( new AlchemistsRow ( "alc_9", "Sacha" ) );
			Rows.Add( new AlchemistsRow ( "alc_10", "Flayme" ) );
			Rows.Add( new AlchemistsRow ( "alc_11", "Chicho" ) );
			Rows.Add( new AlchemistsRow ( "alc_12", "Robberta" ) );
			Rows.Add( new AlchemistsRow ( "alc_13", "Skully" ) );
			Rows.Add( new AlchemistsRow ( "alc_14", "Beatrice" ) );
			Rows.Add( new AlchemistsRow ( "alc_15", "Lettuce" ) );
			Rows.Add( new AlchemistsRow ( "alc_16", "Dravid" ) );
			Rows.Add( new AlchemistsRow ( "alc_17", "Mortimer" ) );
			Rows.Add( new AlchemistsRow ( "alc_18", "Priscila" ) );
			Rows.Add( new AlchemistsRow ( "alc_19", "Crecia" ) );
			Rows.Add( new AlchemistsRow ( "alc_20", "Aughosto" ) );
			
		}
	
		/// <summary>
		/// Parses the name into rowIds and uses its number as the list index, so "alc_3" gives 3
		/// and the row named Felix. Null, unknown names and numeric strings above 20 all raise
		/// exceptions derived from ArgumentException, which are logged and give null.
		/// </summary>
		public IGoogle2uRow GetGenRow( string in_RowString)
		{
			IGoogle2uRow val = null;
			try
			{
			 	val = Rows[(int)Enum.Parse(typeof(rowIds), in_RowString)];
			}
			catch (ArgumentException)
			{
				Debug.LogError( in_RowString + " is not a member of the rowIds enumeration." );
			}
	
			return val;
		}

		/// <summary>
		/// Casts the enum straight to a list position, with no parsing.
		/// </summary>
		public IGoogle2uRow GetGenRow( rowIds in_RowID )
		{
			IGoogle2uRow val = null;
			try
			{
			 	val = Rows[(int)in_RowID];
			}
			catch (KeyNotFoundException ex)
			{
				Debug.LogError( in_RowID + " not found: " + ex.Message );
			}
	
			return val;
		}

		/// <summary>
		/// Same lookup as the rowIds GetGenRow but typed as AlchemistsRow, so callers need no cast.
		/// </summary>
		public AlchemistsRow GetRow( rowIds in_RowID )
		{
			AlchemistsRow val = null;
			try
			{
			 	val = Rows[(int)in_RowID];
			}
			catch (KeyNotFoundException ex)
			{
				Debug.LogError( in_RowID + " not found: " + ex.Message );
			}
	
			return val;
		}

		/// <summary>
		/// Typed twin of the string GetGenRow; the same failures are logged and give null.
		/// </summary>
		public AlchemistsRow GetRow( string in_RowString)
		{
			AlchemistsRow val = null;
			try
			{
			 	val = Rows[(int)Enum.Parse(typeof(rowIds), in_RowString)];
			}
			catch (ArgumentException)
			{
				Debug.LogError( in_RowString + " is not a member of the rowIds enumeration." );
			}
	
			return val;
		}

	};
};
