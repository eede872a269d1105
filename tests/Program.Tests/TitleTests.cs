/*
 * Boots the game with new Game and checks the title sequence: the save files written on first
 * start, the edit flag, logos, music and movie, the menu buttons under pointer and keys, the
 * gallery, exit and full screen. AtMenu waits the eight seconds after which the menu is open, and
 * the other test classes start from it. Quitting is read from Engine.HasQuit.
 */
using System.IO;
using System.Linq;
using UnityEngine;
using Xunit;

public class TitleTests
{
	// Logos, then one second, then two seconds of movie: the menu is open after eight seconds.
	internal static Game AtMenu ()
	{
		Game g = new Game ();
		g.Run ("wait 8");
		return g;
	}

	[Fact]
	public void BootWritesTheSaveFilesAndOpensTheTitle ()
	{
		using (Game g = new Game ()) {
			g.Run ("frames 3");
			Assert.Equal ("GameTitle", g.Scene);
			// SystemData holds ten setting lines; 0.7 matches the music volume that plays use.
			Assert.Equal (new[] { "True", "True", "2", "2", "True", "False", "True", "0.7", "1", "1" }, g.Lines ("SaveData/SystemData"));
			string[] log = g.Lines ("SaveData/BackLog");
			// BackLog starts as 100 empty entries followed by a last line of 1.
			Assert.Equal (Enumerable.Repeat ("0 empty empty", 100).Append ("1"), log);
			Assert.Equal (Enumerable.Repeat ("0", 200), g.Lines ("SaveData/DidScene"));
			Assert.True (File.Exists (g.PathOf ("SaveData/DidCG")));
		}
	}

	[Fact]
	public void TheEditFlagStartsThePlayAndIsCleared ()
	{
		// A system/ed of True written before boot starts play at once and is rewritten as false.
		using (Game g = new Game (x => File.WriteAllText (x.PathOf ("system/ed"), "True\n"))) {
			Assert.Contains ("scene GameMain", g.Run ("frames 4"));
			Assert.Equal (new[] { "false" }, g.Lines ("system/ed"));
		}
		// A start in full screen reads it after the resize.
		using (Game g = new Game (x => File.WriteAllText (x.PathOf ("system/ed"), "True\n"))) {
			// In full screen the flag is only read after the resize, so six frames are needed.
			Assert.Contains ("scene GameMain", g.Run ("fullscreen", "frames 6"));
		}
	}

	[Fact]
	public void LogosMusicAndMovieLeadToTheMenu ()
	{
		using (Game g = new Game ()) {
			g.Run ("wait 1");
			Assert.Contains ("titleimage/titlepage1", g.Screen ());
			// A click moves past the first logo.
			g.Run ("click 10 10", "wait 1.5");
			Assert.Contains ("titleimage/titlepage2", g.Screen ());
			string o = g.Run ("wait 1");
			Assert.Contains ("play sound/bgm_title.ogg volume=0.7", o);
			Assert.Contains ("movie video/title.ogv", o);
			Assert.Contains ("texture (0,0,1280,720) video/title.ogv", g.Screen ());
			Assert.DoesNotContain ("button", g.Screen ());
			// 2.1 seconds is just past the two-second movie, after which the buttons appear.
			g.Run ("wait 2.1");
			Assert.Contains ("button (936,149,300,60) titleimage/t_start tooltip=1", g.Screen ());
		}
	}

	[Fact]
	public void ReturnOrAClickSkipsTheMovieAndTheClickPressesNoButton ()
	{
		using (Game g = new Game ()) {
			g.Run ("wait 5.5", "key Return", "frames 1");
			Assert.Contains ("titleimage/t_start", g.Screen ());
		}
		using (Game g = new Game ()) {
			// The click at 6.5 seconds lands on Start but only skips the movie; the second click
			// starts play.
			g.Run ("wait 6.5", "click 1000 170", "wait 1");
			Assert.Equal ("GameTitle", g.Scene);
			Assert.Contains ("titleimage/t_start", g.Screen ());
			Assert.Contains ("scene GameMain", g.Run ("click 1000 170", "wait 1"));
		}
	}

	[Fact]
	public void HoverLightsAButtonAndPlaysTheOverSound ()
	{
		using (Game g = AtMenu ()) {
			string o = g.Run ("move 1000 170", "frames 2");
			Assert.Contains ("play SE/sys_over.ogg", o);
			Assert.Contains ("titleimage/t_start_on", g.Screen ());
			g.Run ("move 10 10", "wait 0.5");
			Assert.DoesNotContain ("t_start_on", g.Screen ());
		}
	}

	[Fact]
	public void ArrowsAndReturnChooseAButton ()
	{
		using (Game g = AtMenu ()) {
			// The first arrow selects Start; two more move to Config.
			Assert.Contains ("scene GameConfig", g.Run ("key DownArrow", "key DownArrow", "key DownArrow", "key Return", "wait 1"));
			using (Game h = AtMenu ()) {
				// With nothing selected, Up then Down lands on Load.
				Assert.Contains ("scene LoadScene", h.Run ("key UpArrow", "key DownArrow", "key Return", "wait 1"));
			}
		}
	}

	[Fact]
	public void GallerySlidesToItsMenuAndBackReturns ()
	{
		using (Game g = AtMenu ()) {
			g.Run ("click 1000 440", "frames 1");
			// One frame in, the gallery button is still sliding, at x 1002.67.
			Assert.Contains ("texture (1002.67,419,300,60) titleimage/t_gallery_on", g.Screen ());
			g.Run ("wait 1");
			string gallery = g.Screen ();
			Assert.Contains ("button (936,239,300,60) titleimage/t_cg tooltip=7", gallery);
			Assert.Contains ("button (936,509,300,60) titleimage/t_back", gallery);
			Assert.DoesNotContain ("t_start", gallery);
			g.Run ("click 1000 530", "wait 1");
			Assert.Contains ("button (936,149,300,60) titleimage/t_start tooltip=1", g.Screen ());
		}
	}

	[Fact]
	public void ExitAsksFirstNoReturnsToTheMenuYesQuits ()
	{
		using (Game g = AtMenu ()) {
			g.Run ("key Escape", "frames 1");
			Assert.Contains ("label (400,300,480,60) \"ゲームを終了しますか？\"", g.Screen ());
			// No closes the question and the menu stays.
			g.Run ("click 740 405", "frames 1");
			Assert.DoesNotContain ("ゲームを終了しますか？", g.Screen ());
			Assert.Contains ("button (936,509,300,60) titleimage/t_exit", g.Screen ());
			// 1000,530 hits the exit button, which sits where the gallery's back button does.
			g.Run ("click 1000 530", "frames 2");
			Assert.Contains ("ゲームを終了しますか？", g.Screen ());
			g.Run ("click 540 405");
			Assert.True (Engine.HasQuit);
		}
	}

	[Fact]
	public void FullScreenTakesTheMonitorsShapeAndComesBack ()
	{
		using (Game g = AtMenu ()) {
			g.Run ("fullscreen", "frames 20");
			// The black cover on layer -100 spans the new width during the resize.
			Assert.Contains ("-100 texture (0,0,", g.Screen ());
			g.Run ("wait 3");
			// In full screen the picture and the buttons are drawn 40 pixels lower, so Start moves
			// from 149 to 189.
			Assert.Contains ("texture (0,40,1280,720) titleimage/titlepage2", g.Screen ());
			Assert.Contains ("button (936,189,300,60) titleimage/t_start", g.Screen ());
			g.Run ("fullscreen", "wait 3");
			Assert.Contains ("button (936,149,300,60) titleimage/t_start", g.Screen ());
		}
	}
}
