/*
 * Tests start from an empty data folder, or from a Data.txt written by hand, and check the menu's
 * save files, activity calls, scene loads and textures. Buttons slide in, so each test waits a
 * second after start before tapping.
 */
using System.Linq;
using Xunit;

/// <summary>
/// The main menu, the mode picker, the level grid and the how-to-play pages.
/// </summary>
public class MenuTests : Play
{
	[Fact]
	public void FirstStartWritesTheSaveFilesAndSlidesTheButtonsIn()
	{
		// The first start writes every save file: the three board files as null, Data.txt as "true
		// 1 1 true", and Highscores.txt running L1, T1, L2 and on to T20 and F, all "-1 -1".
		string printed = Run("start", "wait 1");
		Assert.All(new[] { "Indicators.txt", "Puzzles.txt", "Scores.txt" }, file => Assert.Equal("null", Read(file)));
		Assert.Equal("true 1 1 true", Read("Data.txt"));
		Assert.StartsWith("L1 -1 -1\nT1 -1 -1\nL2 -1 -1\n", Read("Highscores.txt"));
		Assert.EndsWith("\nT20 -1 -1\nF -1 -1", Read("Highscores.txt"));
		Assert.Contains("activity PutLayout h\nactivity StartMusic h\n", printed);
		Assert.EndsWith("texture Game_06", Show("Sound")[0]);
		Assert.Equal(new[] { "HOW TO PLAY", "STATISTICS", "START GAME" }, Show("Words").Select(line => line.Split('"')[1]));
		// Each button ends at x 0 once it has slid in.
		Assert.All(new[] { "StartGame", "Store", "How" }, tag => Assert.StartsWith(tag + " 0 0.00 ", Show(tag)[0]));
	}

	[Fact]
	public void SoundTapFlipsTheSettingTheIconAndTheMusic()
	{
		Run("start", "wait 1");
		// Each tap flips Data.txt's first field, switches the icon between Game_06 and Game_02 and
		// turns the music off or on.
		Assert.Contains("activity EndMusic h", Run("tap Sound"));
		Assert.Equal("false 1 1 true", Read("Data.txt"));
		Assert.EndsWith("texture Game_02", Show("Sound")[0]);
		Assert.Contains("activity StartMusic h", Run("tap Sound"));
		Assert.Equal("true 1 1 true", Read("Data.txt"));
		Assert.EndsWith("texture Game_06", Show("Sound")[0]);
	}

	[Theory]
	[InlineData("Store", "activity StartScores L1 -1 -1\nT1 -1 -1\n")]
	[InlineData("Facebook", "activity StartConnection \n")]
	[InlineData("Full", "activity LinkToFull h\n")]
	public void MenuLinksCallTheActivityAndStayOnTheMenu(string button, string call)
	{
		Run("start", "wait 1");
		string printed = Run("tap " + button, "wait 1");
		Assert.StartsWith(call, printed);
		// None of the three buttons loads a scene.
		Assert.DoesNotContain("scene", printed);
	}

	[Fact]
	public void StartGameAndHowLoadTheirScenesAndALongPressIsNoTap()
	{
		Run("start", "wait 1");
		// "drag 0" holds the pointer still at the centre for half a second and "touch -12 0"
		// presses at (160, 400); neither counts as a tap, so no scene loads.
		Assert.DoesNotContain("scene", Run("drag 0", "wait 1", "touch -12 0", "wait 1"));
		Assert.Contains("scene Modes", Run("tap StartGame", "wait 1"));
		Assert.Contains("scene HowToPlay", Run("start", "wait 1", "tap How", "wait 1"));
	}

	[Theory]
	[InlineData("tap StartGame", "scene Levels", 3)]
	[InlineData("tap Store", "scene Levels", 2)]
	[InlineData("tap How", "scene TetrisBlockNormal", 25 * 8)]
	[InlineData("key Escape", "scene MainScreen", 0)]
	public void ModePickerOpensTheChosenMode(string command, string scene, int cells)
	{
		// Fields 3 and 2 give the grids that StartGame and Store open 3 and 2 cells, while How
		// opens the 25 by 8 dash board and Escape returns to the menu.
		Save("Data.txt", "true 3 2 true");
		Run("start", "wait 1", "tap StartGame", "wait 1", "drag 0", "touch -12 -8");
		Assert.Contains(scene, Run(command, "wait 1"));
		Assert.Equal(cells, Show("HighlightBoxes").Length);
	}

	[Fact]
	public void LevelGridShowsTheUnlockedLevelsAndOpensTheTappedOne()
	{
		Save("Data.txt", "true 3 1 true");
		string[] open = { "start", "wait 1", "tap StartGame", "wait 1", "tap StartGame", "wait 1.5" };
		Run(open);
		// The grid shows one texture per unlocked level, Game1_1 to Game1_3, and level 3 opens an
		// 8 by 4 board.
		Assert.Equal(new[] { "Game1_1", "Game1_2", "Game1_3" }, Show("HighlightBoxes").Select(line => line.Split(' ').Last()));
		Assert.Contains("scene TetrisBlockNormal", Run("tap HighlightBoxes 2", "wait 1"));
		Assert.Equal(8 * 4, Show("HighlightBoxes").Length);
		// Home and Escape on the level grid both return to Modes; Split keeps only what was
		// printed after the grid loaded.
		Assert.Contains("scene Modes", Run(open.Concat(new[] { "tap Home", "wait 1" }).ToArray()).Split("scene Levels")[1]);
		Assert.Contains("scene Modes", Run(open.Concat(new[] { "key Escape", "wait 1" }).ToArray()).Split("scene Levels")[1]);
	}

	[Fact]
	public void HowToFlipsThroughThePictures()
	{
		Run("start", "wait 1", "tap How", "wait 1.5");
		Assert.EndsWith("texture Game2_1", Show("Picture")[0]);
		Run("tap Right", "wait 1.5", "drag 0", "wait 1.5");
		Assert.EndsWith("texture Game2_2", Show("Picture")[0]);
		Run("tap Left", "wait 1.5", "tap Left", "wait 1.5");
		Assert.EndsWith("texture Game2_1", Show("Picture")[0]);
		// Five Right taps without waits end back on the first picture.
		Run("tap Right", "tap Right", "tap Right", "tap Right", "tap Right", "wait 1.5");
		Assert.EndsWith("texture Game2_1", Show("Picture")[0]);
		Assert.Contains("scene MainScreen", Run("tap Home", "wait 1"));
		// Escape on the how-to pages also returns to the menu.
		Assert.Contains("scene MainScreen", Run("wait 1", "tap How", "wait 1.5", "key Escape", "wait 1").Split("scene HowToPlay")[1]);
	}
}
