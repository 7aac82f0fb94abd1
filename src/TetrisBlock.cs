/*
 * Runs one round of a block-placing puzzle in a Unity scene. Start restores any saved round from
 * text files, builds the grid of highlight boxes, the four-piece preview queue and the slider,
 * then starts a one-second Countdown and a fade-in. Each frame, Update turns mouse input into
 * either a horizontal drag of the grid or a tap, and steps whichever pause, unpause, popup or
 * results animation its flags enable. Taps go to ClickActions, which places, rotates or skips the
 * front piece or handles menu buttons. Every change is saved to Indicators.txt, Puzzles.txt and
 * Scores.txt so a reloaded scene resumes the round, and leaving the round overwrites those files
 * with "null".
 */
using UnityEngine;
using ElsaTix.Main;
using ElsaTix.RandomArray;
using TetrixBlocks;
using SoundRecord;
using System;

public class TetrisBlock : MonoBehaviour {
	
	/// <summary>
	/// Counts Rotate taps on the front piece and is reset to 0 after each placement or skip
	/// attempt.
	/// </summary>
	private int rot;
	/// <summary>
	/// Remaining seconds in timed play, counted down from 500 by Countdown. In METER_RUSH mode it
	/// counts up from 0, and it is overwritten from Scores.txt when a round resumes.
	/// </summary>
	private int seconds = 500;
	/// <summary>
	/// Final score computed by showResultsCard; used in the share message and in the high-score
	/// record.
	/// </summary>
	private int fScore = 0;
	/// <summary>
	/// Raw points, 25 per placed piece; restored from Scores.txt.
	/// </summary>
	private int score;

	

	/// <summary>
	/// Number of Remove taps (skipped pieces); each costs 5 points in the final score.
	/// </summary>
	private int removeObj;
	
	/// <summary>
	/// Grid columns (X) and rows (Y); these defaults are replaced by CheckConditions before any box
	/// is drawn.
	/// </summary>
	private int seperationY = 8, seperationX = 8;
	
	
	/// <summary>
	/// 3x3 shape matrix of the front piece as currently turned; DrawSequence leaves it unrotated
	/// and RotateFunction turns it further.
	/// </summary>
	private int[,] pPoints;

	GameObject shaderObj, secondsGUI;
	

	/// <summary>
	/// boxSize and gapSize are set by InitializeHighlightBoxes; sliderDiff is the grid's rightmost
	/// x at creation, the reference for the slider position.
	/// </summary>
	private float boxSize,
		gapSize,
		sliderDiff;

	/// <summary>
	/// Seconds the mouse button has been held in the current press; this decides between a tap and
	/// a drag.
	/// </summary>
	private float pressTime = 0.0f;
	
	/// <summary>
	/// Alpha of the full-screen overlay; FadeIn lowers it from 1, and FadeAway and FadeObj raise it
	/// again.
	/// </summary>
	private float cShader= 1f;

	AudioClip ac;
	
	/// <summary>
	/// replaced marks that Data.txt already got the next-level unlock this round. pauseAnim,
	/// reverseAnim, popupAnim and showResults each enable a per-frame animation in Update.
	/// gameClick is true in play and false in menus, moveUp gives the next popup slide direction,
	/// and clickable turns on once fade-in ends.
	/// </summary>
	private bool replaced = false, backClick=false,
		reverseAnim = false,
		showResults = false,
		
		popupAnim = false,
		pauseAnim = false,
		soundOn=true,
		gameClick = true,
		moveUp = true,
		clickable, isDragged=false;

	ElsaTixsRandomizeArray randomAppArray;

	/// <summary>
	/// Screen x where the current press began; the drag offset is measured from it every frame.
	/// </summary>
	private float origX = -1.0f;

	// Use this for initialization
	void Start () {
	
		// Stretches the background to the full screen before anything else is drawn.
		StartUpBackground();

		// Gets the running Android activity through the Unity player class; it is reused below to
		// start music.
		AndroidJavaClass jc = new AndroidJavaClass("com.unity3d.player.UnityPlayer");
		AndroidJavaObject jo = jc.GetStatic<AndroidJavaObject>("currentActivity");
		jo.Call("PutLayout", "h");

		// Pause-menu buttons are parked off-screen at x = -100 until PauseFunction places them.
		string[] soundButtons = new string[]{"Sound1", "Home1", "Return1"};
		
		foreach(string t in soundButtons){
			GameObject obj = GameObject.FindGameObjectWithTag(t);
			obj.gameObject.transform.position = new Vector3(-100, obj.transform.position.y, -7.0f);
		}

		GameObject soundGame = GameObject.FindGameObjectWithTag("Sound");
		// A stored sound setting containing "true" starts music and shows the on texture;
		// otherwise the off texture is shown and soundOn is cleared.
		if( UpdateSound.SoundRead().Contains("true")){
			jo.Call("StartMusic", "h");
			soundGame.guiTexture.texture = (Texture2D)Resources.Load("Textures/Game_06");
		}else{
			soundGame.guiTexture.texture = (Texture2D)Resources.Load("Textures/Game_02");
			soundOn = false;
		}

		// Must run before Initialize, because CheckConditions reads the LEVEL_CHOSEN and
		// METER_RUSH values this restores and displays the restored score.
		InitializeScorePoints();
		shaderObj = GameObject.FindGameObjectWithTag("Shader");
	
		secondsGUI = GameObject.FindGameObjectWithTag("Time1");
		
		
		ac = (AudioClip)Resources.Load("Audio/Error");
		
		Initialize ();
		
		InitializeBoxes();

		// Countdown ticks every second after a one-second delay, and FadeIn every 0.02 s;
		// CancelInvoke calls elsewhere stop them when pausing or showing results.
		InvokeRepeating("Countdown", 1.0f, 1.0f);
		
		InvokeRepeating("FadeIn", 0.02f, 0.02f);
	}
	private void StartUpBackground(){
		GameObject obj = GameObject.FindGameObjectWithTag("bgImage");
		obj.guiTexture.pixelInset = new Rect(0.0f, 0.0f, Screen.width, Screen.height);
	}
	// Update is called once per frame
	void Update () {
		
		// Drag and tap detection run every frame, even in menus; ClickActions later separates play
		// taps from menu taps with gameClick.
		ActionDrag();

		if(pauseAnim){
			PauseFunction();
		}
		if(reverseAnim){
			ReverseFunction();	
		}

		if(popupAnim){
			
			ScoreCard();
		}
		
		if(showResults){
			
			showResultsCard();
		}
		
		// Escape pauses only during play: not mid-animation, not after a previous Escape, not on
		// the results card, and not before the fade-in finishes.
		if(Input.GetKey(KeyCode.Escape) && !pauseAnim && !backClick && !showResults  && clickable){
			backClick = true;
			pauseAnim = true;
			CancelInvoke();
			
		}		
	}

	

	
	
	private void InitializeBoxes(){

		GameObject giveup = GameObject.FindGameObjectWithTag("Complete");
		giveup.renderer.material.SetTexture("_MainTex", (Texture2D)Resources.Load("Textures/giveup"));
	}
	
	/// <summary>
	/// Runs every frame while showResults is set, reloading textures and rewriting every label each
	/// time, and moves the three result buttons on-screen.
	/// </summary>
	private void showResultsCard(){
		GameObject popup = GameObject.FindGameObjectWithTag("Popup");
		popup.renderer.material.SetTexture("_MainTex", (Texture2D)Resources.Load ("Textures/finalscoree"));
		popup.renderer.material.color = new Color(1f,1f,1f,1f);
		
		GameObject nextLevel = GameObject.FindGameObjectWithTag("NextLevel");
		nextLevel.renderer.material.SetTexture("_MainTex", (Texture2D)Resources.Load ("Textures/next"));
		nextLevel.renderer.material.color = new Color(1f,1f,1f,1f);
		nextLevel.transform.position = new Vector3(5f, nextLevel.transform.position.y, -7f);
		
		GameObject retHome = GameObject.FindGameObjectWithTag("ReturnHome");
		retHome.renderer.material.SetTexture("_MainTex", (Texture2D)Resources.Load ("Textures/Home"));
		retHome.renderer.material.color = new Color(1f,1f,1f,1f);
		retHome.transform.position = new Vector3(0.0f, retHome.transform.position.y, -7f);

		GameObject shareTag = GameObject.FindGameObjectWithTag("ShareTag");
		shareTag.renderer.material.SetTexture("_MainTex", (Texture2D)Resources.Load ("Textures/share"));
		shareTag.renderer.material.color = new Color(1f,1f,1f,1f);
		shareTag.transform.position = new Vector3(-5.25f, shareTag.transform.position.y, -7f);
		
		// Each tag picks its label text by list position; RedoText only selects the NextLevel
		// texture, and HomeText and ShareText get empty text.
		string[] texts = new string[]{"ScoreText", "FinalText", "OmitText", "RemoveText", "RedoText", "HomeText", 
			"OmitPopup", "ScorePopup", "RemovePopup", "FinalPopup", "ShareText", "Title"};
		
		int count=0;
		foreach(string s in texts){

			string change = string.Empty;
			GameObject obj = GameObject.FindGameObjectWithTag(s);

			if(s.Equals(texts[0]))
				change = "Score";
			else if(s.Equals(texts[1]))
				change = "Final Score";
			else if(s.Equals (texts[2]))
				change = "Omit Pts.";
			else if(s.Equals (texts[3]))
				change = "Remove Pts.";
			else if(s.Equals (texts[4])){
				// Rush mode always offers redo; otherwise next is offered only when the board is
				// full and the level is below 19.
				if(GameInfo.METER_RUSH){
					nextLevel.renderer.material.SetTexture("_MainTex", (Texture2D)Resources.Load ("Textures/redo"));
				}else if(TetrixCheck.CompletelyFilled() && GameInfo.LEVEL_CHOSEN < 19){
	
					nextLevel.renderer.material.SetTexture("_MainTex", (Texture2D)Resources.Load ("Textures/next"));
				}else{

					nextLevel.renderer.material.SetTexture("_MainTex", (Texture2D)Resources.Load ("Textures/redo"));
				}
			}else if(s.Equals (texts[5])){
			}else if(s.Equals (texts[6])){
				// Each omit found by DetectOmits costs 20, so 3 omits show -60; CheckScore floors
				// the value at -9999.
				change = string.Empty + CheckScore(-(TetrixCheck.DetectOmits()*20));
				
			}else if(s.Equals (texts[7])){
				change = "" + score;
				
			}else if(s.Equals (texts[8])){
				change = string.Empty + CheckScore(-(removeObj*5));
				
			}else if(s.Equals (texts[9])){
				// Final score is score minus 20 per omit minus 5 per removal; for example 200 -
				// 2*20 - 3*5 = 145.
				change = "" + CheckScore(score - TetrixCheck.DetectOmits()*20 - removeObj*5);
				fScore = CheckScore(score - TetrixCheck.DetectOmits()*20 - removeObj*5);
				
			}else if(s.Equals (texts[10])){
				
			}else if(s.Equals (texts[11])){
				obj.guiTexture.transform.position = new Vector3(obj.guiTexture.transform.position.x, .68f, 0f);
			}
			// Skips index 11 (Title), which is only moved, so the other eleven labels get their
			// text, empty where no case set one.
			if(count < 11)
				obj.guiText.text = change;
			
			count++;
			
		}
		// Written only while the card slides in, before a NextLevel tap moves LEVEL_CHOSEN on.
		if(popupAnim && TetrixCheck.CompletelyFilled())
			TapTrisHigh.Highscore.UpdateResults(fScore, seconds, GameInfo.LEVEL_CHOSEN+1, GameInfo.TO_TIME, GameInfo.METER_RUSH);
	}

	/// <summary>
	/// Floors a score at -9999 and leaves every larger value unchanged.
	/// </summary>
	private int CheckScore(int score){
		return (score <= -9999)?-9999:score;
	}
	/// <summary>
	/// Order matters: grid size is set before boxes are drawn, indicator squares exist before
	/// DrawSequence colours them, and boxes exist before the slider measures their span.
	/// </summary>
	private void Initialize(){
		CheckConditions ();
		InitializeSquareMarks();
		InitializeRandomArray();
		InitializeSmallBoxes();
		InitializeHighlightBoxes();
		InitializeSlider();
		InitializeColorWords();
		InitializePopup();
	}
	
	/// <summary>
	/// Scores.txt holds one comma-separated line from WriteHighscoreData: score, removals, seconds,
	/// level, rush flag, timed flag. Content containing "null", as written by
	/// RemoveIndicatorsAndMazeData, means no round to resume and leaves the defaults.
	/// </summary>
	private void InitializeScorePoints(){
		WriteData writer = new WriteData();
		
		string s = writer.readOneStringFromFile("Scores.txt");
		
		if(!s.Contains("null")){
			
			string[] strings = s.Split(',');
			
			score = int.Parse(strings[0]);
			removeObj = int.Parse(strings[1]);
			seconds = int.Parse(strings[2]);

			GameInfo.LEVEL_CHOSEN = int.Parse(strings[3]);
			GameInfo.METER_RUSH = bool.Parse(strings[4]);
			
			GameInfo.TO_TIME = bool.Parse(strings[5]);
		}
		
	}
	
	private void InitializePopup(){
		
		GameObject popup = GameObject.FindGameObjectWithTag("Popup");
		// Popup gets its background colour, while the result and pause buttons start fully
		// transparent (alpha 0).
		popup.renderer.material.color = new Color(88f/255f, 191f/255f, 219f/255f, 1f);
		GameObject nextLevel = GameObject.FindGameObjectWithTag("NextLevel");
		nextLevel.renderer.material.color = new Color(81f/255f, 112f/255f, 203f/255f, 0f);
		GameObject retHome = GameObject.FindGameObjectWithTag("ReturnHome");
		retHome.renderer.material.color = new Color(81f/255f, 112f/255f, 203f/255f, 0f);
		
		GameObject shareTag = GameObject.FindGameObjectWithTag("ShareTag");
		shareTag.renderer.material.color = new Color(81f/255f, 112f/255f, 203f/255f, 0f);
		
		string[] soundButtons = new string[]{"Sound1", "Home1", "Return1"};
		
		foreach(string t in soundButtons){
			GameObject obj = GameObject.FindGameObjectWithTag(t);
			obj.renderer.material.color = new Color(0f, 0f, 0f, 0f);
		}
		
		string[] texts = new string[]{"ScoreText", "FinalText", "OmitText", "RemoveText", "FinalPopup", "RedoText", "HomeText", "OmitPopup", "ScorePopup", "RemovePopup"};
		foreach(string s in texts){
			GameObject obj = GameObject.FindGameObjectWithTag(s);
			obj.guiText.text = string.Empty;
		}
		
	}
	
	/// <summary>
	/// With no saved puzzle, grid size comes from mode and level. Rush gives 25x8 and sets seconds
	/// to 0 so Countdown counts up; level 2 gives 4+2*2 = 8 columns by 4 rows; level 5 gives 15x4;
	/// level 12 gives 5+2*2 = 9 columns by 8 rows. A saved puzzle supplies "columns,rows" from its
	/// first line.
	/// </summary>
	private void CheckConditions(){
		
		WriteData writer = new WriteData();
		
		string s = writer.readOneStringFromFile("Puzzles.txt");
		
		if(s.Contains("null")){
			if(GameInfo.METER_RUSH){
				seperationX = 25;
				seperationY = 8;
				seconds = 0;
			}
			else if(GameInfo.LEVEL_CHOSEN < 3){
				seperationX = 4 + GameInfo.LEVEL_CHOSEN*2;
				seperationY = 4;
			}else if(GameInfo.LEVEL_CHOSEN < 10){
				seperationX = 5 + GameInfo.LEVEL_CHOSEN*2;
				seperationY = 4;
			}else if(GameInfo.LEVEL_CHOSEN >= 10){
				seperationX = 5 + (GameInfo.LEVEL_CHOSEN-10)*2;
				seperationY = 8;
			}
		}else{
			seperationX =  int.Parse(s.Split(',')[0]);
			seperationY = int.Parse(s.Split(',')[1]);
		}
		
		// Untimed play blanks both timer labels.
		if(!GameInfo.TO_TIME){
			string[] textString = new string[]{"Timer", "Time1"};
			foreach(string t in textString){
				GameObject points = GameObject.FindGameObjectWithTag(t);
				points.guiText.text = string.Empty;
			}
		}
		
		GameObject points1 = GameObject.FindGameObjectWithTag("Points");
		points1.guiText.text = "" + score;
	}
	
	private void InitializeColorWords(){
		string[] tags = new string[]{"Timer", "Points", "GameTag", "Time1"};
		
		foreach(string s in tags){
			GameObject[] words = GameObject.FindGameObjectsWithTag(s);
			
			foreach(GameObject obj in words){
				obj.guiText.material.color = new Color(0f, 0f, 0f, 1f);
			}
		}
	}
	
	private void InitializeSmallBoxes(){
		
		GameObject[] controllerCubes = GameObject.FindGameObjectsWithTag("GameController");
		foreach(GameObject o in controllerCubes){
			o.gameObject.renderer.material.color = ConstantsClass.BG_COLOR;
		}
		
	}
	
	private void InitializeHighlightBoxes(){
		
		float yAxis = ConstantsClass.Y_PUSH_IN;
		float axis = ConstantsClass.AVAILABLE_HEIGHT;

		// Row counts 4 to 8 map to a fixed total height and top y; any other count keeps the
		// constants' defaults.
		switch(seperationY){
		case 4: axis = 11f; yAxis = 3.15f; break;
		case 5: axis = 11.5f; yAxis = 3.15f; break;
		case 6: axis = 12f; yAxis = 3.15f; break;
		case 7: axis = 12.5f; yAxis = 3.9f; break;
		case 8: axis = 13f; yAxis = 3.9f; break;
		default: axis = ConstantsClass.AVAILABLE_HEIGHT; break;
		}

		// For 4 rows: box side = 11/4 - 4*SEPERATOR_GAP; gapSize is the centre-to-centre pitch
		// between neighbouring boxes.
		boxSize = axis/seperationY - ConstantsClass.SEPERATOR_GAP*seperationY;
		gapSize = axis/seperationY - ConstantsClass.SEPERATOR_GAP*(seperationY-1) + ConstantsClass.SEPERATOR_GAP;
		float halfGap = gapSize/2f;
		
		for(int x = 0; x < seperationX; x ++){
			
			for(int y = 0; y < seperationY;y ++){			
				
				float posX = ConstantsClass.X_PUSH_IN + x*(gapSize);
				float posY = yAxis - y*gapSize;
				CreateIndicators.DrawSquares(posX, posY, boxSize, boxSize, ConstantsClass.CUBE_COLOR, "HighlightBoxes");
				
				// Thin 0.075 separator strips sit halfway between neighbours, so none is drawn
				// below the last row or right of the last column.
				if(y+1 != seperationY){
					CreateIndicators.DrawSquares(posX, posY-halfGap, boxSize+0.075f, 0.075f, ConstantsClass.BG_COLOR, "Seperators");
				}
				if(x+1 != seperationX){
					CreateIndicators.DrawSquares(posX+halfGap, posY, 0.075f, boxSize, ConstantsClass.BG_COLOR, "Seperators");
				}
			}
			
		}

		
		// Reapplies saved cell colours when Puzzles.txt holds a puzzle instead of "null".
		WriteData writer = new WriteData();
		string s = writer.readStringFromFile("Puzzles.txt");
		if(!s.Contains ("null"))
			FinalInitialize(s);
	}
	
	void FinalInitialize(string s){
		
		int count = 1;
		string[] strings = s.Split ('\n');
		GameObject[] cubes = GameObject.FindGameObjectsWithTag ("HighlightBoxes");
		
		foreach(GameObject mark in cubes){
			
			Color c = ConvertColorPuzzle(strings[count].Split(','));
			
			// A loaded CUBE_COLOR_DATA colour becomes CUBE_COLOR, so comparisons against
			// CUBE_COLOR elsewhere see that cell as empty.
			if(c.Equals(ConstantsClass.CUBE_COLOR_DATA))
				c = ConstantsClass.CUBE_COLOR;
			
			mark.renderer.material.color = c; 
			
			count++;
		}
		
	}
	
	Color ConvertColorPuzzle(string[] s){
		float r = float.Parse(s[0]);
		float g = float.Parse(s[1]);
		float b = float.Parse(s[2]);
		float a = float.Parse(s[3]);
		
		return new Color(r, g, b, a);
	}
	
	/// <summary>
	/// Builds the four-piece queue, either fresh or from Indicators.txt lines of "number,r,g,b,a".
	/// Lines with fewer than four fields, such as the empty one after the final newline, are
	/// skipped.
	/// </summary>
	private void InitializeRandomArray(){
		
		WriteData writer = new WriteData();
		
		string data = writer.readStringFromFile("Indicators.txt");
		
		randomAppArray = new ElsaTixsRandomizeArray(4);

		if(data.Contains("null")){
			randomAppArray.GetFirstInitializers();
		}
		else{
			int count = 0;
			ElsaTixs[] colours = new ElsaTixs[4];
			
			string[] strings = data.Split('\n');
			

			foreach(string indicator in strings){
				string[] lists = indicator.Split (',');
				if(lists.Length > 3){
					colours[count] = new ElsaTixs(int.Parse(lists[0]), ConvertColor(lists));
					count++;
				}
			}
			randomAppArray.colorArray = colours;
		}
		DrawSequence();

	}
	
	/// <summary>
	/// Reads fields 1 to 4, because field 0 of an Indicators.txt line holds the piece number.
	/// </summary>
	Color ConvertColor(string[] s){
		float r = float.Parse(s[1]);
		float g = float.Parse(s[2]);
		float b = float.Parse(s[3]);
		float a = float.Parse(s[4]);
		
		return new Color(r, g, b, a);
	}
	
	private void InitializeSlider(){
		
		// Slider width is SLIDER_CONSTANT squared over the grid's x span, so a wider grid gets a
		// narrower slider; with a constant of 3 and a span of 9 the width is 1.
		float sliderWidth = (float)Math.Abs(Math.Pow(ConstantsClass.SLIDER_CONSTANT,2)/(GetFarthestX() - GetClosestX())); 
		this.sliderDiff = GetFarthestX();

		CreateIndicators.DrawSquares(0f, ConstantsClass.SLIDER_Y, sliderWidth, ConstantsClass.SLIDER_HEIGHT, new Color(0f, 0f, 0f, 0f), "Slider");
	}
	
	/// <summary>
	/// Draws 36 indicator squares: 27 small ones in the first loop and 9 larger ones in the second.
	/// DrawSequence treats them as four slots of nine.
	/// </summary>
	private void InitializeSquareMarks(){
		
		for(int i = 3; i > 0; i--){
			
			for(int j = 3; j > 0; j--){
				
				CreateIndicators.DrawSquares(ConstantsClass.INDICATOR_SMALL_SQUARE_X+ConstantsClass.INDICATOR_SMALL_CONSTANT*i-1f*j, ConstantsClass.INDICATOR_SMALL_SQUARE_Y, .948f, .948f, new Color(1f, 1f, 1f), "Indicators");
				CreateIndicators.DrawSquares(ConstantsClass.INDICATOR_SMALL_SQUARE_X+ConstantsClass.INDICATOR_SMALL_CONSTANT*i-1f*j, 7.9f, .948f, .948f, new Color(1f, 1f, 1f), "Indicators");
				CreateIndicators.DrawSquares(ConstantsClass.INDICATOR_SMALL_SQUARE_X+ConstantsClass.INDICATOR_SMALL_CONSTANT*i-1f*j, 8.9f, .948f, .948f, new Color(1f, 1f, 1f), "Indicators");
			}
			
		}
		
		for(int i = 2; i >=0; i--){
			
			CreateIndicators.DrawSquares(ConstantsClass.INDICATOR_SQUARE_X-1.3f*i, ConstantsClass.INDICATOR_SQUARE_Y, 1.23f, 1.23f, new Color(1f, 1f, 1f), "Indicators");
			CreateIndicators.DrawSquares(ConstantsClass.INDICATOR_SQUARE_X-1.3f*i, 7.2f, 1.23f, 1.23f, new Color(1f, 1f, 1f), "Indicators");
			CreateIndicators.DrawSquares(ConstantsClass.INDICATOR_SQUARE_X-1.3f*i, 8.5f, 1.23f, 1.23f, new Color(1f, 1f, 1f), "Indicators");
		}
	}
	
	/// <summary>
	/// Paints each queued piece into its nine-square slot, from the back of the queue to the front,
	/// so the front piece appArray[0] lands in slot Length-1. Shape cells get the piece colour and
	/// the rest get CUBE_COLOR.
	/// </summary>
	private void DrawSequence(){
		ElsaTixs[] appArray = randomAppArray.colorArray;
		for(int i = appArray.Length-1; i >=0 ; i--){
			pPoints = CreateIndicators.ShiftLeft(CreateIndicators.ShiftUp(appArray[i].type, 3), 3);
			
			Color c = appArray[i].c;
			
			
			for(int j = 0;j < 3;j++){
				pPoints = BoxInfo.RotateMatrix(pPoints, 3);
			}
			
			pPoints = CreateIndicators.ShiftLeft(CreateIndicators.ShiftUp(appArray[i].type, 3), 3);
			// comp ends as the rightmost filled cell of the top row, or 0 if that row is empty;
			// for a top row 0,1,1 it is 2. That cell is painted black as the anchor
			// NextBoxFunction looks for.
			int comp = 0;
			int[] matrix = BoxInfo.MatrixToArray(pPoints, 3);
			
			GameObject[] indicatorArray = GameObject.FindGameObjectsWithTag("Indicators");
			
			
			for(int j = 0; j < 9; j++){
				if(matrix[j] == 1)
				{
					indicatorArray[j + (appArray.Length -1 - i)*9].gameObject.renderer.material.color = c;
					
					if(j >= 0 && j < 3 && j > comp && matrix[j] == 1)
					{
						comp = j;
					}
				}else{
					indicatorArray[j + (appArray.Length -1 - i)*9].gameObject.renderer.material.color = ConstantsClass.CUBE_COLOR;
				}
			}
			
			indicatorArray[comp + (appArray.Length -1 - i)*9].gameObject.renderer.material.color = new Color(0f, 0f, 0f, 1f);
			
		}
		
		// Leaves pPoints as the front piece's unrotated shape, the starting point for
		// RotateFunction.
		pPoints = CreateIndicators.ShiftLeft(CreateIndicators.ShiftUp(appArray[0].type, 3), 3);

	}
	
	/// <summary>
	/// Writes one "chosen,r,g,b,a" line per queued piece, the format InitializeRandomArray reads
	/// back.
	/// </summary>
	private void StoreIndicatorsData(){
		
		WriteData writer = new WriteData();
		
		string values = string.Empty;
		string fileName = "Indicators.txt";
		ElsaTixs[] appArray = randomAppArray.colorArray;
		
		foreach(ElsaTixs app in appArray){
			values += app.chosen + "," + app.c.r + "," + app.c.g + "," + app.c.b + "," + app.c.a + "\n";
		}

		
		writer.writeStringToFile(values, fileName);
	}
	
	/// <summary>
	/// Writes a "columns,rows" header, then one colour line per box in array order, the format
	/// FinalInitialize reads back.
	/// </summary>
	private void StoreMazeData(){
		
		WriteData writer = new WriteData();
		
		string values = string.Empty;
		string fileName = "Puzzles.txt";
		GameObject[] cubes = GameObject.FindGameObjectsWithTag("HighlightBoxes");
		
		values += seperationX + "," + seperationY + "\n";
		foreach(GameObject mark in cubes){
			Color c = mark.renderer.material.color;
			values += c.r + "," + c.g + "," + c.b + "," + c.a + "\n";
		}
		
		writer.writeStringToFile(values, fileName); 
	}
	
	/// <summary>
	/// Writes the literal "null" into all three round files; each reader checks for that text to
	/// start fresh.
	/// </summary>
	private void RemoveIndicatorsAndMazeData(){
		
		WriteData writer = new WriteData();
		
		string[] files = new string[]{"Indicators", "Puzzles", "Scores"};
		
		foreach(string s in files){
					
			string fileName = s + ".txt";
			writer.writeStringToFile("null", fileName);
		}
	}
	
	/// <summary>
	/// In rush mode the counter keeps rising but the label stops updating at 9999. In timed mode,
	/// the tick after seconds reaches 0 opens the results card; starting from 500, that is the
	/// 501st tick.
	/// </summary>
	private void Countdown(){
		
		if(GameInfo.METER_RUSH){
			if(seconds < 9999)
				secondsGUI.guiText.text = "" + ++seconds;
			else
				++seconds;
		}else if(GameInfo.TO_TIME){
			if(seconds <= 0){
				popupAnim = true;
				showResults = true;
				
				CancelInvoke();
			}else{			
				secondsGUI.guiText.text = "" + --seconds;
			}
		}else{
			secondsGUI.guiText.text = string.Empty;
		}
		
		// Saving on every tick lets a reloaded scene resume with the current time.
		WriteHighscoreData();
	}
	
	void WriteHighscoreData(){
		
		WriteData writer = new WriteData();

		// Field order must match the parse in InitializeScorePoints; booleans are written as True
		// or False, which bool.Parse accepts.
		string values = score + "," + removeObj + "," + seconds 
			+ "," + GameInfo.LEVEL_CHOSEN + "," + GameInfo.METER_RUSH + "," + GameInfo.TO_TIME;
		
		writer.writeStringToFile(values, "Scores.txt");
		
	}

	/// <summary>
	/// A press held at least MIN_CLICK_MILL seconds becomes a drag and moves the grid on each frame
	/// after that.
	/// </summary>
	private void ActionDrag(){
		DetectMouseDrag();

		if(isDragged){
			pressTime += Time.deltaTime;
			if(pressTime >= ConstantsClass.MIN_CLICK_MILL){
				MoveBoxes();
			}
		}
	}

	private void DetectMouseDrag(){
		if(Input.GetMouseButtonDown(0) && !isDragged){
			origX = Input.mousePosition.x;
			isDragged = true;
		}

		// Releasing before the threshold counts as a tap; releasing after a drag only resets the
		// press state.
		if(Input.GetMouseButtonUp(0) && isDragged){
			if(pressTime < ConstantsClass.MIN_CLICK_MILL){
				DoClickActions();
			}
			pressTime = 0.0f;
			isDragged = false;
		}
	}

	private void MoveBoxes(){
		
		float currX = Input.mousePosition.x;
		GameObject sliderPosition = GameObject.FindGameObjectWithTag("Slider");
		
		// diffX is the total offset since the press began, so each frame shifts the grid by it
		// again and the grid keeps sliding while held, faster the farther the pointer has moved.
		float diffX = currX - origX;

		bool boundary = false;

		// Only the extreme box on the side of the drag is tested, and a zero offset leaves
		// boundary false so nothing moves.
		if(diffX > 0){
			boundary = GetFarthestX() >= ConstantsClass.SLIDER_MAX_POSITION;
		}

		if(diffX < 0){
			boundary = GetClosestX() <= ConstantsClass.X_PUSH_IN;
		}
		
		if(boundary){
			MoveThings("Seperators", diffX*ConstantsClass.RATIO_MOUSE_BOX);
			MoveThings("HighlightBoxes", diffX*ConstantsClass.RATIO_MOUSE_BOX);
			// Slider x is (starting rightmost x - current rightmost x) / SLIDER_CONSTANT, so the
			// slider tracks how far the grid has been shifted.
			sliderPosition.transform.position = new Vector3((sliderDiff - GetFarthestX())/ConstantsClass.SLIDER_CONSTANT, sliderPosition.transform.position.y, 0.0f);
		}
	}

	/// <summary>
	/// Returns float.MinValue when no highlight boxes exist; GetClosestX returns float.MaxValue in
	/// the same case.
	/// </summary>
	private float GetFarthestX(){
		float pos = float.MinValue;
		GameObject[] objs = GameObject.FindGameObjectsWithTag("HighlightBoxes");
		foreach(GameObject obj in objs){
			float x = obj.transform.position.x;
			if(x > pos){
				pos = x;
			}
		}
		return pos;
	}

	private float GetClosestX(){
		float pos = float.MaxValue;
		GameObject[] objs = GameObject.FindGameObjectsWithTag("HighlightBoxes");
		foreach(GameObject obj in objs){
			float x = obj.transform.position.x;
			if(x < pos){
				pos = x;
			}
		}
		return pos;
	}

	private void MoveThings(string s, float posX){
		GameObject[] things = GameObject.FindGameObjectsWithTag(s);
		
		foreach(GameObject obj in things){
			// Shifts each object left by posX and forces z to 0.
			obj.transform.position = new Vector3(obj.transform.position.x - posX, obj.transform.position.y, 0.0f);
		}
	}
	/// <summary>
	/// Rebuilds the queue if it is missing; taps do nothing until FadeIn sets clickable.
	/// </summary>
	private void DoClickActions(){
		if(randomAppArray == null)
			InitializeRandomArray ();
		
		if(clickable)
			ClickActions();
	}
	
	void ClickActions(){
		RaycastHit hit;
		
		// The tag of the first collider under the pointer selects the action; gameClick splits
		// play-mode taps from menu taps.
		if( Physics.Raycast(Camera.main.ScreenPointToRay(Input.mousePosition), out hit)) {
			
		
			string name = hit.collider.tag;
			bool removeCritera = name.Equals("Remove");
			
			if(gameClick){
				if(name.Equals ("HighlightBoxes") || removeCritera){
					// A skip always counts as stored, while a box tap stores only if
					// NextBoxFunction placed the piece.
					bool store = true;

					if(removeCritera)
						RemoveFunction();
					else
						store = NextBoxFunction(hit.collider.transform.gameObject);
					
					rot = 0;
					
					
					
					// On success the queue advances, is redrawn and both files are saved; only
					// placements add 25 points. A failed placement plays the error clip instead.
					if(store){
						randomAppArray.pushForward();
						
						DrawSequence();
						StoreIndicatorsData();
						StoreMazeData();
						
						//Add points to the user's score
						if(!removeCritera){
							score += 25;
							
							GameObject points = GameObject.FindGameObjectWithTag("Points");
							points.guiText.text = ""+score;
							WriteHighscoreData();
						}
					}else{
						audio.PlayOneShot(ac);
					}						
					
					// On a full board below level 19, Data.txt is unlocked to LEVEL_CHOSEN+2 when
					// the next level is beyond the saved maximum; for example, at level 4 with a
					// maximum of 4, "6" is written. replaced then stops NextLevel from writing
					// again.
					if(TetrixCheck.CompletelyFilled ()){
						if(TetrixCheck.CompletelyFilled() && GameInfo.LEVEL_CHOSEN < 19 && 
						   GameInfo.LEVEL_CHOSEN +1 > GetMaxLevel()){
						   
							replaced = true;
							ReplaceStrings ((GameInfo.LEVEL_CHOSEN + 2).ToString());
						}
						          
						popupAnim = true;
						showResults = true;
						CancelInvoke();
					}
					
					
				}else if(name.Equals ("Pause")){
					
					pauseAnim = true;
					CancelInvoke();
					
					
				}else if(name.Equals ("Rotate")){
					
					RotateFunction();
					
					
				}else if(name.Equals ("Complete")){
					// Tapping the give-up object ends the round at once and shows the results.
					popupAnim = true;
					showResults = true;
					CancelInvoke();
				}
				
			}else{
				//game is paused
				if(name.Equals ("ShareTag")){
					

					// Picks the share text by mode; timed play reports 500 - seconds as elapsed
					// time.
					string share = string.Empty;
					
					if(GameInfo.METER_RUSH){
						share = "I have completed the 25-block dash in "+ seconds + " seconds in TapTris.\n Want to beat me? " +
							"Download from Google Play Now!! http://market.android.com/details?id=com.example.TapTrisLite";
					}else if(!GameInfo.TO_TIME){
						share = "I have scored " + fScore +" in TapTris.\n Want to beat me? " +
							"Download from Google Play Now!! http://market.android.com/details?id=com.example.TapTrisLite";
					}else{
						share = "I have scored " + fScore + " in " + (500 - seconds) + " seconds in TapTris.\n Want to beat me? " +
							"Download from Google Play Now!! http://market.android.com/details?id=com.example.TapTrisLite";
					}
					
					
			
					AndroidJavaClass jc = new AndroidJavaClass("com.unity3d.player.UnityPlayer");
					AndroidJavaObject jo = jc.GetStatic<AndroidJavaObject>("currentActivity");
					jo.Call("postToFacebook", share);

				}else if(name.Equals ("Home1") || name.Equals ("ReturnHome") || name.Equals ("NextLevel")){
					
					// All menu and result objects are parked off-screen before the scene fades
					// out.
					string[] texts = new string[]{"Home", "Sound", "Return", "Popup", "ReturnHome", "NextLevel", "ShareTag"};
					
					foreach(string s in texts){
						GameObject change = GameObject.FindGameObjectWithTag(s);
						change.gameObject.transform.position = new Vector3(-100, 0.41f, 0.0f);
					}
					
					
					// NextLevel reloads the round scene through FadeObj. The level advances only
					// when the board is full and below 19; otherwise the same level reloads as a
					// redo. Saved round files are cleared so the next scene starts fresh.
					if(name.Equals ("NextLevel"))
					{
						InvokeRepeating("FadeObj", 0.02f, 0.02f);
						
						if(TetrixCheck.CompletelyFilled() && GameInfo.LEVEL_CHOSEN < 19){
							if(GameInfo.LEVEL_CHOSEN + 1 > GetMaxLevel() && !replaced){
								ReplaceStrings((GameInfo.LEVEL_CHOSEN + 2).ToString());
							}
							GameInfo.LEVEL_CHOSEN++;
							
							
							Debug.Log(GameInfo.LEVEL_CHOSEN);
						}
						
						RemoveIndicatorsAndMazeData();
					}else{
						// ReturnHome also unlocks the next level; Home1 and ReturnHome clear the
						// saved round, and FadeAway then loads the main screen.
						if(name.Equals("ReturnHome") && TetrixCheck.CompletelyFilled() && GameInfo.LEVEL_CHOSEN < 19 &&
						   GameInfo.LEVEL_CHOSEN +1 > GetMaxLevel()){
							replaced = true;
							
							ReplaceStrings ((GameInfo.LEVEL_CHOSEN + 2).ToString());
						}
						
						if(name.Equals ("Home1") || name.Equals ("ReturnHome"))
							RemoveIndicatorsAndMazeData();
						
						InvokeRepeating("FadeAway", 0.02f, 0.02f);
						
						
					}
					
					
				}else if(name.Equals("Sound1")){
					
					GameObject sound = GameObject.FindGameObjectWithTag("Sound1");
					// Toggles music through the activity and swaps the button texture to match the
					// new state.
					soundOn = !soundOn;
					
					AndroidJavaClass jc = new AndroidJavaClass("com.unity3d.player.UnityPlayer");
					AndroidJavaObject jo = jc.GetStatic<AndroidJavaObject>("currentActivity");
					
					if(soundOn){
						UpdateSound.SoundWrite();
						jo.Call("StartMusic", "h");
						sound.renderer.material.SetTexture("_MainTex", (Texture2D)Resources.Load ("Textures/Game_06"));
					}else{
						UpdateSound.SoundWrite();
						jo.Call("EndMusic", "h");		
						sound.renderer.material.SetTexture("_MainTex", (Texture2D)Resources.Load ("Textures/Game_02"));
					}
					
				}else if(name.Equals ("Return1")){
					
					// Return1 restarts Countdown and starts the animation that closes the pause
					// menu.
					InvokeRepeating("Countdown", 1f, 1f);
				
					reverseAnim = true;
					
				}
				
			}
		}  
	}
	
	/// <summary>
	/// Data.txt holds space-separated fields: field 1 for untimed play and field 2 for timed play.
	/// The result is that field minus one, so a stored 7 gives 6.
	/// </summary>
	private int GetMaxLevel(){
		int replace = 1;
		
		WriteData writer = new WriteData();
		
		string s = writer.readStringFromFile("Data.txt");
		
		if(!GameInfo.TO_TIME){
			replace = int.Parse(s.Split (' ')[1]);
		}else{
			replace = int.Parse(s.Split (' ')[2]);
		}
		
		return replace-1;
	}
	
	
	/// <summary>
	/// Replaces only the mode's field and rejoins all fields with single spaces, which leaves a
	/// trailing space.
	/// </summary>
	private void ReplaceStrings(string num){
		
		string stw = string.Empty;
		WriteData writer = new WriteData();
		
		string s = writer.readStringFromFile("Data.txt");
		
		string[] strings = s.Split (' ');
		
		if(!GameInfo.TO_TIME)
			strings[1] = num;
		else
			strings[2] = num;
		
		int length = strings.Length;
		for(int i = 0; i < length; i++){
			stw = stw + strings[i] + " ";
		}
		writer.writeStringToFile(stw, "Data.txt");
		
		
	}
	
	/// <summary>
	/// Clears the front piece's slot, redraws its shape one step further turned and recomputes the
	/// black top-row anchor as DrawSequence does.
	/// </summary>
	void RotateFunction(){
		
		ElsaTixs[] appArray = randomAppArray.colorArray;
		GameObject[] indicatorArray = GameObject.FindGameObjectsWithTag("Indicators");
		for(int j = 0; j < 9; j++){
			indicatorArray[j + (appArray.Length -1)*9].gameObject.renderer.material.color = ConstantsClass.CUBE_COLOR;
		}
		
		//rot - the number of taps on the current piece
		int comp = 0;
		rot++;
		
		Color c = appArray[0].c;
		// Rotates 3 more times from the shape kept in pPoints, so each tap turns the already turned
		// shape one quarter-turn further; with four steps per full turn, 3 steps act as one step back.
		for(int i = 0; i < 3; i++){
			pPoints = BoxInfo.RotateMatrix(pPoints, 3);
		}
		
		int[,] pPoints1 = CreateIndicators.ShiftLeft(CreateIndicators.ShiftUp(pPoints, 3), 3);
		
		
		int[] matrix = BoxInfo.MatrixToArray(pPoints1, 3);
		
		for(int j = 0; j < 9; j++){
			if(matrix[j] == 1)
			{
				indicatorArray[j + (appArray.Length -1)*9].gameObject.renderer.material.color = c;
				
				if(j >= 0 && j < 3 && j > comp && matrix[j] == 1)
				{
					comp = j;
				}
			}else{
				indicatorArray[j + (appArray.Length -1)*9].gameObject.renderer.material.color = ConstantsClass.CUBE_COLOR;
			}
		}
		
		indicatorArray[comp + (appArray.Length -1)*9].gameObject.renderer.material.color = new Color(0f, 0f, 0f, 1f);

		

	}
	
	/// <summary>
	/// Counts a skip and saves it at once, so the 5-point penalty survives a reload.
	/// </summary>
	private void RemoveFunction(){
		removeObj++;
		
		WriteHighscoreData();
	}
	
	/// <summary>
	/// Copies the front slot's nine colours into cArray with rows reversed, so indicator cells 0, 1
	/// and 2 (the top row) land in cArray[6], [7] and [8].
	/// </summary>
	bool NextBoxFunction(GameObject selected){
		
		ElsaTixs[] appArray = randomAppArray.colorArray;
		GameObject[] indicatorArray = GameObject.FindGameObjectsWithTag("Indicators");
		Color[] cArray = new Color[9];
		
		int index = 8;
		
		for(int i = 2; i < 9; i += 3){
			for(int j = 0; j < 3; j ++){
				cArray[index] = indicatorArray[i-j +(appArray.Length -1)*9].gameObject.renderer.material.color;
				index--;
			}
		}
		
		// Finds the black anchor in the top row: at cell 2 height is 0, at cell 1 it is 1, and at
		// cell 0 it is 2.
		int height = 0;
		for(int i = 8; i >= 6; i--){
			if(cArray[i].Equals(new Color(0f, 0f, 0f, 1f))){
				height = 8-i;
				break;
			}
			
		}

		
		int boxIndex = 0;
		int position = 0;
		
		GameObject[] boxes = GameObject.FindGameObjectsWithTag("HighlightBoxes");
		
		// The target is the box height places earlier in the array than the tapped one; a negative
		// position fails the placement.
		foreach(GameObject box in boxes){
			if(box.Equals(selected)){
				position = boxIndex-height;
				if(position < 0){
					break;
				}else{
					selected = boxes[position];
				}
				
				break;
			}
			
			boxIndex++;
		}
		
		
		// Positions from rows*(columns-2) upward go to CheckVertical; for an 8x4 grid, positions 0
		// to 23 take the general path.
		if(position < seperationY * (seperationX - 2)){
			GameObject[] objects = TetrixCheck.GetPossibleGameObjects(selected, 0, 0, boxSize);

			if(!BoxInfo.CheckNull(objects) && position >= 0)
			{
				int n = 0;
				
				GameObject[] selections = new GameObject[4];
				
				// Pairs objects[Length-1-j] with cArray[j]. Every piece cell, including the black
				// anchor, needs an empty target box, and any occupied target returns false before
				// anything is painted.
				for(int j = (objects.Length - 1); j >= 0; j--){
					
					
					if(objects[objects.Length-1-j] !=null && !cArray[j].Equals(ConstantsClass.CUBE_COLOR)){
						if(!objects[objects.Length-1-j].gameObject.renderer.material.color.Equals(ConstantsClass.CUBE_COLOR)){
							return false;
						}
						selections[n] = objects[objects.Length-1-j];
						n++;
					}
					
				}
				BoxInfo.FillObjects(selections, appArray[0].c);
				
				return true;
				
			}else {
				
				if(position < 0){
					return false;
				}else{
					
					// When no full set of targets was found, ExtraCheck decides the placement and
					// may paint it.
					return TetrixCheck.ExtraCheck(selected, cArray, appArray[0].c, boxSize);
				}
			}
		}else{
			return TetrixCheck.CheckVertical(selected, cArray, appArray[0].c, boxSize);
		}
	}
	
	/// <summary>
	/// Each frame slides Return right, Sound down and Home left at 15.5 units per second and clears
	/// their textures. Once Home reaches x ≤ 0.59, the three pause buttons are placed at x 0.2, 3
	/// and -3, play taps are switched off and the popup slide starts.
	/// </summary>
	void PauseFunction(){
		backClick = true;
		
		GameObject back = GameObject.FindGameObjectWithTag("Return");
		back.gameObject.transform.position -= Vector3.left * 15.5f * Time.deltaTime;
		
		GameObject sound = GameObject.FindGameObjectWithTag("Sound");
		
		sound.gameObject.transform.position -= Vector3.up * 15.5f * Time.deltaTime;
		
		GameObject home = GameObject.FindGameObjectWithTag("Home");
		
		home.gameObject.transform.position += Vector3.left * 15.5f * Time.deltaTime;
		
		back.guiTexture.texture = null;
		sound.guiTexture.texture = null;
		home.guiTexture.texture  = null;
		
		if(home.gameObject.transform.position.x <= 0.59f){
			pauseAnim = false;
			
			string[] soundButtons = new string[]{"Sound1", "Home1", "Return1"};
			string[] images = new string[]{"Game_06", "Game_08", "Game_07"};
			float[] values = new float[]{0.2f, 3f, -3f};
			int count = 0;
			foreach(string t in soundButtons){
				GameObject obj = GameObject.FindGameObjectWithTag(t);
				
				// The sound button shows the off texture unless the stored setting contains
				// "true".
				if(count == 0){
					if(!UpdateSound.SoundRead().Contains("true")){
						obj.renderer.material.SetTexture("_MainTex", (Texture2D)Resources.Load ("Textures/Game_02"));
					}else{
						obj.renderer.material.SetTexture("_MainTex", (Texture2D)Resources.Load ("Textures/" + images[count]));
					}
				}else{
					obj.renderer.material.SetTexture("_MainTex", (Texture2D)Resources.Load ("Textures/" + images[count]));
				}
				
				obj.renderer.material.color = new Color(88f/255f, 191f/255f, 219f/255f, 0f);
				obj.gameObject.transform.position = new Vector3(values[count], obj.transform.position.y, -7.0f);
				count++;
			}
			
			gameClick = false;
			
			popupAnim = true;
			
		}
		
		
		
	}
	
	/// <summary>
	/// Reverses PauseFunction's movement. Once Home reaches x ≥ 2.8, it hides the pause buttons,
	/// snaps the three objects to fixed positions, restores play taps, clears backClick and starts
	/// the popup slide back.
	/// </summary>
	void ReverseFunction(){

		
		GameObject back = GameObject.FindGameObjectWithTag("Return");
		back.gameObject.transform.position += Vector3.left * 15.5f * Time.deltaTime;
		
		GameObject sound = GameObject.FindGameObjectWithTag("Sound");
		
		sound.gameObject.transform.position += Vector3.up * 15.8f * Time.deltaTime;
		
		GameObject home = GameObject.FindGameObjectWithTag("Home");
		
		home.gameObject.transform.position -= Vector3.left * 15.8f * Time.deltaTime;
		
		if(home.gameObject.transform.position.x >= 2.8f){
			
			string[] soundButtons = new string[]{"Sound1", "Home1", "Return1"};
			
			foreach(string t in soundButtons){
				GameObject obj = GameObject.FindGameObjectWithTag(t);
				obj.gameObject.transform.position = new Vector3(-100, obj.transform.position.y, -7.0f);
			}
			
			reverseAnim = false;
			
			
			back.gameObject.transform.position = new Vector3(-2.9f, 0.41f, 0.0f);
			
			sound.gameObject.transform.position = new Vector3(0.51f, 3.9f, 0.0f);
			
			home.gameObject.transform.position = new Vector3(3.9f, 0.41f, 0.0f);
			
			foreach(string t in soundButtons){
				GameObject obj = GameObject.FindGameObjectWithTag(t);
				obj.gameObject.transform.position = new Vector3(obj.transform.position.x, obj.transform.position.y, 5.0f);
			}
			
			gameClick = true;
			
			popupAnim = true;
			
			backClick = false;
		}
		
	}
	
	
	
	/// <summary>
	/// With moveUp set, the card moves down 100 units per second until y ≤ 0, snaps to (0,0,-3) and
	/// turns play taps off. Otherwise it rises past y 25, snaps to (0,25,1) and turns them on. Each
	/// finished slide flips moveUp.
	/// </summary>
	void ScoreCard(){
		
		GameObject popup = GameObject.FindGameObjectWithTag("Popup");
		
		if(moveUp){
			popup.gameObject.transform.position -= Vector3.up * 100f * Time.deltaTime;
			if(popup.gameObject.transform.position.y <= 0.0f){
				popup.transform.position = new Vector3(0.0f, 0.0f, -3.0f);
				popupAnim = false;
				moveUp = false;
				gameClick = false;
			}
		}else
		{
			popup.gameObject.transform.position += Vector3.up * 100f * Time.deltaTime;
			if(popup.gameObject.transform.position.y > 25.0f){
				popup.transform.position = new Vector3(0.0f, 25.0f, 1.0f);
				popupAnim = false;
				moveUp = true;
				gameClick = true;
			}
		}
		
		
	}
	/// <summary>
	/// Lowers the overlay alpha by 0.03 every 0.02 s, so it reaches 0 after about 0.7 s; only then
	/// are taps accepted.
	/// </summary>
	private void FadeIn(){
		
		
		shaderObj.renderer.material.color = new Color(232f/255f, 232f/255f, 232f/255f,cShader);
		if(cShader <= 0){
			CancelInvoke("FadeIn");
			cShader = 0;
			clickable = true;
		}
		else{
			cShader -= 0.03f;
		}
		
	}
	
	/// <summary>
	/// Raises the overlay alpha by 0.03 per tick; at alpha ≥ 1 it stops all repeating calls and
	/// loads the main screen.
	/// </summary>
	private void FadeAway(){
		
		shaderObj.renderer.material.color = new Color(232f/255f, 232f/255f, 232f/255f,cShader);
		if(shaderObj.renderer.material.color.a >= 1)
		{
			CancelInvoke();	
			
			Application.LoadLevel("MainScreen");
		}
		
		
		cShader += 0.03f;
	}
	
	/// <summary>
	/// Same fade as FadeAway, but it reloads the round scene, which picks up the new LEVEL_CHOSEN.
	/// </summary>
	private void FadeObj(){
		
		shaderObj.renderer.material.color = new Color(232f/255f, 232f/255f, 232f/255f, cShader);
		if(shaderObj.renderer.material.color.a >= 1)
		{
			CancelInvoke();	
			
			Application.LoadLevel ("TetrisBlockNormal");
		}
		
		
		cShader += 0.03f;
	}
	
	
	
}
