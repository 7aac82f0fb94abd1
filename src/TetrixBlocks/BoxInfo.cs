using UnityEngine;

namespace TetrixBlocks
{
	/// <summary>
	/// Gathers information about a box.
	/// Allows some functions to work like matrix functions like rotation, transformation gameObject to matrix.
	/// </summary>
		public class BoxInfo
		{
			public BoxInfo ()
			{
			}
			/// <summary>
			/// Checks the null times. This is based mostly on efficency.
			/// </summary>
			/// <returns>The number of non-null objects</returns>
			/// <param name="gObj">Game object</param>
			public static int CheckNullTimes(GameObject[] gObj)
			{
				int nonNullTimes = 0;
				foreach (GameObject g in gObj) 
				{
					if(g != null)
					{
						nonNullTimes ++;
					}
				}
				return nonNullTimes;
			}
			
			/// <summary>
			/// Checks the null times. This is based mostly on efficency.
			/// </summary>
			/// <returns>Whether the gameobject array has any null values</returns>
			/// <param name="gObj">Game object</param>
			public static bool CheckNull(GameObject[] gObj)
			{
				foreach (GameObject g in gObj) 
				{
					if(g == null)
					{
						return true;
					}
				}
				
				return false;
			}
			
			/// <summary>
			/// Removes the X axis. Getting material colors of the objects.
			/// </summary>
			/// <returns>whether there is an empty line</returns>
			/// <param name="materialColor">Material color</param>
			public static int RemoveX(Color[] materialColor)
			{				
				int nullTimes = 0;				
				for (int i = 2; i >= 0; i--) 
				{
					if(materialColor[i].Equals(ConstantsClass.CUBE_COLOR))
					{
						nullTimes ++;
					}
				}
				if(nullTimes == 3)
				{
					return 1;
				}
				else 
				{
					return 0;
				}
			}
			/// <summary>
			/// Removes the Y-axis
			/// </summary>
			/// <returns>whether there is an empty line</returns>
			/// <param name="materialColor">Material color</param>
			public static int RemoveY(Color[] materialColor)
			{				
				int nullTimes = 0;
				// Reads indices 0, 3 and 6, the first column of a 3x3 grid stored row by row. It
				// returns 1 only when all three equal CUBE_COLOR.
				for (int i = 0; i < materialColor.Length; i+=3) 
				{
					if(materialColor[i].Equals(ConstantsClass.CUBE_COLOR))
					{
						nullTimes ++;
					}
				}
				if(nullTimes == 3)
				{
					return 1;
				}
				else 
				{
					return 0;
				}
			}
			/// <summary>
			/// Matrix to array.
			/// Converts matrix to arrays. This is used for UI shift down.
			/// </summary>
			/// <returns>The to array.</returns>
			public static int[] MatrixToArray(int[,] matrix, int n)
			{
				int count = 0;
				int[] localData = new int[n*n];
				
				for (int r = 0; r < n; r++) 
				{
					for (int c = 0; c < n; c++) 
					{
						localData[count++] = matrix[r, c];
					}
				}
				return localData;
			}
			
			/// <summary>
			/// Rotates the matrix90 degrees. This is the same as rotate the object 90 degree. Will have
			/// different ways of toppling over.
			/// </summary>
			/// <returns>The matrix.</returns>
			/// <param name="matrix">Matrix.</param>
			/// <param name="n">N.</param>
			public static int[,] RotateMatrix(int[,] matrix, int n)
			{
				int[,] localData = new int[n,n];
				for (int r = 0; r < n; r++)
				{
		      		for (int c = 0; c < n; c++)
					{
		         		// Rotates clockwise, so new row r is old column r read bottom to top. For
		         		// example, [[1,2],[3,4]] becomes [[3,1],[4,2]].
		         		localData[r, c] = matrix[(n-c) - 1, r];
					}
				}
				return localData;
			}
			
			/// <summary>
			/// Every element must be non-null, or the renderer access throws.
			/// </summary>
			public static void FillObjects(GameObject[] gObj, Color c)
			{
				foreach (GameObject g in gObj) 
				{
					// Reading .material gives each renderer its own material instance, so shared
					// materials stay unchanged.
					g.renderer.material.color = c;
				}
			}
		}
	}
