using System;
using ElsaTix.Main;
using UnityEngine;

namespace ElsaTix.RandomArray
{
	/// <summary>
	/// ElsaTixs randomize array.
	/// Each object is an ElsaTixs holding a type and a UnityEngine.Color which
	/// will be used for creation of future tetrix pieces
	/// </summary>
	public class ElsaTixsRandomizeArray
	{
		public ElsaTixsRandomizeArray (int length)
		{
			this.length = length;
			this.colorArray = new ElsaTixs [length];
		}
	
		public int length {get;set;}
		public ElsaTixs[] colorArray{get; set;}
	
		/// <summary>
		/// Gets the first initializing constructors for the individual
		/// ElsaTixs. Types and colors follow each other from random starting points.
		/// </summary>
		public void GetFirstInitializers()
		{	
			int maxType = ConstantsClass.MAX_RECT_TYPE;
			int randTypeFirst = randomNum (maxType);
			int maxColor = ConstantsClass.APPS_COLOR_ARRAY.Length;
			int randColorFirst = randomNum (maxColor);
			
			for (int i = 0; i < length; i++)
			{
				// Types stay in 1..MAX_RECT_TYPE and step on by one per slot. For example, a start
				// of 4 with 6 types gives 5, 6, 1, 2, ...
				this.colorArray[i] = new ElsaTixs((randTypeFirst + i) % maxType + 1, ConstantsClass.APPS_COLOR_ARRAY[(randColorFirst + i) % maxColor]);
			}
		}
	
		public void pushForward()
		{
			for (int i = 1; i < length; i++) 
			{
				colorArray[i-1] = colorArray[i];
			}
			// Drops the front piece and appends a new random one. A length of 0 would index -1.
			colorArray[length - 1] = getNewElsaTixs();
		}
	
		/// <summary>
		/// Gets the new Elsatix based on random numbers.
		/// Color will only hold limited numbers initialized in constanst class.
		/// </summary>
		/// <returns>The new ElsaTix</returns>
		private ElsaTixs getNewElsaTixs()
		{
			int colorMax = ConstantsClass.APPS_COLOR_ARRAY.Length;
			return new ElsaTixs (randomNum (ConstantsClass.MAX_RECT_TYPE) + 1, ConstantsClass.APPS_COLOR_ARRAY [randomNum (colorMax)]);	
		}
	
		// One generator for the queue's life: generators made in quick succession share a
		// clock seed and return the same numbers.
		private System.Random random = new System.Random ();
	
		private int randomNum(int max)
		{
			return random.Next (max);
		}
	
		public override string ToString ()
		{
			string toReturn = string.Empty;
			// Lists the queue from last to first, one "colour, type" line per piece.
			for (int i = length - 1; i >= 0; i--) 
			{
				toReturn += this.colorArray[i].c + ", " + this.colorArray[i].type + "\n";
			}
			return toReturn;
		}
	}	
}
