/*
 * Opens the config screen from the title and from play through the scripted Game player. The tests
 * check the values saved to SaveData/SystemData after button clicks, and what each caller resumes
 * with on return.
 */
using Xunit;

public class ConfigTests
{
	// The "<" and ">" buttons of setting row i.
	static string Up (int row) { return "click 840 " + (120 + 50 * row); }
	/// <summary>
	/// Rows are 50 px apart starting at y 120, with "&lt;" at x 780 and "&gt;" at x 840; for
	/// example, Up(7) sends "click 840 470".
	/// </summary>
	static string Down (int row) { return "click 780 " + (120 + 50 * row); }

	[Fact]
	public void FromTheTitleTheNewValuesAreKeptAndTheMusicTakesItsVolume ()
	{
		using (Game g = TitleTests.AtMenu ()) {
			Assert.Contains ("scene GameConfig", g.Run ("click 1000 350", "wait 2"));
			Assert.Contains ("label (620,450,120,40) \"0.7\"", g.Screen ());
			// Speeds stop at 4, volumes at 1.
			g.Run (Up (7), Up (7), Up (7), Up (7), Up (2), Up (2), Up (2), Down (8), "frames 1");
			Assert.Equal (new[] { "True", "True", "4", "2", "True", "False", "True", "1", "0.9", "1" }, g.Lines ("SaveData/SystemData"));
			string o = g.Run ("click 1100 680", "wait 3");
			Assert.Contains ("scene GameTitle", o);
			Assert.Contains ("play sound/bgm_title.ogg volume=1", o);
		}
	}

	[Fact]
	public void FromPlayBackGoesOnAtTheSameLineWithTheNewSkipSetting ()
	{
		using (Game g = Game.Play ()) {
			g.Run (PlayTests.Next);
			Assert.Contains ("scene GameConfig", g.Run ("key C", "wait 2"));
			g.Run (Up (0));
			// One ">" on row 0 turns the first saved value from True to False.
			Assert.Equal ("False", g.Lines ("SaveData/SystemData")[0]);
			Assert.Contains ("scene GameMain", g.Run ("click 1100 680", "wait 3"));
			Assert.Contains ("2 label (62,545,1130,120) \"Now　there　are　two　of　me.\"", g.Screen ());
			// Skip no longer stops at the unread lines: it runs to the first choice.
			g.Run (PlayTests.Skip);
			Assert.Contains ("\"Go left\"", g.Screen ());
		}
	}
}
