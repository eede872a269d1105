/*
 * Plays the default scenario through the Game harness with keys, clicks, wheel turns and waits,
 * and checks text typing, characters, backgrounds, sound, choices, auto and skip, the backlog,
 * quick save and the confirmation dialogs. The step lists Next, Button, Skip, ToSeasons and
 * ToLastChoice are shared, so SaveLoadTests and PhotoEndingTests replay the same input. SkipUnread
 * writes Game.SkipUnread into SaveData/SystemData before boot, so held Ctrl passes unread lines.
 * Plain Game.Play stops a skip at the first unread line. Screen gives one line per drawn item,
 * with layer, kind, rectangle and content, and Run returns the sounds played or stopped and the
 * scene changes.
 */
using System.IO;
using System.Linq;
using Xunit;

public class PlayTests
{
	const string Message = "2 label (62,545,1130,120) ";
	// The next line, shown whole: Return runs it, a second Return ends its typing.
	internal static readonly string[] Next = { "key Return", "frames 4", "key Return", "frames 4" };

	// A button in play is pointed at before it is clicked, as a hand does; a click elsewhere moves the text on.
	internal static string[] Button (int x, int y)
	{
		// The two frames between move and click let the hover register first; without them the
		// press can miss the button.
		return new[] { "move " + x + " " + y, "frames 2", "click " + x + " " + y };
	}

	[Fact]
	public void StartFadesOutThenTextTypesOutAClickShowsTheRestThenTheNextLine ()
	{
		using (Game g = new Game ()) {
			// Eight seconds reach the menu, as in TitleTests.AtMenu; 1000,170 falls inside the
			// Start button at 936,149,300,60.
			Assert.Contains ("play SE/sys_start.ogg", g.Run ("wait 8", "click 1000 170", "wait 0.4"));
			Assert.Contains ("-100 texture (0,0,1280,720)  color=RGBA(0, 0, 0, 0.", g.Screen ());
			g.Run ("wait 0.6");
			Assert.Equal ("GameMain", g.Scene);
			Assert.Contains (Message + "\"He", g.Screen ());
			// Only the start has typed by the end of the fade, so the end of the line is still
			// missing.
			Assert.DoesNotContain ("Alice.\"", g.Screen ());
			g.Run ("click 640 400", "frames 4");
			// Words in the text are joined by full-width spaces, as in every expected line here.
			Assert.Contains (Message + "\"Hello,　I　am　Alice.\"", g.Screen ());
			Assert.Contains ("2 label (57,476,200,40) \"Alice\"", g.Screen ());
			g.Run ("key Return", "wait 3");
			Assert.Contains (Message + "\"Now　there　are　two　of　me.\"", g.Screen ());
			// A wheel turn of -1 also moves the text on.
			g.Run ("wheel -1", "wait 3.5");
			Assert.Contains (Message + "\"And　now　we　stand　at　the　edges.\"", g.Screen ());
		}
	}

	[Fact]
	public void CharactersShowAtTheirPlacesAndHide ()
	{
		using (Game g = Game.Play ()) {
			Assert.Contains ("3 texture (440,120,400,600) fgimage/chara1_a", g.Screen ());
			Assert.Contains ("3 texture (590,220,100,40) fgimage/chara1_a_01/", g.Screen ());
			g.Run (Next);
			string two = g.Screen ();
			// The centre place is cleared once two copies stand at left and right.
			Assert.DoesNotContain ("(440,120,400,600)", two);
			Assert.Contains ("3 texture (160,120,400,600) fgimage/chara1_a", two);
			Assert.Contains ("3 texture (720,120,400,600) fgimage/chara1_a", two);
			g.Run (Next);
			string edges = g.Screen ();
			Assert.Contains ("3 texture (40,120,400,600) fgimage/chara1_a", edges);
			Assert.Contains ("3 texture (840,120,400,600) fgimage/chara1_a", edges);
			Assert.DoesNotContain ("(160,120,400,600)", edges);
		}
	}

	[Fact]
	public void AnEventChangesTheBackgroundFadesTheOldOneAndUnlocksItsCG ()
	{
		using (Game g = Game.Play ()) {
			Assert.Contains ("4 texture (0,0,1280,720) bgimage/bg01", g.Screen ());
			// Two whole lines, then Return on the third starts the event; eight frames catch the
			// cross fade in progress.
			g.Run (Next.Concat (Next).Append ("key Return").Append ("frames 8").ToArray ());
			string fading = g.Screen ();
			Assert.Contains ("4 texture (0,0,1280,720) bgimage/ev_01_0", fading);
			Assert.Contains ("-1 texture (0,0,1280,720) bgimage/bg01 color=RGBA(1, 1, 1, 0.", fading);
			Assert.Contains ("ev_01_0", g.Lines ("SaveData/DidCG"));
			g.Run ("wait 1");
			// After one more second the fade is over and the old background is gone.
			Assert.DoesNotContain ("bg01", g.Screen ());
		}
	}

	[Fact]
	public void MusicEffectsAndVoicesPlayAndStop ()
	{
		// The skip setting is written before boot because ToLastChoice below needs Ctrl to pass
		// unread lines.
		using (Game g = new Game (x => x.Write ("SaveData/SystemData", Game.SkipUnread))) {
			string o = g.Run ("wait 8", "click 1000 170", "wait 3");
			Assert.Contains ("play sound/bgm01.ogg volume=0.7", o);
			Assert.Contains ("play voice/v001.ogg volume=1", o);
			o = g.Run ("key Return", "key Return", "frames 4", "key Return");
			Assert.Contains ("play SE/se01.ogg", o);
			Assert.Contains ("stop SE/se01.ogg", o);
			// Skip to the last choice; its fourth answer passes [stbgm].
			o = g.Run (ToLastChoice, "click 640 335", "frames 2");
			Assert.Contains ("stop sound/bgm01.ogg", o);
		}
	}

	// With the unread-skip setting off, held Ctrl runs to the next choice.
	internal static readonly string[] Skip = { "hold LeftControl", "wait 1", "release LeftControl", "frames 2" };
	// Skipping from the first line: "Go left", then on to the season choice, or on to the last choice.
	internal static readonly string[] ToSeasons = Skip.Append ("click 640 255").Concat (Skip).ToArray ();
	/// <summary>
	/// 640,255 is inside "Go left" at 350,240,580,30, whose rows run from y 240 to 270; 640,245
	/// picks the season answer at that height.
	/// </summary>
	internal static readonly string[] ToLastChoice = ToSeasons.Append ("click 640 245").Concat (Skip).ToArray ();

	/// <summary>
	/// Same as SkipUnread with no CLF file, reachable from the other test classes.
	/// </summary>
	internal static Game SkipUnreadPlay (System.Action<Game> more = null) { return SkipUnread (null, more); }

	/// <summary>
	/// When clf is given it is written as SaveData/CLF, so flag branches behave as if that ending
	/// was reached, as the bonus-ending line below shows.
	/// </summary>
	static Game SkipUnread (string clf = null, System.Action<Game> more = null)
	{
		return Game.Play (x => {
			x.Write ("SaveData/SystemData", Game.SkipUnread);
			if (clf != null) {
				x.Write ("SaveData/CLF", clf);
			}
			more?.Invoke (x);
		});
	}

	[Fact]
	public void FlagsBranchesJumpsAndWaitsPickTheLinesThatRun ()
	{
		using (Game g = SkipUnread ("harlem\n")) {
			g.Run (Skip);
			Assert.Contains ("button (350,240,580,30) \"Go left\"", g.Screen ());
			g.Run ("click 640 255", "frames 4", "key Return", "frames 4");
			Assert.Contains (Message + "\"You　went　left.\"", g.Screen ());
			g.Run (Next);
			Assert.Contains (Message + "\"You　have　seen　the　bonus　ending　before.\"", g.Screen ());
			g.Run (Next);
			Assert.Contains (Message + "\"B　is　the　highest.\"", g.Screen ());
			// A click moves on to the wait; Return would end the wait in the same frame.
			g.Run ("click 640 400", "frames 4");
			// The message window is hidden during the scripted wait.
			Assert.DoesNotContain ("mes_win", g.Screen ());
			g.Run ("wait 1", "key Return", "frames 4");
			Assert.Contains (Message + "\"This　scene　can　be　replayed.\"", g.Screen ());
			// Play that made a choice restarts from a quick save.
			g.Run ("key F1", "frames 15", "key F2", "wait 3");
			Assert.Contains (Message + "\"This　scene　can　be　replayed.\"", g.Screen ());
		}
		// Without CLF, clicking 640,305 picks the other answer, whose branch goes straight to the
		// B line.
		using (Game g = SkipUnread ()) {
			g.Run (Skip);
			g.Run ("click 640 305", "frames 4", "key Return", "frames 4");
			Assert.Contains (Message + "\"B　is　the　highest.\"", g.Screen ());
		}
	}

	[Fact]
	public void ArrowsAndReturnChooseAmongThreeAndFourChoices ()
	{
		using (Game g = SkipUnread ()) {
			g.Run (ToSeasons);
			Assert.Contains ("button (350,310,580,30) \"Autumn\"", g.Screen ());
			// Moving the pointer away keeps hover from choosing; two arrows land on Summer, lit in
			// cyan.
			g.Run ("move 10 10", "key DownArrow", "key DownArrow", "frames 2");
			Assert.Contains ("\"Summer\" RGBA(0, 1, 1, 1)", g.Screen ());
			g.Run ("key Return", "frames 4", "key Return", "frames 4");
			Assert.Contains (Message + "\"Summer　it　is.\"", g.Screen ());
			g.Run (Skip);
			Assert.Contains ("button (350,320,580,30) \"Go on to the map\"", g.Screen ());
			// Four arrows reach the fourth answer, which stops the music and opens the map.
			string o = g.Run ("key DownArrow", "key DownArrow", "key DownArrow", "key DownArrow", "key Return", "wait 1");
			Assert.Contains ("stop sound/bgm01.ogg", o);
			Assert.Contains ("scene ClickableMap", o);
		}
	}

	[Fact]
	public void AutoGoesOnByItselfUntilAClick ()
	{
		using (Game g = Game.Play ()) {
			// A toggles auto; 2.5 seconds is long enough for it to reach the second line on its
			// own.
			g.Run ("key A", "wait 2.5");
			Assert.Contains ("sysimage/btn_auto_on", g.Screen ());
			Assert.Contains (Message + "\"Now", g.Screen ());
			// Return turns auto off, shown by the unlit button.
			g.Run ("key Return", "frames 2");
			Assert.Contains ("sysimage/btn_auto tooltip", g.Screen ());
			g.Run ("wait 5");
			Assert.Contains (Message + "\"Now　there　are　two　of　me.\"", g.Screen ());
		}
		using (Game g = Game.Play ()) {
			// 343,708 is the auto button in the bottom bar; five seconds then reach the second
			// line without input.
			g.Run (Button (343, 708));
			g.Run ("wait 5");
			Assert.Contains (Message + "\"Now　there　are　two　of　me.\"", g.Screen ());
		}
	}

	[Fact]
	public void SkipStopsAtTheFirstUnreadLineAndTheNextClickRunsTheLineAfterIt ()
	{
		using (Game g = Game.Play ()) {
			// Without the setting, held Ctrl stops at the first unread line.
			g.Run ("hold LeftControl", "wait 1");
			Assert.Contains (Message + "\"Now　there　are　two　of　me.\"", g.Screen ());
			g.Run ("release LeftControl", "frames 4", "key Return", "frames 4");
			// The line after the one shown hides the character on the left.
			Assert.DoesNotContain ("(160,120,400,600)", g.Screen ());
			Assert.Contains ("(840,120,400,600)", g.Screen ());
		}
		using (Game g = SkipUnread ()) {
			// With the setting, one frame of Ctrl ends on the same line, and Return still runs the
			// line that hides the left character.
			g.Run ("hold LeftControl", "frames 1", "release LeftControl", "frames 4");
			Assert.Contains (Message + "\"Now　there　are　two　of　me.\"", g.Screen ());
			g.Run ("key Return", "frames 4");
			Assert.DoesNotContain ("(160,120,400,600)", g.Screen ());
		}
		// Return ends a skip started with K and shows the next line.
		using (Game g = SkipUnread ()) {
			// K starts a skip and the Return right after it ends the skip.
			g.Run ("key K", "key Return", "frames 4");
			Assert.Contains (Message + "\"And　now　we　stand　at　the　edges.\"", g.Screen ());
			Assert.DoesNotContain ("(160,120,400,600)", g.Screen ());
		}
	}

	[Theory]
	[InlineData ("hold LeftControl")]
	[InlineData ("key K")]
	[InlineData ("move 439 708")]
	public void SkipByCtrlKeyOrButtonRunsToTheChoiceShowsItsQuestionAndLogsEachLineOnce (string start)
	{
		using (Game g = SkipUnread ()) {
			// The button case points before clicking; the other cases send their one input.
			g.Run (start.StartsWith ("move") ? Button (439, 708) : new[] { start });
			// Release is sent in every case; only the Ctrl case holds the key.
			g.Run ("wait 1", "release LeftControl", "frames 2");
			Assert.Contains ("\"Go left\"", g.Screen ());
			Assert.Contains (Message + "\"Left　or　right?\"", g.Screen ());
			Assert.Contains ("2 label (57,476,200,40) \"Bob\"", g.Screen ());
			g.Run ("key H", "frames 1");
			// Backlog entries are the layer-1 labels, with the name joined to the text; each
			// skipped line appears exactly once.
			Assert.Equal (new[] { "AliceHello,　I　am　Alice.", "Now　there　are　two　of　me.", "And　now　we　stand　at　the　edges.", "BobLeft　or　right?" },
				g.Screen ().Split ('\n').Where (l => l.StartsWith ("1 label")).Select (l => l.Split ('"')[1]));
		}
	}

	[Fact]
	public void SpaceOrARightClickHidesAndShowsTheWindow ()
	{
		using (Game g = Game.Play ()) {
			g.Run ("key Space");
			Assert.DoesNotContain ("mes_win", g.Screen ());
			g.Run ("key Space");
			Assert.Contains ("mes_win", g.Screen ());
			g.Run ("rclick 640 400");
			Assert.DoesNotContain ("mes_win", g.Screen ());
		}
	}

	[Fact]
	public void TheBacklogOpensByKeyWheelOrShiftUpAndReplaysAVoice ()
	{
		using (Game g = Game.Play ()) {
			g.Run ("key H", "frames 1");
			Assert.Contains ("1 label (160,75,960,80) \"AliceHello,　I　am　Alice.\"", g.Screen ());
			Assert.Contains ("1 button (80,100,40,40) sysimage/speaker", g.Screen ());
			// 100,120 is inside the speaker button at 80,100,40,40, so the click replays the
			// line's voice.
			Assert.Contains ("play voice/v001.ogg", g.Run ("click 100 120", "frames 1"));
			g.Run ("key H", "frames 1");
			Assert.DoesNotContain ("bl_bg", g.Screen ());
			// With the backlog closed by H, an upward wheel turn opens it again.
			g.Run ("wheel 1");
			Assert.Contains ("bl_bg", g.Screen ());
			// H closes the backlog; Shift with Up reopens it.
			g.Run ("key H", "hold LeftShift", "key UpArrow", "release LeftShift");
			Assert.Contains ("bl_bg", g.Screen ());
		}
	}

	[Fact]
	public void QuickSaveThenQuickLoadRestartsThere ()
	{
		using (Game g = Game.Play ()) {
			g.Run ("key F1", "frames 15");
			string[] save = g.Lines ("SaveData/savedata00d");
			Assert.Equal ("text_num 7", save[1]);
			Assert.StartsWith ("BG bg01 ", save[2]);
			Assert.Equal ("FGC chara1 01", save[3]);
			Assert.Equal (new[] { "bgm bgm01", "se empty", "voice v001", "name Alice", "nowtext Hello,　I　am　Alice." }, save.Skip (8).Take (5));
			g.Run (Next);
			g.Run (Next);
			string o = g.Run ("key F2", "wait 3");
			Assert.Contains ("scene GameMain", o);
			Assert.Contains ("play sound/bgm01.ogg", o);
			string screen = g.Screen ();
			Assert.Contains ("4 texture (0,0,1280,720) bgimage/bg01", screen);
			Assert.Contains ("3 texture (440,120,400,600) fgimage/chara1_a", screen);
			Assert.Contains ("2 label (57,476,200,40) \"Alice\"", screen);
			Assert.Contains (Message + "\"Hello,　I　am　Alice.\"", screen);
			g.Run (Next);
			Assert.Contains (Message + "\"Now　there　are　two　of　me.\"", g.Screen ());
			// The buttons do the same.
			g.Run (Button (631, 708));
			g.Run ("frames 35");
			g.Run (Button (727, 708));
			g.Run ("wait 3");
			Assert.Contains (Message + "\"Now　there　are　two　of　me.\"", g.Screen ());
		}
	}

	[Fact]
	public void QuickLoadWaitsForAQuickSave ()
	{
		// The place that play left kept in savedata99d does not count as a quick save.
		using (Game g = Game.Play (x => x.Write ("SaveData/savedata99d", "savedata 99\n"))) {
			// No scene change in the output means neither F2 nor the load button acted.
			Assert.DoesNotContain ("scene", g.Run ("key F2", "wait 3", "move 727 708", "frames 2", "click 727 708", "wait 3"));
		}
	}

	[Theory]
	[InlineData (823, "SaveScene")]
	[InlineData (919, "LoadScene")]
	[InlineData (535, "GameConfig")]
	public void SaveLoadAndConfigButtonsKeepThePlaceAndAskForTheirScreen (int x, string scene)
	{
		using (Game g = Game.Play ()) {
			string o = g.Run (Button (x, 708));
			// The scene may change on the press or in the second after it, so both outputs are
			// searched.
			Assert.Contains ("scene " + scene, o + g.Run ("wait 1"));
			// Before the screen opens, the place goes to savedata99d, the backlog to BackLog and a
			// thumbnail to thumbnail99.png.
			Assert.Equal ("text_num 7", g.Lines ("SaveData/savedata99d")[1]);
			Assert.StartsWith ("1 AliceHello", g.Lines ("SaveData/BackLog")[0]);
			Assert.True (File.Exists (g.PathOf ("SaveData/thumbnail99.png")));
		}
	}

	[Fact]
	public void EscapeAsksNoGoesOnYesGoesToTheTitle ()
	{
		using (Game g = Game.Play ()) {
			g.Run ("key Escape", "frames 1");
			Assert.Contains ("label (400,300,480,60) \"タイトルに戻りますか？\"", g.Screen ());
			// 740,405 answers No and 540,405 answers Yes.
			g.Run ("click 740 405", "frames 4");
			Assert.DoesNotContain ("タイトルに戻りますか？", g.Screen ());
			g.Run (Next);
			Assert.Contains (Message + "\"Now　there　are　two　of　me.\"", g.Screen ());
			g.Run ("key Escape", "frames 1");
			Assert.Contains ("scene GameTitle", g.Run ("click 540 405", "wait 1.5"));
		}
	}

	[Fact]
	public void TheBadEndGoesBackToTheTitle ()
	{
		using (Game g = SkipUnread ()) {
			g.Run (ToLastChoice);
			// 640,305 on the last choice is the bad end; afterwards no CLF file exists.
			Assert.Contains ("scene GameTitle", g.Run ("click 640 305", "wait 1"));
			Assert.False (File.Exists (g.PathOf ("SaveData/CLF")));
		}
	}
}
