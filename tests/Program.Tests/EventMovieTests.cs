/*
 * Checks that events play movies where a background would be, either looping or as a once-through
 * clip followed by a loop. It also checks that switching to full screen moves every drawing down
 * by the letterbox and back.
 */
using System.IO;
using Xunit;

public class EventMovieTests
{
	// A movie's file may end in _ani, _Ani or _ANI.
	[Theory]
	[InlineData ("_ani")]
	[InlineData ("_Ani")]
	public void EventsPlayTheirMoviesInPlaceOfTheBackground (string ani)
	{
		using (Game g = PlayTests.SkipUnreadPlay (x => {
			// Runs before the game starts and renames each movie file in the game's video folder
			// to carry the suffix under test.
			foreach (string f in Directory.GetFiles (x.PathOf ("video"), "*_ani.ogv")) {
				File.Move (f, f.Replace ("_ani", ani));
			}
		})) {
			g.Run (PlayTests.ToSeasons);
			g.Run ("click 640 245", "wait 2");
			string o = g.Run (PlayTests.Next, "wait 1");
			// The movie file the game opens keeps the renamed suffix.
			Assert.Contains ("movie video/ev_13_a" + ani + ".ogv", o);
			Assert.Contains ("4 texture (0,0,1280,720) video/ev_13_a" + ani + ".ogv", g.Screen ());
			// It loops.
			g.Run ("wait 3");
			Assert.Contains ("video/ev_13_a" + ani + ".ogv", g.Screen ());
			// With flash, the first movie plays once, then the second loops.
			o = g.Run (PlayTests.Next, "wait 1");
			Assert.Contains ("movie video/ev_12_a1" + ani + ".ogv", o);
			Assert.Contains ("movie video/ev_12_a2" + ani + ".ogv", o);
			// Depth 4 is the background layer, so the movie takes the background's place at full
			// screen size.
			Assert.Contains ("4 texture (0,0,1280,720) video/ev_12_a1" + ani + ".ogv", g.Screen ());
			g.Run ("wait 2");
			Assert.Contains ("4 texture (0,0,1280,720) video/ev_12_a2" + ani + ".ogv", g.Screen ());
			g.Run ("wait 3");
			Assert.Contains ("video/ev_12_a2" + ani + ".ogv", g.Screen ());
		}
	}

	[Fact]
	public void FullScreenMovesPlayByTheLetterboxAndBack ()
	{
		using (Game g = Game.Play ()) {
			g.Run ("fullscreen", "wait 3");
			string full = g.Screen ();
			// In full screen every y is 40 px lower than in the window while x and sizes stay the
			// same; for example, the background moves from (0,0) to (0,40) and the character from
			// y 120 to y 160.
			Assert.Contains ("4 texture (0,40,1280,720) bgimage/bg01", full);
			Assert.Contains ("3 texture (440,160,400,600) fgimage/chara1_a", full);
			Assert.Contains ("2 texture (37,570,1200,160) sysimage/mes_win", full);
			Assert.Contains ("2 button (298,738,90,20) sysimage/btn_auto", full);
			g.Run ("fullscreen", "wait 3");
			string window = g.Screen ();
			Assert.Contains ("4 texture (0,0,1280,720) bgimage/bg01", window);
			Assert.Contains ("3 texture (440,120,400,600) fgimage/chara1_a", window);
			Assert.Contains ("2 texture (37,530,1200,160) sysimage/mes_win", window);
		}
	}
}
