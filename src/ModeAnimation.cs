/*
 * Runs the mode menu, with two buttons that slide in and out like the main menu's. Start resets
 * GameInfo.TO_TIME, METER_RUSH and LEVEL_CHOSEN so each mode begins from defaults. A short tap or
 * Escape slides the buttons out before LoadDiffPage sets the flag for the chosen mode and loads
 * its scene. TO_TIME decides which Data.txt field LevelPickerScript reads.
 */
using UnityEngine;

public class ModeAnimation : MonoBehaviour
{
	private float pressTime;
	private bool animate;
	private bool timeFrame;
	private string pressedTag = string.Empty;
	private bool startup = true;
	
	// Use this for initialization
	void Start ()
	{
		StartUpBackground();
		
		AndroidJavaClass ajClass = new AndroidJavaClass ("com.unity3d.player.UnityPlayer");
		AndroidJavaObject context = ajClass.GetStatic<AndroidJavaObject> ("currentActivity");
		context.Call ("PutLayout", "h");
		
		if (SoundRecord.UpdateSound.SoundRead().Contains("true"))
			context.Call ("StartMusic", "h");
		
		GameInfo.TO_TIME = false;
		GameInfo.METER_RUSH = false;
		GameInfo.LEVEL_CHOSEN = 1;
		InitializeGameObjects();
	}
	
	void StartUpBackground()
	{
		GameObject bgImage = GameObject.FindGameObjectWithTag("bgImage");
		bgImage.guiTexture.pixelInset = new Rect(0, 0, Screen.width, Screen.height);
	}
	
	void InitializeGameObjects()
	{
		// Starts at Length-2, so the last TAG_ARRAY entry gets no texture; tag i gets
		// Textures/level plus i.
		for(int i=ConstantsClass.TAG_ARRAY.Length-2;i>=0; i--)
		{
			GameObject obj = GameObject.FindGameObjectWithTag(ConstantsClass.TAG_ARRAY[i]);
			obj.renderer.material.SetTexture("_MainTex",(Texture2D)Resources.Load("Textures/level"+i));
		}
	}
	
	// Update is called once per frame
	void Update ()
	{
		if(startup)
			StartupAnimateObjects();
		
		if(!animate)
		{
			DetermineClick();
			
			if(timeFrame)
			{
				pressTime += Time.deltaTime;
			}
		}
		else
			AnimateObjects();
		
		// Escape overrides any tag and works even during the slide-out, sending the menu to
		// MainScreen once the buttons pass x -21.1.
		if(Input.GetKey(KeyCode.Escape))
		{
			animate = true;
			pressedTag = "Home";
		}
	}
	
	#region on Click, Load Scene
	
	private void DetermineClick()
	{
		if(Input.GetMouseButtonDown(0))
		{
			RaycastHit hit;
			Ray ray = Camera.main.ScreenPointToRay(Input.mousePosition);
			
			if(Physics.Raycast(ray, out hit))
			{
				pressedTag = hit.collider.tag;
				timeFrame = true;
			}
		}
		
		if(Input.GetMouseButtonUp(0))
		{
			if(timeFrame)
			{
				// Only a tap no longer than MIN_CLICK_MILL starts the slide-out; a longer hold is
				// dropped on release.
				if(pressTime <= ConstantsClass.MIN_CLICK_MILL)
					animate = true;
			}
			
			pressTime = 0;
			timeFrame = false;
		}
	}
	
	void LoadDiffPage(string s)
	{
		// TAG_ARRAY[0] enters Levels with TO_TIME still false from Start, TAG_ARRAY[1] sets
		// TO_TIME first, and TAG_ARRAY[2] sets METER_RUSH and goes straight to the game scene.
		if(s.Equals(ConstantsClass.TAG_ARRAY[0]))
			Application.LoadLevel("Levels");
		else if(s.Equals(ConstantsClass.TAG_ARRAY[2]))
		{
			GameInfo.METER_RUSH = true;
			Application.LoadLevel("TetrisBlockNormal");
		}
		else if(s.Equals("Home"))
			Application.LoadLevel("MainScreen");
		else if(s.Equals(ConstantsClass.TAG_ARRAY[1]))
		{
			GameInfo.TO_TIME = true;
			Application.LoadLevel("Levels");
		}
	}
	
	#endregion
	
	#region Animate Objects
	
	void StartupAnimateObjects()
	{
		string[] st = new string[]{"Timed Mode", "Level Mode"};
		string[] tag = new string[]{"StartGame", "Store"};
		
		for(int i=tag.Length-1; i>=0; i--)
		{
			GameObject obj = GameObject.FindGameObjectWithTag(tag[i]);
			if(i%2 == 0)
				obj.gameObject.transform.position -= Vector3.right*50*Time.deltaTime;
			else
				obj.gameObject.transform.position += Vector3.right*50*Time.deltaTime;
			
			if(i == 0)
			{
				if(obj.gameObject.transform.position.x <= 0.0f)
				{
					startup = false;
					for(int w=tag.Length-1; w>=0;w--)
					{
						obj = GameObject.FindGameObjectWithTag(tag[w]);
						obj.transform.position = new Vector3(0, obj.transform.position.y , 0);
					}
				}
			}
		}
		
		// Counting j down from 1 gives "Level Mode" to the first Words object found and "Timed
		// Mode" to the second.
		int j=1;
		GameObject[] word = GameObject.FindGameObjectsWithTag("Words");
		foreach(GameObject g in word)
		{
			g.guiText.text = st[j];
			j--;
		}
	}

	void AnimateObjects()
	{
		string[] tag = new string[]{"StartGame", "Store"};
		for(int i=tag.Length-1; i>=0; i--)
		{
			GameObject obj = GameObject.FindGameObjectWithTag(tag[i]);
			if(i%2 == 0)
				obj.gameObject.transform.position += Vector3.left*50*Time.deltaTime;
			else
				obj.gameObject.transform.position -= Vector3.left*50*Time.deltaTime;
			
			// Only StartGame moves left, so after the slide-in it is the one that reaches -21.1
			// and triggers the scene load.
			if(obj.gameObject.transform.position.x <= -21.1f)
			{
				LoadDiffPage(pressedTag);
			}
		}
		
		GameObject[] word = GameObject.FindGameObjectsWithTag("Words");
		foreach(GameObject g in word)
		{
			g.guiText.text = "";
		}
	}
	
	#endregion
}
