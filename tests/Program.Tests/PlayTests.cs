using System.IO;
using System.Linq;
using Xunit;

public class PlayTests
{
	const string Message = "2 label (62,545,1130,120) ";
	// The next line, shown whole: Return runs it, a second Return ends its typing.
	internal static readonly string[] Next = { "key Return", "frames 4", "key Return", "frames 4" };

	[Fact]
	public void TextTypesOutAClickShowsTheRestThenTheNextLine ()
	{
		using (Game g = new Game ()) {
			g.Run ("wait 8", "click 1000 170", "wait 1");
			Assert.Equal ("GameMain", g.Scene);
			Assert.Contains (Message + "\"He", g.Screen ());
			Assert.DoesNotContain ("Alice.\"", g.Screen ());
			g.Run ("click 640 400", "frames 4");
			Assert.Contains (Message + "\"Hello,　I　am　Alice.\"", g.Screen ());
			Assert.Contains ("2 label (57,476,200,40) \"Alice\"", g.Screen ());
			g.Run ("key Return", "wait 3");
			Assert.Contains (Message + "\"Now　there　are　two　of　me.\"", g.Screen ());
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
			g.Run (Next.Concat (Next).Append ("key Return").Append ("frames 8").ToArray ());
			string fading = g.Screen ();
			Assert.Contains ("4 texture (0,0,1280,720) bgimage/ev_01_0", fading);
			Assert.Contains ("4 texture (0,0,1280,720) bgimage/bg01 color=RGBA(1, 1, 1, 0.", fading);
			Assert.Contains ("ev_01_0", g.Lines ("SaveData/DidCG"));
			g.Run ("wait 1");
			Assert.DoesNotContain ("bg01", g.Screen ());
		}
	}

	[Fact]
	public void MusicEffectsAndVoicesPlayAndStop ()
	{
		using (Game g = new Game (x => x.Write ("SaveData/SystemData", Game.SkipUnread))) {
			string o = g.Run ("wait 8", "click 1000 170", "wait 3");
			Assert.Contains ("play sound/bgm01.ogg volume=0.7", o);
			Assert.Contains ("play voice/v001.ogg volume=1", o);
			o = g.Run ("key Return", "key Return", "frames 4", "key Return");
			Assert.Contains ("play SE/se01.ogg", o);
			Assert.Contains ("stop SE/se01.ogg", o);
			// Skip to the last choice; its fourth answer passes [stbgm].
			o = g.Run ("hold LeftControl", "wait 1", "release LeftControl", "click 640 305", "hold LeftControl", "wait 1", "release LeftControl",
				"click 640 270", "hold LeftControl", "wait 1", "release LeftControl", "click 640 335", "frames 2");
			Assert.Contains ("stop sound/bgm01.ogg", o);
		}
	}
}
