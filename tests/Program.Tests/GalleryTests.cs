/*
 * Walks the title's gallery menu into the CG, scene and sound screens and reads their display
 * lists. The tests cover which entries the SaveData lists unlock, paging past twenty entries,
 * hover highlighting, scene replay and the back, mode and Escape buttons. Each test rewrites data
 * files through the prepare callback before the game starts.
 */
using System.IO;
using System.Linq;
using Xunit;

public class GalleryTests
{
	// The title's Gallery menu, then one of its buttons: CG 1, Scene 2, Sound 3.
	static Game Gallery (int button, System.Action<Game> prepare = null)
	{
		Game g = new Game (prepare);
		// After the title's wait, y 440 opens the gallery menu, and 170 + 90 × button picks CG at
		// 260, Scene at 350 or Sound at 440.
		g.Run ("wait 8", "click 1000 440", "wait 1", "click 1000 " + (170 + 90 * button), "wait 2.5");
		return g;
	}

	static bool Dimmed (Game g, string rect)
	{
		// A nameless texture line ends in a bare space, so this matches only a nameless texture
		// drawn over exactly that rect.
		return g.Screen ().Split ('\n').Contains ("0 texture " + rect + " ");
	}

	[Fact]
	public void UnlockedCGsShowTheirPicturesOneByOne ()
	{
		using (Game g = Gallery (1, x => {
			// Entry 1 holds two pictures and is unlocked, while entry 2's only picture is unseen,
			// so it shows thum_hide.
			x.Write ("recallimage/CGset", "1 ev_01_0\n1 bg01\n2 ev_50_0\n");
			x.Write ("SaveData/DidCG", "ev_01_0\nbg01\n");
		})) {
			Assert.Equal ("CGMode", g.Scene);
			string grid = g.Screen ();
			Assert.Contains ("0 button (323,76,160,90) Thumbnail/thum_ev01 tooltip=5", grid);
			Assert.Contains ("0 button (505,76,160,90) Thumbnail/thum_hide tooltip=6", grid);
			Assert.Contains ("0 label (184,177,50,20) \"66\"", grid);
			Assert.DoesNotContain ("Page_btn", grid);
			g.Run ("click 400 110", "wait 1");
			Assert.Contains ("0 texture (0,0,1280,720) bgimage/ev_01_0", g.Screen ());
			Assert.Contains ("\"1 / 2\"", g.Screen ());
			// Return steps to the entry's second picture; after a short wait, a right click closes
			// the slideshow.
			g.Run ("key Return", "frames 1");
			Assert.Contains ("0 texture (0,0,1280,720) bgimage/bg01", g.Screen ());
			g.Run ("wait 0.3", "rclick 400 110", "wait 2");
			Assert.DoesNotContain ("bgimage/", g.Screen ());
			// A locked entry opens nothing.
			g.Run ("click 585 120", "wait 1");
			Assert.DoesNotContain ("bgimage/", g.Screen ());
			// Escape leaves a slideshow for the title; the next visit shows the CG again.
			g.Run ("click 400 110", "wait 1", "key Escape", "wait 2", "click 1000 260", "wait 2.5", "click 400 110", "wait 1");
			Assert.Contains ("0 texture (0,0,1280,720) bgimage/ev_01_0", g.Screen ());
		}
	}

	[Fact]
	public void FullScreenMovesTheCGGalleryByTheLetterboxAndBack ()
	{
		using (Game g = Gallery (1)) {
			g.Run ("fullscreen", "wait 3");
			Assert.Contains ("0 texture (0,40,1280,720) recallimage/cg_page", g.Screen ());
			g.Run ("fullscreen", "wait 3");
			Assert.Contains ("0 texture (0,0,1280,720) recallimage/cg_page", g.Screen ());
		}
	}

	[Fact]
	public void MoreThanTwentyCGsGetPagesAndEachPageHoversItsOwnEntries ()
	{
		using (Game g = Gallery (1, x => {
			// Entry 21 falls on the second page, and the extra Thum21 line gives it a thumbnail.
			x.Write ("recallimage/CGset", "1 ev_01_0\n21 ev_50_0\n");
			x.Write ("system/syscg", File.ReadAllText (x.PathOf ("system/syscg")) + "Thum21=thum_ev50\n");
			x.Write ("SaveData/DidCG", "ev_50_0\n");
		})) {
			Assert.Contains ("0 button (1075,523,70,30) recallimage/Page_btn2 tooltip=30", g.Screen ());
			// Clicks the centre of the Page_btn2 button at (1075,523,70,30), so entry 21 fills the
			// first slot.
			g.Run ("click 1110 538", "frames 1");
			Assert.Contains ("0 button (323,76,160,90) Thumbnail/thum_ev50 tooltip=5", g.Screen ());
			Assert.True (Dimmed (g, "(323,76,160,90)"));
			g.Run ("move 400 110", "frames 2");
			// Hovering the entry removes its dimming overlay.
			Assert.False (Dimmed (g, "(323,76,160,90)"));
		}
	}

	[Fact]
	public void ASeenSceneReplaysFromItsLabelAndComesBack ()
	{
		// Play marks scene 1 seen at its [SceneEnd].
		using (Game g = PlayTests.SkipUnreadPlay ()) {
			g.Run (PlayTests.ToSeasons);
			Assert.Equal ("1", g.Lines ("SaveData/DidScene")[0]);
			Assert.Equal ("0", g.Lines ("SaveData/DidScene")[1]);
		}
		// Two hundred flags with only the first one set, so scene 1 is seen and scene 2 is not.
		using (Game g = Gallery (2, x => x.Write ("SaveData/DidScene", "1\n" + string.Concat (Enumerable.Repeat ("0\n", 199))))) {
			Assert.Equal ("SceneMode", g.Scene);
			Assert.Contains ("0 button (323,76,160,90) Thumbnail/thum_sc01 tooltip=5", g.Screen ());
			Assert.Contains ("0 texture (505,76,160,90) Thumbnail/thum_hide", g.Screen ());
			Assert.Contains ("0 label (184,177,50,20) \"50\"", g.Screen ());
			// The unseen scene is no button.
			g.Run ("click 585 120", "wait 1");
			Assert.Equal ("SceneMode", g.Scene);
			// The replay opens with its text typing out.
			Assert.Contains ("scene GameMain", g.Run ("click 400 120", "wait 2.5"));
			Assert.Contains ("2 label (62,545,1130,120) \"This　scene", g.Screen ());
			Assert.Contains ("sysimage/btn_save_n", g.Screen ());
			// Two Return presses finish the replay, and the game goes back to SceneMode rather
			// than on with play.
			Assert.Contains ("scene SceneMode", g.Run ("key Return", "frames 4", "key Return", "wait 2"));
		}
	}

	[Fact]
	public void SceneModePageButtonsLightThemselves ()
	{
		using (Game g = Gallery (2)) {
			g.Run ("move 1110 538", "frames 2");
			Assert.Contains ("0 texture (1075,523,70,30) recallimage/Page_btn2_on", g.Screen ());
		}
	}

	[Fact]
	public void ATrackPlaysAndItsButtonStaysLit ()
	{
		using (Game g = Gallery (3)) {
			Assert.Equal ("SoundMode", g.Scene);
			Assert.Contains ("play sound/bgm_recall.ogg", g.Run ("click 655 226", "frames 2"));
			Assert.Contains ("0 texture (505,201,300,50) recallimage/snd_btn_on", g.Screen ());
			// Moving the mouse away shows that the lit state comes from the playing track and not
			// from hovering, while the first button goes back to snd_btn.
			Assert.Contains ("play sound/bg_d3.ogg", g.Run ("click 1037 362", "move 10 10", "wait 1.5"));
			Assert.Contains ("0 texture (887,337,300,50) recallimage/snd_btn_on", g.Screen ());
			Assert.Contains ("0 button (505,201,300,50) recallimage/snd_btn tooltip=7", g.Screen ());
		}
	}

	[Fact]
	public void ModeButtonsMoveBetweenTheScreensAndBackOrEscapeReturnToTheGalleryMenu ()
	{
		using (Game g = Gallery (1)) {
			Assert.Contains ("scene SceneMode", g.Run ("click 767 682", "wait 2.5"));
			Assert.Contains ("scene SoundMode", g.Run ("click 949 682", "wait 2.5"));
			// The screen fades out for a second before the next one loads.
			Assert.DoesNotContain ("scene", g.Run ("click 585 682", "wait 0.5"));
			Assert.Contains ("scene CGMode", g.Run ("wait 2"));
			string o = g.Run ("click 1131 682", "wait 3");
			Assert.Contains ("scene GameTitle", o);
			Assert.Contains ("play sound/bgm_title.ogg", o);
			Assert.Contains ("5 texture (0,0,1280,720) titleimage/titlepage5", g.Screen ());
			Assert.Contains ("5 button (936,239,300,60) titleimage/t_cg tooltip=7", g.Screen ());
			// From the gallery menu on the title, y 440 is Sound.
			g.Run ("click 1000 440", "wait 2.5");
			Assert.Equal ("SoundMode", g.Scene);
			Assert.Contains ("scene GameTitle", g.Run ("key Escape", "wait 2"));
		}
	}
}
