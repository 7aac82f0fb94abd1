/*
 * Tests three game rules: saving high scores per line, the piece queue's stepping and shifting,
 * and the sounds component's clip lookup, delayed playback and volume. Each test works through the
 * Play base, using its data folder and its Run commands to let time pass.
 */
using System.IO;
using System.Linq;
using ElsaTix.Main;
using ElsaTix.RandomArray;
using TapTrisHigh;
using UnityEngine;
using Xunit;

/// <summary>
/// The rules the game rests on: high scores, the piece queue and the sounds component.
/// </summary>
public class RuleTests : Play
{
	[Fact]
	public void HighscoresKeepTheBestScoreAndTimeOfEachLine()
	{
		Application.persistentDataPath = data;
		Highscore.Instantiate();
		Highscore.UpdateResults(100, 120, 3, true, false);
		Highscore.UpdateResults(50, 100, 3, true, false);
		Highscore.UpdateResults(70, 40, 2, false, false);
		// A better result on the same line replaces the L2 row, so 70 40 becomes 80 30.
		Highscore.UpdateResults(80, 30, 2, false, false);
		// With the last flag true, the result goes to the F row, which is read back at index 40.
		Highscore.UpdateResults(90, 60, 7, false, true);
		string[] lines = Read("Highscores.txt").Split('\n');
		Assert.Equal(new[] { "L1 -1 -1", "T1 -1 -1", "L2 80 30 ", "T2 -1 -1", "L3 -1 -1", "T3 100 380 " }, lines.Take(6));
		Assert.Equal("F 90 60 ", lines[40]);
	}

	[Fact]
	public void QueueStepsTypesAndColoursOnAndPushForwardAppendsARandomPiece()
	{
		ElsaTixsRandomizeArray queue = new ElsaTixsRandomizeArray(4);
		queue.GetFirstInitializers();
		ElsaTixs[] first = queue.colorArray.ToArray();
		int colour = System.Array.IndexOf(ConstantsClass.APPS_COLOR_ARRAY, first[0].c);
		for (int i = 1; i < 4; i++)
		{
			// Types are 1-based and wrap around: a piece of type MAX_RECT_TYPE is followed by type
			// 1, since MAX % MAX + 1 = 1.
			Assert.Equal(first[i - 1].chosen % ConstantsClass.MAX_RECT_TYPE + 1, first[i].chosen);
			// Colours move one place along APPS_COLOR_ARRAY with each piece and wrap around after
			// ten.
			Assert.Equal(ConstantsClass.APPS_COLOR_ARRAY[(colour + i) % 10], first[i].c);
		}
		queue.pushForward();
		// pushForward drops the head and shifts the other three pieces forward one place.
		Assert.Equal(first.Skip(1), queue.colorArray.Take(3));
		Assert.InRange(queue.colorArray[3].chosen, 1, ConstantsClass.MAX_RECT_TYPE);
		Assert.Contains(queue.colorArray[3].c, ConstantsClass.APPS_COLOR_ARRAY);
	}

	[Fact]
	public void SoundsLookUpClipsAndPlayAQueuedSoundAfterItsDelay()
	{
		string wav = Path.Combine(data, "Beep.wav");
		using (BinaryWriter writer = new BinaryWriter(File.Create(wav)))
		{
			// 0.2 s: 200 bytes of 8-bit mono at 1000 bytes a second.
			writer.Write("RIFF"u8);
			// The RIFF size counts the 36 header bytes after this field plus the 200 data bytes.
			writer.Write(36 + 200);
			writer.Write("WAVEfmt "u8);
			writer.Write(16);
			// Format 1 is PCM, written here with one channel.
			writer.Write((short)1);
			writer.Write((short)1);
			writer.Write(1000);
			writer.Write(1000);
			writer.Write((short)1);
			writer.Write((short)8);
			writer.Write("data"u8);
			writer.Write(200);
			writer.Write(new byte[200]);
		}
		Run("start");
		OTSounds sounds = new GameObject("Sounds").AddComponent<OTSounds>();
		AudioClip error = (AudioClip)Resources.Load("Audio/Error");
		sounds.soundClips = new[] {
			new OTSoundClip { name = "Error", clip = error },
			new OTSoundClip { name = "ERROR", clip = (AudioClip)Resources.Load("Audio/Error") },
			new OTSoundClip { name = "Beep", url = "file://" + wav } };
		Run("wait 0.02");
		Assert.Same(error, sounds.lookup["error"].clip);
		Assert.Equal(new[] { "error", "beep" }, sounds.lookup.Keys);
		OTSound beep = new OTSound("BEEP") { delay = 0.1f };
		Run("wait 0.06");
		// At 0.06 s the 0.1 s delay has not yet passed, but by 0.16 s it has.
		Assert.False(beep.isPlaying);
		Run("wait 0.1");
		Assert.True(beep.isPlaying);
		Assert.Equal(new[] { beep }, sounds.sounds);
		Run("wait 0.3");
		// The 0.2 s clip has ended by now, so the sound has left the list.
		Assert.Empty(sounds.sounds);
	}

	[Fact]
	public void SoundsKeepTheVolumeWithinZeroAndOneAndMuteSilencesTheListener()
	{
		Run("start");
		OTSounds sounds = new GameObject("Sounds").AddComponent<OTSounds>();
		sounds.volume = 2;
		Run("wait 0.02");
		// A volume above one is clamped to one and passed on to the listener.
		Assert.Equal((1f, 1f), (sounds.volume, AudioListener.volume));
		sounds.volume = -1;
		Run("wait 0.02");
		Assert.Equal((0f, 0f), (sounds.volume, AudioListener.volume));
		sounds.volume = 0.5f;
		sounds.mute = true;
		Run("wait 0.02");
		// Mute sets the listener to zero, while the stored 0.5 stays and comes back on unmute.
		Assert.Equal(0f, AudioListener.volume);
		sounds.mute = false;
		Run("wait 0.02");
		Assert.Equal(0.5f, AudioListener.volume);
	}
}
