/*
 * Drives the photo game and the ending scenes through scripted scenarios and checks the screen
 * dump, the save files and the scene changes. Starting writes a data.txt whose command line opens
 * the scene under test, followed by six labels. The first three fall through to "worked" and jump
 * to *e, and the last three lead to "failed". The line shown after the scene returns therefore
 * tells which label play went back to. Shoot steps frame by frame until the chance zone shows, and
 * for a miss until it has gone again, then clicks.
 */
using System.IO;
using System.Linq;
using Xunit;

public class PhotoEndingTests
{
	/// <summary>
	/// Prefix of the screen dump line for the message text; the quoted text follows it.
	/// </summary>
	const string Message = "2 label (62,545,1130,120) ";

	// A scenario that starts on one command, then the lines the photo game returns to.
	static Game Starting (string command, System.Action<Game> more = null)
	{
		return Game.Play (x => {
			// Non-empty lines count from ;0 as index 0, so [OnMes] is 1, the command 2, the wait 3
			// and *Return001 4; EachMapHasItsZoneAndItsLabels relies on these indexes.
			x.Write ("data.txt", ";0\n[OnMes]\n" + command + "\n[wait time=100]\n*Return001\n*Return002\n*Return003\nworked\n[jump target=*e]\n"
				+ "*Return004\n*Return005\n*Return006\nfailed\n*e\n[wait time=100]\n;last\n");
			// Lets a caller add files to the same setup; null adds none.
			more?.Invoke (x);
		});
	}

	// Waits for the finder to be inside the chance zone, or to have left it, then takes the photo.
	static string Shoot (Game g, bool inside)
	{
		// Both loops stop after 1000 frames, so a zone that never shows cannot hang the run; the
		// click still happens, and the assertions then fail.
		for (int i = 0; i < 1000 && !g.Screen ().Contains ("map/chance"); i++) {
			g.Run ("frames 1");
		}
		// For a miss this keeps stepping while the zone is shown, so the click lands after it has
		// left; for a hit the loop body never runs.
		for (int i = 0; i < 1000 && !inside && g.Screen ().Contains ("map/chance"); i++) {
			g.Run ("frames 1");
		}
		// Returns the output of the click and two frames, which is where the shutter sound is
		// logged.
		return g.Run ("click 640 360", "frames 2");
	}

	[Fact]
	public void ThePhotoGameCountsDownMovesTheFinderAndGoesOnAtTheResult ()
	{
		using (Game g = Starting ("[Camera map=1]")) {
			Assert.Equal ("Tousatu", g.Scene);
			Assert.Contains ("0 texture (0,0,1280,720) bgimage/ev_01_0", g.Screen ());
			g.Run ("wait 2");
			Assert.Contains ("map/count_", g.Screen ());
			// The whole finder line is kept, position included, so the check below sees that three
			// frames moved it.
			string finder = g.Screen ().Split ('\n').First (l => l.Contains ("map/finder"));
			g.Run ("frames 3");
			Assert.NotEqual (finder, g.Screen ().Split ('\n').First (l => l.Contains ("map/finder")));
			Assert.Contains ("play SE/se015.ogg", Shoot (g, true));
			Assert.Contains ("scene GameMain", g.Run ("wait 3"));
			g.Run (PlayTests.Next);
			Assert.Contains (Message + "\"worked\"", g.Screen ());
		}
	}

	/// <summary>
	/// Map 1 with a hit is covered by the fact above.
	/// </summary>
	[Theory]
	[InlineData (1, false, "failed")]
	[InlineData (2, true, "worked")]
	[InlineData (2, false, "failed")]
	[InlineData (3, true, "worked")]
	[InlineData (3, false, "failed")]
	public void EachMapHasItsZoneAndItsLabels (int map, bool inside, string result)
	{
		using (Game g = Starting ("[Camera map=" + map + "]")) {
			Shoot (g, inside);
			g.Run ("wait 3");
			// A hit returns to *Return00 plus the map, a miss to the map plus three: map 2 gives
			// *Return002 on a hit and *Return005 on a miss.
			string label = (inside ? "*Return00" + map : "*Return00" + (map + 3));
			// Empty lines are dropped before indexing; for map 2 a hit expects text_num 5 and a
			// miss text_num 10 in the second line of savedata99d.
			string[] lines = File.ReadAllText (g.PathOf ("data.txt")).Split ('\n').Where (l => l != string.Empty).ToArray ();
			Assert.Equal ("text_num " + System.Array.IndexOf (lines, label), g.Lines ("SaveData/savedata99d")[1]);
			g.Run (PlayTests.Next);
			Assert.Contains (Message + "\"" + result + "\"", g.Screen ());
		}
	}

	[Fact]
	public void TheEndingCrossFadesItsPicturesThenFadesToTheTitle ()
	{
		using (Game g = Starting ("[end]")) {
			Assert.Equal ("EndingScene", g.Scene);
			Assert.Contains ("0 label (0,0,1280,720) endingdata/ed01", g.Screen ());
			g.Run ("wait 4");
			Assert.Contains ("0 label (0,0,1280,720) endingdata/ed02", g.Screen ());
			// The prefix 0. matches any alpha below one, so the check holds at any point of the
			// old picture's fade.
			Assert.Contains ("-1 texture (0,0,1280,720) endingdata/ed01 color=RGBA(1, 1, 1, 0.", g.Screen ());
			g.Run ("wait 6");
			// A volume under 0.7 shows the music has begun to fade down.
			Assert.True (CreateSoundScript.instanse.CallVol () < 0.7f);
			// A texture with no image name on layer -100 is the black cover; alpha below one means
			// the fade to black is under way.
			Assert.Contains ("-100 texture (0,0,1280,720)  color=RGBA(0, 0, 0, 0.", g.Screen ());
			string o = g.Run ("wait 6");
			Assert.Contains ("stop sound/bg_e2.ogg", o);
			Assert.Contains ("scene GameTitle", o);
		}
		// Return past the last picture starts the same nine seconds; it does not hurry them.
		using (Game g = Starting ("[end]")) {
			// The whole run is 7.5 seconds; if Return hurried the ending, a scene change would
			// appear in the output.
			Assert.DoesNotContain ("scene", g.Run ("wait 1.5", "key Return", "wait 1", "key Return", "wait 5"));
		}
	}

	[Fact]
	public void TheBonusEndingIsRecordedAndEndsOnItsPicture ()
	{
		using (Game g = Starting ("[Ending_SetUp name=harlem]")) {
			// The ending name is recorded in CLF, and its picture is unlocked in DidCG before the
			// ending plays.
			Assert.Contains ("harlem", g.Lines ("SaveData/CLF"));
			Assert.Equal ("EndingScene", g.Scene);
			Assert.Contains ("ev_50_0", g.Lines ("SaveData/DidCG"));
			// A click moves on at once.
			g.Run ("wait 1.5", "click 640 360", "frames 1", "key Return", "frames 1");
			Assert.Contains ("0 label (0,0,1280,720) bgimage/ev_50_0", g.Screen ());
		}
	}
}
