/*
 * Runs the main menu. Start creates any missing save files and sets the background, button
 * textures and sound icon. It starts music if sound is on, and loads the game scene at once when
 * Puzzles.txt holds anything but "null". Update slides the buttons in once, then handles taps:
 * TAG_ARRAY[1], Facebook, Full and Sound act immediately through calls on the Android activity. A
 * short tap on another button sets animate, slides the buttons out and loads a scene chosen by
 * pressedTag.
 */
using UnityEngine;
using SoundRecord;
using TapTrisHigh;

public class MainScreen : MonoBehaviour {
	
	private float pressTime;
	private bool animate;
	private bool timeFrame;
	private string pressedTag = string.Empty;
	private bool startup = true;
	
	// Use this for initialization
	void Start ()
	{
		// Must run first: it makes sure Puzzles.txt exists before PointIndicatorsAndMazeData reads
		// it, and it creates the Data.txt that LevelPickerScript later splits into fields.
		CheckExistAndWrite();
		
		StartUpBackground();
		
		AndroidJavaClass ajClass = new AndroidJavaClass("com.unity3d.player.UnityPlayer");
		AndroidJavaObject context = ajClass.GetStatic<AndroidJavaObject>("currentActivity");
		context.Call("PutLayout","h");

		GameObject soundImage = GameObject.FindGameObjectWithTag ("Sound");
		soundImage.renderer.material.color = new Color(187f/255, 220f/255, 229f/255, 1f);
		if (UpdateSound.SoundRead().Contains("true")) {
			context.Call ("StartMusic", "h");
			soundImage.renderer.material.SetTexture ("_MainTex", (Texture2D)Resources.Load ("Textures/Game_06"));
		} else
			soundImage.renderer.material.SetTexture("_MainTex", (Texture2D)Resources.Load("Textures/Game_02"));

		InitializePicturesButton ();

		GameObject FB = GameObject.FindGameObjectWithTag ("Facebook");
		FB.renderer.material.color = new Color (1, 1, 1, 1);
		FB.renderer.material.SetTexture("_MainTex", (Texture2D)Resources.Load("Textures/ConnectTo"));

		FB = GameObject.FindGameObjectWithTag ("Full");
		FB.renderer.material.color = new Color(1f,1f,1f, 1);
		FB.renderer.material.SetTexture ("_MainTex", (Texture2D)Resources.Load ("Textures/Button"));

		PointIndicatorsAndMazeData ();
	}
	
	void StartUpBackground()
	{
		GameObject bgImage = GameObject.FindGameObjectWithTag("bgImage");
		bgImage.guiTexture.pixelInset = new Rect(0, 0, Screen.width, Screen.height);
	}
	
	void InitializePicturesButton()
	{
		string[] tag = new string[]{"StartGame", "Store", "How"};
		
		int j=0;
		foreach(string i in tag)
		{
			GameObject temp = GameObject.FindGameObjectWithTag(i);
			temp.renderer.material.color = new Color(1,1,1,1);
			// Textures are picked by position, so StartGame gets startgame0, Store startgame1 and
			// How startgame2.
			temp.renderer.material.SetTexture("_MainTex", (Texture2D)Resources.Load("Textures/startgame"+j));
			j++;
		}
	}

	#region Write to directory
	
	private void PointIndicatorsAndMazeData()
	{
		WriteData write = new WriteData ();
		
		string puzzle = "Puzzles.txt";
		string text = write.readStringFromFile(puzzle);
		
		// CheckExistAndWrite writes "null" to a new Puzzles.txt, so a fresh install stays on the
		// menu; any text without "null" loads the game scene at once.
		if (!text.Contains ("null"))
			Application.LoadLevel ("TetrisBlockNormal");
	}
	
	private void CheckExistAndWrite()
	{
		WriteData write = new WriteData ();
		string[] files = new string[]{"Indicators", "Puzzles", "Data", "Highscores", "Scores"};
		
		foreach(string s in files)
		{
			string complete_file = s+".txt";
			
			// Existing files are left as they are; for missing ones, Data gets "true 1 1 true",
			// Highscores calls Highscore.Instantiate instead of writing a default, and the rest
			// get "null".
			if(!write.fileExist(complete_file))
			{
				if(s.Equals(files[2]))
					write.writeStringToFile("true 1 1 true",complete_file);
				else if(s.Equals(files[3]))
					Highscore.Instantiate();
				else 
					write.writeStringToFile("null",complete_file);
			}
		}
	}
	
	#endregion
	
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
	}
	
	#region On Click, Load Scene
	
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
				// Any short tap on a collider sets animate here; the branches below clear it again
				// for the buttons they handle on the spot, so only the other buttons slide the
				// menu out.
				if(pressTime <= ConstantsClass.MIN_CLICK_MILL)
					animate = true;
			}
			
			#region open Scores page
			
			// These branches test only pressedTag, so they fire on release whatever the hold time;
			// clearing pressedTag keeps a later release from repeating the action.
			if(pressedTag.Equals(ConstantsClass.TAG_ARRAY[1]))
			{
				WriteData write = new WriteData ();
				string text = write.readStringFromFile("Highscores.txt");
				
				AndroidJavaClass ajClass = new AndroidJavaClass("com.unity3d.player.UnityPlayer");
				AndroidJavaObject context = ajClass.GetStatic<AndroidJavaObject>("currentActivity");
				context.Call("StartScores",text);
				
				animate = false;
				pressedTag = string.Empty;
			}
			
			#endregion
			
			#region FB connection
			
			if(pressedTag.Equals("Facebook"))
			{
				AndroidJavaClass ajClass = new AndroidJavaClass("com.unity3d.player.UnityPlayer");
				AndroidJavaObject context = ajClass.GetStatic<AndroidJavaObject>("currentActivity");
				context.Call("StartConnection", string.Empty);
				
				animate = false;
				pressedTag = string.Empty;
			}
			
			#endregion
			
			#region Full paid game, link play store
			
			if(pressedTag.Equals("Full"))
			{
				AndroidJavaClass ajClass = new AndroidJavaClass("com.unity3d.player.UnityPlayer");
				AndroidJavaObject context = ajClass.GetStatic<AndroidJavaObject>("currentActivity");
				context.Call("LinkToFull", "h");
				
				animate = false;
				pressedTag = string.Empty;
			}
			
			#endregion
			
			#region Sound option
			
			if(pressedTag.Equals("Sound"))
			{
				AndroidJavaClass ajClass = new AndroidJavaClass("com.unity3d.player.UnityPlayer");
				AndroidJavaObject context = ajClass.GetStatic<AndroidJavaObject>("currentActivity");

				// Fixing on Code s.t. we won't have to instantiate at this point
				GameObject soundObj = GameObject.FindGameObjectWithTag("Sound");
				
				// The state is read back after SoundWrite so the icon and music match whatever it
				// stored.
				UpdateSound.SoundWrite ();
				
				if(UpdateSound.SoundRead().Contains("true"))
				{
					soundObj.renderer.material.SetTexture("_MainTex", (Texture2D)Resources.Load("Textures/Game_06"));
					context.Call("StartMusic", "h");
				}
				else
				{
					soundObj.renderer.material.SetTexture("_MainTex", (Texture2D)Resources.Load("Textures/Game_02"));
					context.Call("EndMusic", "h");
				}
				
				animate = false;
				pressedTag = string.Empty;
			}
			
			#endregion
			
			pressTime = 0;
			timeFrame = false;
		}
	}
	
	void LoadDiffPage(string s)
	{
		// Only TAG_ARRAY[0] and TAG_ARRAY[2] load a scene; for any other tag the buttons keep
		// sliding and nothing loads.
		if(s.Equals(ConstantsClass.TAG_ARRAY[0]))
			Application.LoadLevel("Modes");
		else if(s.Equals(ConstantsClass.TAG_ARRAY[2]))
			Application.LoadLevel("HowToPlay");
	}
	
	#endregion
	
	#region Animate Objects
	
	void StartupAnimateObjects()
	{
		string[] st = new string[]{"START GAME", "STATISTICS", "HOW TO PLAY"};
		string[] tag = new string[]{"StartGame", "Store", "How"};
		
		for(int i=tag.Length-1; i>=0; i--)
		{
			GameObject obj = GameObject.FindGameObjectWithTag(tag[i]);
			// Even indices (StartGame, How) move left at 50 units per second and Store moves
			// right; once StartGame reaches x <= 0, all three snap to x 0 and z 0, removing the
			// last frame's overshoot.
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
		
		// j counts down, so the first object in the returned array gets "HOW TO PLAY" and the last
		// "START GAME"; this runs every frame until startup ends.
		int j=2;
		GameObject[] word = GameObject.FindGameObjectsWithTag("Words");
		foreach(GameObject g in word)
		{
			g.guiText.text = st[j];
			j--;
		}
	}

	void AnimateObjects()
	{
		string[] tag = new string[]{"StartGame", "Store", "How"};
		for(int i=tag.Length-1; i>=0; i--)
		{
			GameObject obj = GameObject.FindGameObjectWithTag(tag[i]);
			// Reverses the slide-in: even indices move left, Store moves right, and once a button
			// passes x -21.1 LoadDiffPage is called on that frame and each later one until a scene
			// loads.
			if(i%2 == 0)
				obj.gameObject.transform.position += Vector3.left*50*Time.deltaTime;
			else
				obj.gameObject.transform.position -= Vector3.left*50*Time.deltaTime;
			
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
