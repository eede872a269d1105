using Xunit;

public class RuleTests
{
	// The lines that a scenario shows, one advance at a time.
	static string Shown (Game g)
	{
		string screen = g.Screen ();
		int at = screen.IndexOf ("2 label (62,545,1130,120) \"");
		return at < 0 ? null : screen.Substring (at + 27, screen.IndexOf ('"', at + 27) - at - 27);
	}

	[Fact]
	public void EvalCompare3AndIfFollowTheirRules ()
	{
		const string scenario = ";0\n[OnMes]\n[eval exp=\"f.a=3\"]\n[eval exp=\"f.b=1\"]\n[eval exp=\"f.c=2\"]\n"
			+ "[compare3 f.a f.b f.c]\nA\n[eval exp=\"f.a-=3\"]\n[compare3 f.a f.b f.c]\nA2\n[jump target=*x]\n[com1]\nB\n[jump target=*x]\n[com2]\nC\n*x\n"
			+ "[eval exp=\"f.b+=5\"]\n[if exp=\"f.b >= 6\"]\nsix\n[endif]\n[if exp=\"f.zz == 0\"]\nunknown\n[endif]\nend\n";
		using (Game g = Game.Play (x => x.Write ("data.txt", scenario))) {
			// a greatest: the next line; then b < c with a no longer greatest: after [com2].
			Assert.Equal ("A", Shown (g));
			g.Run (PlayTests.Next);
			Assert.Equal ("C", Shown (g));
			g.Run (PlayTests.Next);
			Assert.Equal ("six", Shown (g));
			// An unknown variable is false; the scenario's last line shows too.
			g.Run (PlayTests.Next);
			Assert.Equal ("end", Shown (g));
		}
	}
}
