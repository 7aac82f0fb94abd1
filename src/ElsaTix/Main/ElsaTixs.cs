using UnityEngine;

namespace ElsaTix.Main
{
	/// <summary>
	/// One piece: its type number, its colour and its four cells in a 3x3 box.
	/// </summary>
	public class ElsaTixs
	{
		/// <summary>
		/// The shapes of types 1 to ConstantsClass.MAX_RECT_TYPE: O, T, S, Z, L and J. Each fills row 0
		/// and column 2, where DrawSequence expects a shape to sit.
		/// </summary>
		private static int[][,] SHAPES = {
			new int[,]{{0,1,1},{0,1,1},{0,0,0}},
			new int[,]{{1,1,1},{0,1,0},{0,0,0}},
			new int[,]{{0,1,1},{1,1,0},{0,0,0}},
			new int[,]{{1,1,0},{0,1,1},{0,0,0}},
			new int[,]{{0,1,0},{0,1,0},{0,1,1}},
			new int[,]{{0,0,1},{0,0,1},{0,1,1}}
		};
	
		public ElsaTixs (int chosen, Color c)
		{
			this.chosen = chosen;
			this.c = c;
			// A copy of its own, since ShiftUp and ShiftLeft change the shape in place.
			this.type = (int[,])SHAPES[chosen - 1].Clone();
		}
	
		public int chosen {get;set;}
		public Color c {get;set;}
		public int[,] type {get;set;}
	}
}
