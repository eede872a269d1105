/*
 * Drives the save and load screens from play and from the title, and checks the slot files, slot
 * labels and thumbnails, the page choice and the way back. Press adds a frame after a button so
 * the screen's reply is visible, and Slot turns slot k into a y of 178 plus 120 per slot.
 * AtSaveScreen reaches the second line before opening the save screen with S, so saved slots hold
 * "Now there are two of me." In the bottom bar, 1131 is back, 949 title and 767 load; 540 and 740
 * answer the dialogs Yes and No.
 */
using System.IO;
using System.Linq;
using Xunit;

public class SaveLoadTests
{
	const string Message = "2 label (62,545,1130,120) ";

	// A button, and the frame in which the screen answers it.
	static string[] Press (int x, int y) { return PlayTests.Button (x, y).Append ("frames 1").ToArray (); }

	// Slot k (1 to 4) of the page shown, on either screen.
	static string[] Slot (int k) { return Press (600, 178 + 120 * (k - 1)); }

	// Play, then S on the second line: the save screen.
	static Game AtSaveScreen ()
	{
		Game g = Game.Play ();
		g.Run (PlayTests.Next);
		g.Run ("key S", "wait 2");
		return g;
	}

	[Fact]
	public void ASlotKeepsThePlaceAndBackReturnsToIt ()
	{
		using (Game g = AtSaveScreen ()) {
			Assert.Equal ("SaveScene", g.Scene);
			g.Run (Slot (2));
			g.Run ("frames 2");
			string[] save = g.Lines ("SaveData/savedata02d");
			Assert.Equal ("text_num 12", save[1]);
			Assert.Equal ("from GameMain", save[13]);
			Assert.True (File.Exists (g.PathOf ("SaveData/savedata02t.png")));
			Assert.Contains ("1 label (504,263,470,80) \"Now　there　are　two　of　me.\"", g.Screen ());
			Assert.Contains ("1 texture (328,250,160,90) screenshot", g.Screen ());
			// Back at 1131,682 returns to play at the saved place.
			Assert.Contains ("scene GameMain", g.Run (Press (1131, 682), "wait 3"));
			Assert.Contains (Message + "\"Now　there　are　two　of　me.\"", g.Screen ());
			g.Run (PlayTests.Next);
			Assert.Contains (Message + "\"And　now　we　stand　at　the　edges.\"", g.Screen ());
		}
	}

	[Theory]
	[InlineData ("key S", "saveloadimage/wall_save", 1131)]
	[InlineData ("key C", "bgimage/black", 1100)]
	public void TheSaveAndConfigScreensFollowFullScreenAndPlayComesBackInIt (string key, string wall, int back)
	{
		using (Game g = Game.Play ()) {
			g.Run (key, "wait 2", "fullscreen", "wait 3");
			// In full screen the wall is drawn 40 pixels lower.
			Assert.Contains ("1 texture (0,40,1280,720) " + wall, g.Screen ());
			// The back button moves down by the same 40 pixels, to y 722.
			Assert.Contains ("scene GameMain", g.Run (Press (back, 722), "wait 3"));
			Assert.Contains ("2 button (298,738,90,20) sysimage/btn_auto", g.Screen ());
		}
	}

	[Fact]
	public void LoadingASlotFromPlayAsksThenRestartsThere ()
	{
		using (Game g = AtSaveScreen ()) {
			g.Run (Slot (2));
			g.Run (Press (1131, 682));
			g.Run ("wait 3");
			g.Run (PlayTests.Next);
			g.Run (PlayTests.Next);
			g.Run ("key L", "wait 2");
			Assert.Equal ("LoadScene", g.Scene);
			string page = g.Screen ();
			Assert.Contains ("1 label (504,263,470,80) \"Now　there　are　two　of　me.\"", page);
			Assert.Contains ("1 texture (287,273,10,20) recallimage/num2", page);
			Assert.Contains ("1 texture (328,250,160,90) screenshot", page);
			// An empty slot does nothing.
			g.Run (Slot (1));
			Assert.DoesNotContain ("このデータをロードしますか？", g.Screen ());
			g.Run (Slot (2));
			Assert.Contains ("\"このデータをロードしますか？\"", g.Screen ());
			// No closes the question and stays on the load screen.
			g.Run (Press (740, 405));
			Assert.DoesNotContain ("このデータをロードしますか？", g.Screen ());
			Assert.Equal ("LoadScene", g.Scene);
			g.Run (Slot (2));
			string o = g.Run (Press (540, 405), "wait 3");
			Assert.Contains ("scene GameMain", o);
			Assert.Contains ("play sound/bgm01.ogg", o);
			Assert.Contains (Message + "\"Now　there　are　two　of　me.\"", g.Screen ());
			Assert.Contains ("3 texture (160,120,400,600) fgimage/chara1_a", g.Screen ());
			Assert.Contains ("4 texture (0,0,1280,720) bgimage/bg01", g.Screen ());
			Assert.Contains ("2 label (57,476,200,40) \"Alice\"", g.Screen ());
		}
	}

	[Fact]
	public void TheTitlesLoadHasNoSaveOrBackAndStartsPlayAtTheSlot ()
	{
		using (Game g = AtSaveScreen ()) {
			g.Run (Slot (2));
			g.Run (Press (949, 682));
			// Yes returns to the title; nine seconds pass the logos and movie until the menu
			// shows.
			g.Run (Press (540, 405), "wait 9");
			Assert.Equal ("GameTitle", g.Scene);
			// 1000,260 is the title menu's Load button.
			g.Run ("click 1000 260", "wait 2");
			Assert.Equal ("LoadScene", g.Scene);
			Assert.DoesNotContain ("sl_tosave", g.Screen ());
			Assert.DoesNotContain ("sl_return", g.Screen ());
			g.Run (Slot (2));
			Assert.Contains ("scene GameMain", g.Run (Press (540, 405), "wait 3"));
			Assert.Contains (Message + "\"Now　there　are　two　of　me.\"", g.Screen ());
		}
	}

	[Fact]
	public void PagesShowTheirSlotsAndTheChosenPageIsRemembered ()
	{
		using (Game g = AtSaveScreen ()) {
			// 627 falls inside the page 3 tab at 592,0,70,30.
			g.Run (Press (627, 15));
			Assert.Contains ("button (592,0,70,30) saveloadimage/page3_on", g.Screen ());
			// Page 3, slot 4 is save 12.
			g.Run (Slot (4));
			Assert.True (File.Exists (g.PathOf ("SaveData/savedata12d")));
			Assert.True (File.Exists (g.PathOf ("SaveData/savedata12t.png")));
			g.Run (Press (767, 682));
			g.Run ("wait 2");
			Assert.Equal ("LoadScene", g.Scene);
			string page = g.Screen ();
			Assert.Contains ("texture (592,0,70,30) saveloadimage/page3_on", page);
			Assert.Contains ("1 label (504,503,470,80) \"Now　there　are　two　of　me.\"", page);
			// Slot 12 is drawn as the digit images 1 and 2 side by side.
			Assert.Contains ("1 texture (276,513,10,20) recallimage/num1", page);
			Assert.Contains ("1 texture (293,513,10,20) recallimage/num2", page);
			g.Run (Press (787, 15));
			Assert.Contains ("texture (752,0,70,30) saveloadimage/page5_on", g.Screen ());
			// Page 5 starts at slot 17, whose second digit shows as num7.
			Assert.Contains ("1 texture (293,153,10,20) recallimage/num7", g.Screen ());
		}
	}

	[Fact]
	public void TitleFromTheScreensOfPlayAsksFirst ()
	{
		using (Game g = AtSaveScreen ()) {
			// Title asks first; No keeps the current screen.
			g.Run (Press (949, 682));
			Assert.Contains ("\"タイトルに戻りますか？\"", g.Screen ());
			g.Run (Press (740, 405));
			Assert.Equal ("SaveScene", g.Scene);
			g.Run (Press (767, 682));
			g.Run ("wait 2");
			Assert.Equal ("LoadScene", g.Scene);
			g.Run (Press (949, 682));
			Assert.Contains ("\"タイトルに戻りますか？\"", g.Screen ());
			g.Run (Press (740, 405));
			g.Run ("wait 1");
			Assert.Equal ("LoadScene", g.Scene);
			g.Run (Press (949, 682));
			Assert.Contains ("scene GameTitle", g.Run (Press (540, 405), "wait 2"));
		}
	}

	[Fact]
	public void EscapeGoesBackToWhereThePlayerCameFrom ()
	{
		using (Game g = AtSaveScreen ()) {
			Assert.Contains ("scene GameMain", g.Run ("key Escape", "wait 2"));
			g.Run ("wait 1", "key L", "wait 2");
			Assert.Contains ("scene GameMain", g.Run ("key Escape", "wait 2"));
		}
		// Opened from the title, Escape on the load screen returns to the title.
		using (Game g = TitleTests.AtMenu ()) {
			g.Run ("click 1000 260", "wait 2");
			Assert.Contains ("scene GameTitle", g.Run ("key Escape", "wait 2"));
			// Title from the title's load screen leaves at once.
			g.Run ("wait 7", "click 1000 260", "wait 2");
			Assert.Contains ("scene GameTitle", g.Run (Press (949, 682), "wait 1"));
		}
	}
}
