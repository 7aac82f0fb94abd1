/*
 * Builds the level-selection grid and handles its taps. Start reads the unlocked count from
 * Data.txt, picking the field by GameInfo.TO_TIME, and draws that many boxes. It also fades a
 * full-screen overlay from opaque to clear. A short tap on a box stores its index in
 * GameInfo.LEVEL_CHOSEN. A box, Home or Escape then fades the overlay back in and loads the scene
 * named by pressedTag.
 */
using UnityEngine;

public class LevelPickerScript : MonoBehaviour
{
	public const float PUSH_IN_X = -8f;
	public const float PUSH_IN_Y = 4.55f;
	public const float DISTANCE = 4f;

	private int unlockedCount;
	private float pressTime;
	private bool timeFrame;
	private GameObject lvlObj;
	private GameObject shaderObj;
	private string pressedTag = string.Empty;
	/// <summary>
	/// Overlay alpha shared by FadeIn, which lowers it from 1, and FadeAway, which raises it from
	/// wherever FadeIn stopped.
	/// </summary>
	private float cShader = 1f;

	// Use this for initialization
	void Start ()
	{
		StartUpBackground ();
		
		AndroidJavaClass ajClass = new AndroidJavaClass ("com.unity3d.player.UnityPlayer");
		AndroidJavaObject context = ajClass.GetStatic<AndroidJavaObject> ("currentActivity");
		context.Call ("PutLayout", "h");
		
		if (SoundRecord.UpdateSound.SoundRead().Contains("true"))
			context.Call ("StartMusic", "h");
		
		GetMaxLoop();
		InitializeLevelCubes();
		
		shaderObj = GameObject.FindGameObjectWithTag("Shader");
		InvokeRepeating("FadeIn",0.02f,0.02f);
	}
	
	void StartUpBackground()
	{
		GameObject bgImage = GameObject.FindGameObjectWithTag("bgImage");
		bgImage.guiTexture.pixelInset = new Rect(0, 0, Screen.width, Screen.height);
	}
	
	private void GetMaxLoop()
	{
		WriteData write = new WriteData ();
		
		string text = write.readStringFromFile("Data.txt");
				
		// With the default "true 1 1 true" written by MainScreen, field 1 (used when TO_TIME is
		// false) and field 2 both give 1; int.Parse throws if the chosen field is not a number.
		if(!GameInfo.TO_TIME)
			unlockedCount = int.Parse(text.Split(' ')[1]);
		else
			unlockedCount = int.Parse(text.Split(' ')[2]);
	}
	
	#region Initialization of Level Boxes
	
	/// <summary>
	/// Lays boxes out row by row, five per row, starting at (-8, 4.55) and stepping 4 units. For
	/// example, the seventh box sits at x=-4, y=0.55. Stops after unlockedCount boxes, and a row also
	/// stops at the tenth box.
	/// </summary>
	private void InitializeLevelCubes()
	{
		int level = 0;
		int counter = 3;
		string data = "Textures/Game1_";
		
		for(int j=0; j<4; j++)
		{
			for(int i=0; i<5; i++)
			{
				float x = PUSH_IN_X+(i*DISTANCE);
				float y = PUSH_IN_Y-(j*DISTANCE);
				TetrixBlocks.CreateIndicators.DrawSquares(x,y,3f,3f,ConstantsClass.BOXES_COLOR[level%counter],"HighlightBoxes",data+(level+1));
				level++;
				// If unlockedCount is below 1 or above 20, no break matches and the loops end
				// after all 20 cells.
				if(level == unlockedCount || level == 10) break;
			}
			if(level == unlockedCount) break;
		}
	}
	
	#endregion
	
	// Update is called once per frame
	void Update ()
	{
		if(Input.GetMouseButtonDown(0))
		{
			RaycastHit hit;
			Ray ray = Camera.main.ScreenPointToRay(Input.mousePosition);
			
			if(Physics.Raycast(ray, out hit))
			{
				lvlObj = hit.collider.gameObject;
				pressedTag = hit.collider.tag;
				timeFrame = true;
			}
		}
		
		if(Input.GetMouseButtonUp(0))
		{
			// A release counts only if the press hit a collider and was held no longer than
			// MIN_CLICK_MILL.
			if (timeFrame && pressTime <= ConstantsClass.MIN_CLICK_MILL) {
				if (pressedTag.Equals ("Home"))
					InvokeRepeating ("FadeAway", 0.02f, 0.02f);
				else if (pressedTag.Equals ("HighlightBoxes"))
					SearchObject ();
			}
			pressTime = 0;
			timeFrame = false;
		}
		
		if(timeFrame)
			pressTime += Time.deltaTime;
		
		// esc button
		if(Input.GetKey(KeyCode.Escape))
		{
			// GetKey stays true while the key is held, so FadeAway may be scheduled several times;
			// its CancelInvoke() with no name stops every copy.
			InvokeRepeating("FadeAway", 0.02f, 0.02f);
			pressedTag = "Home";
		}
	}
	
	private void SearchObject()
	{
		GameObject[] objects = GameObject.FindGameObjectsWithTag("HighlightBoxes");
		
		for(int i=objects.Length-1; i>=0; i--)
		{
			if(lvlObj.Equals(objects[i]))
			{
				GameInfo.LEVEL_CHOSEN = i;
				InvokeRepeating("FadeAway", 0.02f, 0.02f);
			}
		}
	}
	
	#region For the levels
	
	void FadeIn()
	{	// thanks to http://answers.unity3d.com/questions/49559/smooth-in-or-out-alpha-animations.html
		// when using the Diffuse Shader for probably more better than the Transparent\Diffuse Shader
		shaderObj.renderer.material.color = new Color (240f/255, 240f/255, 240f/255, cShader);
		
		// At 0.03 per 0.02 s the alpha takes about 34 calls to fall from 1, then is clamped to 0
		// and the repeat stops.
		if(cShader <= 0)
		{
			CancelInvoke("FadeIn");
			cShader = 0;
		}
		else
			cShader -= 0.03f;
	}
	
	void FadeAway()
	{	
		shaderObj.renderer.material.color = new Color(240f/255, 240f/255, 240f/255, cShader);
		
		if(shaderObj.renderer.material.color.a >= 1)
		{
			CancelInvoke();
			if (pressedTag.Equals ("Home"))
				Application.LoadLevel ("Modes");
			else if (pressedTag.Equals ("HighlightBoxes"))
				Application.LoadLevel ("TetrisBlockNormal");
		}
		cShader += 0.03f;
	}
	
	#endregion
}
