/*
 * Holds the shared tuning numbers, layout sizes and colour palette used across the game. The int
 * and float members are compile-time constants. The Color fields and arrays are mutable statics
 * built once, when the class is first used. Their channels are written on a 0–255 scale and
 * divided by MAX_COLOR to get Unity's 0–1 range.
 */
using UnityEngine;

public static class ConstantsClass
{
	/// <summary>
	/// HowTo wraps its picture counter modulo this value, so the texture numbers it loads run from
	/// 1 to 5.
	/// </summary>
	public const int MAX_PICTURES = 5;
	/// <summary>
	/// This divisor turns 0–255 channel values into 0–1 floats; for example 110f/255 is about
	/// 0.431. The float numerators keep the division from being integer division.
	/// </summary>
	private const int MAX_COLOR = 255;
	/// <summary>
	/// The randomizer draws piece types as randomNum(6)+1, so types run from 1 to 6.
	/// </summary>
	public const int MAX_RECT_TYPE = 6;
	
	/// <summary>
	/// This is in seconds: HowTo adds up Time.deltaTime while a press is held and treats the
	/// release as a tap only if the total is at or below this.
	/// </summary>
	public const float MIN_CLICK_MILL = 0.3f;

	// Overlay constants	
	public const float INDICATOR_WIDTH = 3.86f;
	public const float INDICATOR_HEIGHT = 1.23f;
	public const float INDICATOR_SMALL_WIDTH = 0.945f;
	public const float INDICATOR_SMALL_HEIGHT = 0.948f;	
	
	public const float INDICATOR_SQUARE_X = -2.7f;
	public const float INDICATOR_SQUARE_Y = 5.9f;
	public const float SLIDER_Y = -9.8f;
	public const float SLIDER_HEIGHT = 0.1f;
	public const float SLIDER_CONSTANT = 26.7f;
	public const float SLIDER_MAX_POSITION = 11.85f;
		
	//Small indicator constants
	public const float INDICATOR_SMALL_CONSTANT = 5f;
	public const float INDICATOR_SMALL_SQUARE_X = -2.5f;
	public const float INDICATOR_SMALL_SQUARE_Y = 6.9f;
	
	
	//Rotation Y constants
	public const float RATIO_MOUSE_BOX = 0.004f;
	//Rotation X	
	public const float X_PUSH_IN = -10.55f;
	public const float Y_PUSH_IN = 4.15f;
	//Menu constants
	public const float AVAILABLE_HEIGHT = 16.5f;
	public const float SEPERATOR_GAP = 0.03f;	
	public const float SEPERATOR_SPACE_DIFF = 2.5f;
	/// <summary>
	/// BoxInfo's RemoveX and RemoveY count a cell as empty only when its colour Equals this
	/// exactly, alpha 0 included, so any other value counts as filled.
	/// </summary>
	public static Color CUBE_COLOR = new Color (110f/MAX_COLOR,126f/MAX_COLOR,128f/MAX_COLOR,0);
	/// <summary>
	/// It has the same channels as CUBE_COLOR but is a separate struct value, so reassigning one
	/// leaves the other unchanged.
	/// </summary>
	public static Color CUBE_COLOR_DATA = new Color (110f/MAX_COLOR,126f/MAX_COLOR,128f/MAX_COLOR,0);
	public static Color BG_COLOR = new Color(1,1,1,0);
	public static Color CAM_COLOR = new Color(66f/MAX_COLOR, 148f/MAX_COLOR, 222f/MAX_COLOR,0);
	public static string[] TAG_ARRAY = {"StartGame", "Store", "How"};
	public static Color[] COLOR_ARRAY = {new Color(0, 130f/MAX_COLOR, 153f/MAX_COLOR), new Color(210f/MAX_COLOR,71f/MAX_COLOR,38f/MAX_COLOR), new Color(140f/MAX_COLOR, 0, 149f/MAX_COLOR)};	
	public static Color[] BOXES_COLOR = {new Color(148f/MAX_COLOR, 23f/MAX_COLOR, 0), new Color (210f/MAX_COLOR,71f/MAX_COLOR,38f/MAX_COLOR), new Color ( 177f/MAX_COLOR, 114f/MAX_COLOR, 51f/MAX_COLOR)};
	/// <summary>
	/// The randomizer indexes this array modulo its length, currently ten entries, so adding or
	/// removing colours changes the cycle without other edits.
	/// </summary>
	public static Color[] APPS_COLOR_ARRAY = {new Color (162f/MAX_COLOR, 0f/MAX_COLOR, 255f/MAX_COLOR), new Color (230f/MAX_COLOR, 113f/MAX_COLOR, 184f/MAX_COLOR), new Color (255f/MAX_COLOR, 0f/MAX_COLOR, 151f/MAX_COLOR), new Color (240f/MAX_COLOR, 150f/MAX_COLOR, 9f/MAX_COLOR), new Color (0f/MAX_COLOR, 171f/MAX_COLOR, 169f/MAX_COLOR), new Color (27f/MAX_COLOR, 161f/MAX_COLOR, 226f/MAX_COLOR), new Color (140f/MAX_COLOR, 191f/MAX_COLOR, 38f/MAX_COLOR), new Color (229f/MAX_COLOR, 20f/MAX_COLOR, 0), new Color (160f/MAX_COLOR, 80f/MAX_COLOR, 0), new Color (51f/MAX_COLOR, 153f/MAX_COLOR, 51f/MAX_COLOR)};
}
