// The program's start, doing the host engine's part: it builds each scene's objects, attaches the
// scene's script, runs the frames and takes typed commands, one a line, until the input ends or
// "quit": tap TAG [N], touch X Y, drag PIXELS, key Escape, wait SECONDS, show TAG.
using System;
using System.Collections.Generic;
using System.IO;
using System.Linq;
using UnityEngine;

public static class Player
{
	/// <summary>
	/// Seconds per simulated frame, so "wait 1" runs 50 frames and a drag lasts 25 frames, half a
	/// second.
	/// </summary>
	private const float FRAME = 0.02f;

	// Each scene's script, and its objects as "tag kinds x y [z [width height]]", the size 2 by 2 when
	// none is given. Kinds: T a GUITexture, W a GUIText, R a renderer, C a collider, - none.
	private static readonly Dictionary<string, (Action<GameObject> attach, string objects)> Scenes = new Dictionary<string, (Action<GameObject>, string)>
	{
		// Kind letters combine, so "RC" gives both a renderer and a collider. Positions are world
		// units at 40 pixels a unit, so StartGame's x of 20 puts it right of the 1280-pixel
		// screen.
		["MainScreen"] = (g => g.AddComponent<MainScreen>(),
			"bgImage T 0 0|Sound RC 14 8|Facebook RC 10 8|Full RC 6 8|StartGame RC 20 0 0 8 3|Store RC -20 -4 0 8 3|How RC 20 -8 0 8 3|Words W 0 -8|Words W 0 -4|Words W 0 0"),
		["Modes"] = (g => g.AddComponent<ModeAnimation>(),
			"bgImage T 0 0|StartGame RC 20 4 0 8 3|Store RC -20 0 0 8 3|How C 0 -4 0 8 3|Words W 0 4|Words W 0 0"),
		["Levels"] = (g => g.AddComponent<LevelPickerScript>(),
			"bgImage T 0 0|Shader R 0 0 -9 32 20|Home C 14 -8"),
		["HowToPlay"] = (g => g.AddComponent<HowTo>(),
			"bgImage T 0 0|Image - 0 0|Picture T 0 0|Shader R 0 0 -9 32 20|Right C 14 0|Left C -14 0|Home C 14 -8"),
		["TetrisBlockNormal"] = (g => g.AddComponent<TetrisBlock>().gameObject.AddComponent<AudioSource>(),
			"bgImage T 0 0|Shader R 0 0 -9 32 20|Sound T 0.51 3.9|Home T 3.9 0.41|Return T -2.9 0.41|Time1 W 14 6|Timer W 14 7|Points W 14 4|GameTag W 14 5|GameController R -14 -6|"
			+ "Pause C 14.5 8.5|Rotate C -6 -8.3 0 3 1.5|Remove C 0 -8.3 0 3 1.5|Complete RC 6 -8.3 0 3 1.5|Popup RC 0 25 1 24 16|Sound1 RC 0 -2|Home1 RC 0 -2|Return1 RC 0 -2|"
			+ "NextLevel RC -100 -5|ReturnHome RC -100 -5|ShareTag RC -100 -5|ScoreText W 0 0|FinalText W 0 0|OmitText W 0 0|RemoveText W 0 0|RedoText W 0 0|HomeText W 0 0|"
			+ "OmitPopup W 0 0|ScorePopup W 0 0|RemovePopup W 0 0|FinalPopup W 0 0|ShareText W 0 0|Title T 0 0"),
	};

	public static void Main(string[] args)
	{
		// IndexOf gives -1 when the flag is absent; when present, the argument after it is the
		// save folder.
		int data = Array.IndexOf(args, "--data");
		Start(data >= 0 ? args[data + 1] : "save");
		string line;
		// Reading stops at the end of input or on a line that is "quit" after trimming; every
		// other line, blank ones included, goes to Execute.
		while ((line = Console.ReadLine()) != null && line.Trim() != "quit")
		{
			Execute(line);
		}
	}

	/// <summary>
	/// Keeps the save files in the folder data and opens the main menu.
	/// </summary>
	public static void Start(string data)
	{
		Directory.CreateDirectory(data);
		Application.persistentDataPath = data;
		Load("MainScreen");
	}

	/// <summary>
	/// Builds a scene in a fixed order: clear, then the camera, then the listed objects, then the
	/// script, so every listed object exists before the script is attached.
	/// </summary>
	private static void Load(string scene)
	{
		Engine.Clear();
		Console.WriteLine("scene " + scene);
		// Tagged MainCamera because Camera.main finds its camera by that tag.
		new GameObject("Main Camera") { tag = "MainCamera" }.AddComponent<Camera>();
		foreach (string entry in Scenes[scene].objects.Split('|'))
		{
			string[] fields = entry.Split(' ');
			// Fields from the third on are numbers: "StartGame RC 20 0 0 8 3" gives v = {20, 0, 0,
			// 8, 3}, so position (20, 0, 0) and scale 8 by 3, while "bgImage T 0 0" gives z 0 and
			// the 2 by 2 default.
			float[] v = fields.Skip(2).Select(float.Parse).ToArray();
			// Name and tag are the same text, so repeated entries such as the three Words share
			// one tag and differ only by index.
			GameObject obj = new GameObject(fields[0]) { tag = fields[0] };
			obj.transform.position = new Vector3(v[0], v[1], v.Length > 2 ? v[2] : 0);
			obj.transform.localScale = v.Length > 3 ? new Vector3(v[3], v[4], 1) : new Vector3(2, 2, 1);
			// The kind "-" holds none of these letters and leaves a bare object with only its
			// transform.
			if (fields[1].Contains('T')) obj.AddComponent<GUITexture>();
			if (fields[1].Contains('W')) obj.AddComponent<GUIText>();
			if (fields[1].Contains('R')) obj.AddComponent<Renderer>();
			if (fields[1].Contains('C')) obj.AddComponent<Collider>();
		}
		Scenes[scene].attach(new GameObject(scene));
	}

	/// <summary>
	/// One frame: the pointer and button flags go into Input before Engine.Frame runs, and a scene
	/// name it returns is loaded after that frame.
	/// </summary>
	private static void Frame(Vector3 pointer, bool down, bool up, bool escape)
	{
		Input.mousePosition = pointer;
		Input.buttonDown = down;
		Input.buttonUp = up;
		Input.escape = escape;
		string next = Engine.Frame(FRAME);
		if (next != null) Load(next);
	}

	/// <summary>
	/// Tap, touch and drag move the pointer; key and wait keep it where the last command left it.
	/// </summary>
	public static void Execute(string line)
	{
		string[] words = line.Split(' ', StringSplitOptions.RemoveEmptyEntries);
		Vector3 pointer = Input.mousePosition;
		// A blank or all-space line splits into no words and maps to the empty case, which runs no
		// frame.
		switch (words.Length == 0 ? string.Empty : words[0])
		{
			case "tap":
				GameObject[] found = GameObject.FindGameObjectsWithTag(words[1]);
				// N counts the objects of that tag as show numbers them and is 0 when not given;
				// an index past the last prints a message and runs no frame.
				int n = words.Length > 2 ? int.Parse(words[2]) : 0;
				if (n >= found.Length)
				{
					Console.WriteLine("no " + words[1] + " " + n + " in this scene");
					break;
				}
				// World to screen is x * 40 + 640 and y * 40 + 400, so an object at (20, 0) lands
				// at x 1440 and is refused; a button can be tapped only once it is on screen.
				pointer = Camera.main.WorldToScreenPoint(found[n].transform.position);
				if (pointer.x < 0 || pointer.x >= Screen.width || pointer.y < 0 || pointer.y >= Screen.height)
				{
					Console.WriteLine("refused: " + words[1] + " " + n + " is off the screen");
					break;
				}
				// A tap is exactly two frames, pressed and then released at the same point, with
				// no frame between.
				Frame(pointer, true, false, false);
				Frame(pointer, false, true, false);
				break;
			case "touch":
				// Touch takes world coordinates and skips the on-screen check, so "touch -12 0"
				// presses at screen (160, 400).
				pointer = Camera.main.WorldToScreenPoint(new Vector3(float.Parse(words[1]), float.Parse(words[2]), 0));
				Frame(pointer, true, false, false);
				Frame(pointer, false, true, false);
				break;
			case "drag":
				// Integer halves of the screen, (640, 400); every drag starts there, wherever the
				// pointer was.
				Vector3 centre = new Vector3(Screen.width / 2, Screen.height / 2, 0);
				// Math.Round(0.5 / 0.02) gives 25 steps.
				int steps = (int)Math.Round(0.5f / FRAME);
				Frame(centre, true, false, false);
				for (int i = 1; i <= steps; i++)
				{
					// Step i sits i / steps of the way along, so "drag 1000" moves 40 pixels a
					// frame and releases on the 25th frame at 1000 to the right, while "drag 0"
					// holds still for half a second.
					Frame(centre + Vector3.right * (float.Parse(words[1]) * i / steps), false, i == steps, false);
				}
				break;
			case "key":
				// Only Escape sets the flag; any other key name still runs one frame with nothing
				// pressed.
				Frame(pointer, false, false, words[1] == "Escape");
				break;
			case "wait":
				// Seconds become whole frames: "wait 1.5" runs 75.
				for (int i = (int)Math.Round(float.Parse(words[1]) / FRAME); i > 0; i--)
				{
					Frame(pointer, false, false, false);
				}
				break;
			case "show":
				Show(words[1]);
				break;
			case "":
				break;
			default:
				Console.WriteLine("unknown command: " + line);
				break;
		}
	}

	/// <summary>
	/// Prints one line per object of that tag: the tag, the index tap accepts, the position to two
	/// decimals, then the text, colour and texture where the object has them.
	/// </summary>
	private static void Show(string tag)
	{
		GameObject[] found = GameObject.FindGameObjectsWithTag(tag);
		for (int i = 0; i < found.Length; i++)
		{
			GameObject obj = found[i];
			string line = string.Format("{0} {1} {2:0.00} {3:0.00}", tag, i, obj.transform.position.x, obj.transform.position.y);
			if (obj.guiText != null) line += " text \"" + obj.guiText.text + "\"";
			if (obj.renderer != null)
			{
				Color c = obj.renderer.material.color;
				line += string.Format(" colour {0:0.000} {1:0.000} {2:0.000} {3:0.000}", c.r, c.g, c.b, c.a);
			}
			if (obj.renderer != null || obj.guiTexture != null)
			{
				// When an object has both a renderer and a GUITexture, the renderer's material
				// texture is printed; a missing texture prints as none.
				Texture texture = obj.renderer != null ? obj.renderer.material.mainTexture : obj.guiTexture.texture;
				line += " texture " + (texture == null ? "none" : texture.name);
			}
			Console.WriteLine(line);
		}
	}
}
