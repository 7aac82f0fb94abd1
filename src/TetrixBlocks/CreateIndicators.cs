using UnityEngine;

namespace TetrixBlocks
{
	/// <summary>
	/// Create indicators.
	/// Shows indicator at ceratin x, y. Also, shifts the UI up and left to have
	/// 0,0 at the top left.
	/// </summary>
		public class CreateIndicators
		{
			public CreateIndicators ()
			{
			}
			public static void DrawSquares(float x, float y, float width, float height, Color c, string name)
			{	
	         	GameObject theQuad = GameObject.CreatePrimitive(PrimitiveType.Quad);			
				// The tag must be defined in the project's tag list, or Unity refuses the
				// assignment.
				theQuad.tag = name;
				theQuad.transform.position = new Vector3(x, y, -1);			
				theQuad.transform.localScale = new Vector3(width, height, 1);
				theQuad.gameObject.renderer.material.color = c;
	    	}
	
	   		public static void DrawSquares(float x, float y, float width, float height, Color c, string name, string text)
			{
			
	       		GameObject theQuad = GameObject.CreatePrimitive(PrimitiveType.Quad);
				
				theQuad.tag = name;
				theQuad.transform.position = new Vector3(x, y, -1);
				theQuad.transform.localScale = new Vector3(width, height, 1);

				// The 180° turn about z flips the texture both horizontally and vertically.
				theQuad.transform.Rotate(0, 0, 180);
				
        		theQuad.gameObject.renderer.material.color = c;
				// When no resource exists at this path the cast yields null, and the quad keeps
				// only its colour.
				theQuad.gameObject.renderer.material.SetTexture("_MainTex", (Texture2D)Resources.Load(text));
	    	}
			
			public static int[,] ShiftUp(int[,] loc, int n)
			{
				// Shifts only when row 0 is empty. Otherwise loc comes back unchanged. It is
				// always the same array, edited in place.
				bool b = true;
				for (int i = 0; i < n; i++) 
				{
					if(loc[0, i] == 1)
					{
						b = false;
					}
				}
				if(b)
				{
					for (int c = 0; c < n; c++) 
					{					
						// Rows are read in ascending order, so each cell is copied before it is
						// overwritten.
						for (int r = 1; r < n; r++) 
						{
							loc[r-1, c] = loc[r, c];
						}						
					}
					for (int i = 0; i < n; i++) 
					{
						loc[n-1, i] = 0;
					}
				}
				return loc;
			}
					
			
			public static int[,] ShiftLeft(int[,] loc, int n)
			{				
				bool b = true;
				for (int i = 0; i < n; i++) 
				{
					// Shifts only when the last column is empty. Cells then move toward higher
					// column indices and column 0 is cleared.
					if(loc[i, n-1] == 1)
					{
						b = false;
					}
				}
				if(b)
				{
					for (int c = 0; c < n; c++) 
					{					
						// Runs downward so each cell is copied before its source is overwritten.
						for (int r = n-1; r >= 1; r--) 
						{
							loc[c, r] = loc[c, r-1];
						}						
					}
					for (int i = 0; i < n; i++) 
					{
						loc[i, 0] = 0;
					}
				}
				return loc;
			}		
		}
}
