/*
 * Each test saves a board, a queue and a Scores.txt line through Resume and lets the menu resume
 * them. It then drives taps, drags and waits and checks cell letters, texts and save files. Cell
 * indexes run down each column in turn, so on a 4 by 4 board cell 5 is column 1, row 1.
 */
using System.Linq;
using Xunit;

/// <summary>
/// The board: the piece queue, placing, rotating and discarding pieces, scrolling, the clock, the
/// pause card and the results. Cells are listed column by column, rows going down; the front
/// piece's preview is the last nine Indicators, column by column, rows going up.
/// </summary>
public class BoardTests : Play
{
	/// <summary>
	/// Score 0, no discards, 500 seconds, level 0, and neither dash nor timed mode.
	/// </summary>
	private const string LEVEL_MODE = "0,0,500,0,False,False";

	[Fact]
	public void MenuResumesTheSavedBoardQueueScoreAndClock()
	{
		// A 4 by 4 board with cell 5 red, timed mode at 480 seconds and score 75; Resume already
		// waits one second.
		string printed = Resume(4, 4, Queue(1, 2, 3, 4), "75,2,480,0,False,True", 5);
		Assert.Contains("scene MainScreen\n", printed);
		Assert.Contains("scene TetrisBlockNormal\n", printed);
		Assert.Equal(".....r..........", Cells("HighlightBoxes"));
		// Substring(27) is the front piece's preview, the last nine of the 36 Indicators.
		Assert.Equal(".bk.bb...", Cells("Indicators").Substring(27));
		Assert.Equal("75", Text("Points"));
		Run("wait 0.5");
		Assert.Equal("479", Text("Time1"));
		Assert.Equal("75,2,479,0,False,True", Read("Scores.txt"));
	}

	[Fact]
	public void QueueShowsFourPiecesOfFourCellsEachWithABlackAnchor()
	{
		Run("start", "wait 1", "tap StartGame", "wait 1", "tap StartGame", "wait 1.5", "tap HighlightBoxes 0", "wait 1");
		string indicators = Cells("Indicators");
		Assert.Equal(36, indicators.Length);
		for (int group = 0; group < 4; group++)
		{
			string cells = indicators.Substring(group * 9, 9);
			// Nine cells less five empty and one black anchor leaves three blue, so each piece has
			// four cells.
			Assert.Equal((1, 5), (cells.Count(c => c == 'k'), cells.Count(c => c == '.')));
		}
	}

	[Fact]
	public void TapPlacesTheFrontPieceUnderItsAnchorOrPlaysError()
	{
		Resume(4, 4, Queue(2, 1, 1, 1), LEVEL_MODE);
		Assert.Equal("bbk.b....", Cells("Indicators").Substring(27));
		Run("tap HighlightBoxes 0");
		// The T piece at cell 0 fills cells 0, 1, 2 and 5 (column 0 rows 0 to 2, column 1 row 1)
		// and scores 25, and the three type 1 pieces move up the queue.
		Assert.Equal("bbb..b..........", Cells("HighlightBoxes"));
		Assert.Equal("25", Text("Points"));
		Assert.StartsWith("1,0,0,1,1\n1,0,0,1,1\n1,0,0,1,1\n", Read("Indicators.txt"));
		Assert.StartsWith("4,4\n0,0,1,1\n", Read("Puzzles.txt"));
		Assert.StartsWith("25,0,500,", Read("Scores.txt"));
		string puzzle = Read("Puzzles.txt");
		// The same tap again lands on filled cells: only the error sound prints, and the board,
		// score and Puzzles.txt stay as they were.
		Assert.Equal("sound Error\n", Run("tap HighlightBoxes 0"));
		Assert.Equal("bbb..b..........", Cells("HighlightBoxes"));
		Assert.Equal("25", Text("Points"));
		Assert.Equal(puzzle, Read("Puzzles.txt"));
	}

	[Fact]
	public void PlacementsAtTheBottomAndRightEdgesFitOrAreRefused()
	{
		Resume(4, 4, Queue(1, 1, 1, 1), LEVEL_MODE);
		// The O piece needs two rows and two columns. At cell 3 it runs off the bottom and at cell
		// 12 off the right, while cells 2 and 8 fill 2, 3, 6, 7 and 8, 9, 12, 13, at 25 points
		// each.
		Assert.Equal("sound Error\n", Run("tap HighlightBoxes 3"));
		Run("tap HighlightBoxes 2");
		Assert.Equal("sound Error\n", Run("tap HighlightBoxes 12"));
		Run("tap HighlightBoxes 8");
		Assert.Equal("..bb..bbbb..bb..", Cells("HighlightBoxes"));
		Assert.Equal("50", Text("Points"));
	}

	[Fact]
	public void RotateTurnsTheFrontPieceAQuarterTurnForThePlacement()
	{
		Resume(4, 4, Queue(2, 1, 1, 1), LEVEL_MODE);
		Run("tap Rotate");
		Assert.Equal(".k..bb.b.", Cells("Indicators").Substring(27));
		Run("tap HighlightBoxes 1");
		// After the quarter turn, the T placed at cell 1 covers cells 1, 4, 5 and 9.
		Assert.Equal(".b..bb...b......", Cells("HighlightBoxes"));
	}

	[Fact]
	public void RemoveDiscardsTheFrontPiece()
	{
		Resume(4, 4, Queue(1, 2, 3, 4), LEVEL_MODE);
		Run("tap Remove");
		// The discard drops type 1 from the front, counts one discard and leaves the score at 0.
		Assert.StartsWith(Queue(2, 3, 4), Read("Indicators.txt"));
		Assert.StartsWith("0,1,500,", Read("Scores.txt"));
		Assert.Equal("0", Text("Points"));
	}

	[Fact]
	public void DragScrollsAWideBoardUntilItsEnds()
	{
		Resume(25, 8, Queue(1, 1, 1, 1), "0,0,0,0,True,False");
		// Reads the x coordinate, the third field of a show line.
		float X(string tag, int n) => float.Parse(Show(tag)[n].Split(' ')[2]);
		// 1000 pixels are 25 world units. The board stops at its end, so a second drag leaves the
		// last cell in place, and two drags back bring the first cell to between -10.55 and 0.
		Run("drag 1000");
		float last = X("HighlightBoxes", 199);
		Assert.InRange(last, 0, 11.85f);
		Assert.InRange(X("Seperators", 0), -40, -11);
		Assert.True(X("Slider", 0) > 0);
		Run("drag 1000");
		Assert.Equal(last, X("HighlightBoxes", 199));
		Run("drag -1000", "drag -1000");
		Assert.InRange(X("HighlightBoxes", 0), -10.55f, 0);
	}

	[Theory]
	[InlineData("0,0,500,0,False,True", "499")]
	[InlineData("0,0,0,0,True,False", "1")]
	[InlineData(LEVEL_MODE, "")]
	public void ClockCountsDownInTimedModeAndUpInDashMode(string scores, string time)
	{
		Resume(4, 4, Queue(1, 1, 1, 1), scores);
		Run("wait 0.5");
		// Timed mode counts down from 500 to 499, dash mode counts up from 0 to 1, and level mode
		// shows no time.
		Assert.Equal(time, Text("Time1"));
	}

	[Fact]
	public void TimedModeEndsTheLevelAtZero()
	{
		Resume(4, 4, Queue(1, 1, 1, 1), "0,0,1,0,False,True");
		Run("wait 0.5");
		// With 1 second on the clock, the results text is still empty after the half second and
		// appears only after one more second.
		Assert.Equal("", Text("FinalText"));
		Run("wait 1");
		Assert.Equal("Final Score", Text("FinalText"));
	}

	[Fact]
	public void PauseCardStopsTheClockAndOffersSoundHomeAndReturn()
	{
		Resume(4, 4, Queue(1, 1, 1, 1), "0,0,500,0,False,True");
		// The pause card's Return1 ends at y -3 and the clock holds during the wait. Sound1 ends
		// the music and writes false first in Data.txt, Return1 restarts the clock, and Home1 goes
		// to the menu with Puzzles.txt reset to null.
		Run("tap Pause", "wait 1");
		Assert.StartsWith("Return1 0 -3.00 ", Show("Return1")[0]);
		string time = Text("Time1");
		Run("wait 2");
		Assert.Equal(time, Text("Time1"));
		Assert.Contains("activity EndMusic h", Run("tap Sound1"));
		Assert.StartsWith("false ", Read("Data.txt"));
		Run("tap Return1", "wait 1.5");
		Assert.NotEqual(time, Text("Time1"));
		Run("key Escape", "wait 1");
		Assert.Contains("scene MainScreen", Run("tap Home1", "wait 1"));
		Assert.Equal("null", Read("Puzzles.txt"));
	}

	[Fact]
	public void CompleteShowsTheResultsAndItsButtonsWork()
	{
		Resume(4, 4, Queue(1, 1, 1, 1), "100,2,500,0,False,False", 0, 1, 2, 3);
		Run("tap Complete", "wait 1");
		// With cells 0 to 3 filled, 12 stay empty: 100 points, -240 for the gaps at 20 each, -10
		// for two discards, so 100 - 240 - 10 = -150.
		Assert.Equal(new[] { "100", "-240", "-10", "-150" }, new[] { "ScorePopup", "OmitPopup", "RemovePopup", "FinalPopup" }.Select(Text));
		// A board that is not full offers redo, and NextLevel reloads the level with an empty
		// board.
		Assert.EndsWith("texture redo", Show("NextLevel")[0]);
		Assert.StartsWith("activity postToFacebook I have scored -150 in TapTris.", Run("tap ShareTag"));
		Assert.Contains("scene TetrisBlockNormal", Run("tap NextLevel", "wait 1"));
		Assert.Equal("................", Cells("HighlightBoxes"));
		Assert.Contains("scene MainScreen", Run("wait 1", "tap Complete", "wait 1", "tap ReturnHome", "wait 1"));
	}

	[Fact]
	public void FillingTheBoardUnlocksTheNextLevelAndRecordsTheScore()
	{
		// Only cells 0, 1, 4 and 5 are empty, and the O piece at cell 0 fills them exactly.
		Resume(4, 4, Queue(1, 1, 1, 1), LEVEL_MODE, 2, 3, 6, 7, 8, 9, 10, 11, 12, 13, 14, 15);
		Run("tap HighlightBoxes 0", "wait 1");
		Assert.Equal("25", Text("FinalPopup"));
		// The full board raises Data.txt's second field to 2 and records L1 with score 25 and 500
		// seconds.
		Assert.StartsWith("true 2 1 true", Read("Data.txt"));
		Assert.StartsWith("L1 25 500 \n", Read("Highscores.txt"));
		Assert.EndsWith("texture next", Show("NextLevel")[0]);
		Assert.Contains("scene TetrisBlockNormal", Run("tap NextLevel", "wait 1"));
		Assert.Contains("\nL2 -1 -1\n", Read("Highscores.txt"));
		// The next level's board has 24 cells.
		Assert.Equal(6 * 4, Show("HighlightBoxes").Length);
	}
}
