using System;
using UnityEngine;

namespace TetrixBlocks
{
	/// <summary>
	/// Checks the board: finds the cells under a piece, places it where they are all empty, and
	/// counts the empty cells. Cells are found by position, since the board may have been scrolled.
	/// </summary>
		public static class TetrixCheck
		{
			/// <summary>
			/// The nine cells of the 3x3 block whose top-left cell lies x columns right of and y rows
			/// below selected. Entry n is n / 3 columns right and n % 3 rows below that cell, and null
			/// where the block leaves the board.
			/// </summary>
			public static GameObject[] GetPossibleGameObjects(GameObject selected, int x, int y, float boxSize)
			{
				// Cells are boxSize wide and boxSize + 0.06 apart.
				float gap = boxSize + 0.06f;
				GameObject[] boxes = GameObject.FindGameObjectsWithTag("HighlightBoxes");
				GameObject[] objects = new GameObject[9];
				
				for (int n = 0; n < 9; n++) 
				{
					float posX = selected.transform.position.x + (x + n / 3) * gap;
					float posY = selected.transform.position.y - (y + n % 3) * gap;
					foreach (GameObject box in boxes) 
					{
						if(Math.Abs(box.transform.position.x - posX) < gap / 2 && Math.Abs(box.transform.position.y - posY) < gap / 2)
						{
							objects[n] = box;
							break;
						}
					}
				}
				return objects;
			}
			
			/// <summary>
			/// Places the piece when the block runs off the board: every cell of the piece must land on
			/// an empty cell. cArray is the piece's preview reversed, so cArray[8 - n] lies over
			/// entry n of GetPossibleGameObjects.
			/// </summary>
			/// <returns>Whether the piece was placed</returns>
			public static bool ExtraCheck(GameObject selected, Color[] cArray, Color c, float boxSize)
			{
				GameObject[] objects = GetPossibleGameObjects(selected, 0, 0, boxSize);
				GameObject[] selections = new GameObject[4];
				int count = 0;
				
				for (int n = 0; n < 9; n++) 
				{
					if(!cArray[8 - n].Equals(ConstantsClass.CUBE_COLOR))
					{
						if(objects[n] == null || !objects[n].renderer.material.color.Equals(ConstantsClass.CUBE_COLOR))
						{
							return false;
						}
						selections[count++] = objects[n];
					}
				}
				BoxInfo.FillObjects(selections, c);
				return true;
			}
			
			/// <summary>
			/// The same check for a selected cell in the board's last two columns, where the block runs
			/// past the right edge.
			/// </summary>
			public static bool CheckVertical(GameObject selected, Color[] cArray, Color c, float boxSize)
			{
				return ExtraCheck(selected, cArray, c, boxSize);
			}
			
			public static bool CompletelyFilled()
			{
				return DetectOmits() == 0;
			}
			
			/// <summary>
			/// Counts the empty cells of the board.
			/// </summary>
			public static int DetectOmits()
			{
				int omits = 0;
				foreach (GameObject box in GameObject.FindGameObjectsWithTag("HighlightBoxes")) 
				{
					if(box.renderer.material.color.Equals(ConstantsClass.CUBE_COLOR))
					{
						omits++;
					}
				}
				return omits;
			}
		}
}
