using System;
using System.IO;
using System.Linq;
using StbImageSharp;
using StbImageWriteSharp;
using Xunit;

public class MapTests
{
	// Play (after the first commands) with skipping through to the last choice, whose fourth
	// answer goes on to the map.
	internal static Game AtMap (params string[] first)
	{
		// The given commands run before the skip, so a quick save can be made early in play.
		Game g = PlayTests.SkipUnreadPlay ();
		g.Run (first);
		g.Run (PlayTests.ToLastChoice);
		g.Run ("click 640 335", "wait 4");
		return g;
	}

	static int Index (Game g, string line)
	{
		// The index among the non-empty lines of data.txt, splitting on both \r and \n, which is
		// the number saved as text_num.
		return Array.IndexOf (File.ReadAllText (g.PathOf ("data.txt")).Split (new[] { '\r', '\n' }, StringSplitOptions.RemoveEmptyEntries), line);
	}

	[Fact]
	public void TheMapShowsTheFlagsAndAnOpenAreasPortraitOnHover ()
	{
		using (Game g = AtMap ()) {
			Assert.Equal ("ClickableMap", g.Scene);
			Assert.Equal ("from CMap1", g.Lines ("SaveData/savedata99d")[13]);
			string map = g.Screen ();
			Assert.Contains ("0 texture (0,0,1280,720) map/map_bg", map);
			Assert.Contains ("0 texture (0,18,100,40) map/count_2", map);
			Assert.Contains ("0 texture (386,18,100,40) map/field_town_1", map);
			Assert.Contains ("0 texture (819,18,100,40) map/Level_1", map);
			// Hovering an open area plays the hover sound and shows that area's portrait.
			Assert.Contains ("play SE/sys_over.ogg", g.Run ("move 150 350", "wait 0.3"));
			Assert.Contains ("0 texture (17,98,300,400) map/character_1", g.Screen ());
			// Closed areas show no portrait and take no click.
			g.Run ("move 450 350", "wait 0.3");
			Assert.DoesNotContain ("character_", g.Screen ());
			Assert.DoesNotContain ("scene", g.Run ("click 450 350", "click 750 350", "wait 2"));
		}
	}

	[Theory]
	[InlineData (150, "*b_hachi")]
	[InlineData (300, "*b_akiba")]
	[InlineData (600, "*b_ikebu")]
	public void AnOpenAreaGoesOnAtItsLabel (int x, string label)
	{
		using (Game g = AtMap ()) {
			// The mouse hovers first and then clicks at the same point.
			Assert.Contains ("scene GameMain", g.Run ("move " + x + " 350", "wait 0.3", "click " + x + " 350", "wait 3"));
			Assert.Equal ("text_num " + Index (g, label), g.Lines ("SaveData/savedata99d")[1]);
			g.Run (PlayTests.Next);
			Assert.Contains ("2 label (62,545,1130,120) \"Back　from　the　map.\"", g.Screen ());
		}
	}

	[Fact]
	public void AClickMapWithMoreColoursThanItsTableStillOpensAndTakesAClick ()
	{
		// An anti-aliased edge: forty shades down the last column of the hidden click map.
		using (Game g = PlayTests.SkipUnreadPlay (x => {
			string png = x.PathOf ("map/map_bg_c.png");
			ImageResult image = ImageResult.FromMemory (File.ReadAllBytes (png), StbImageSharp.ColorComponents.RedGreenBlueAlpha);
			for (int y = 0; y < 40; y++) {
				// Writes into the red byte of the last pixel of rows 0 to 39, giving the values 0,
				// 5, …, 195; for example, row 39 gets 195.
				image.Data[(y * image.Width + image.Width - 1) * 4] = (byte)(y * 5);
			}
			using (Stream s = File.Create (png)) {
				new ImageWriter ().WritePng (image.Data, image.Width, image.Height, StbImageWriteSharp.ColorComponents.RedGreenBlueAlpha, s);
			}
		})) {
			g.Run (PlayTests.ToLastChoice);
			g.Run ("click 640 335", "wait 4");
			Assert.Contains ("scene GameMain", g.Run ("move 150 350", "wait 0.3", "click 150 350", "wait 3"));
		}
	}

	[Fact]
	public void TheMapsButtonsSaveLoadAndConfigAndComeBack ()
	{
		using (Game g = AtMap ()) {
			// The map's buttons share x 1219: save at y 471, load at 504, quick save at 538, quick
			// load at 572 and config at 606.
			Assert.Contains ("scene SaveScene", g.Run ("click 1219 471", "wait 4"));
			g.Run (PlayTests.Button (600, 178));
			Assert.Equal ("from CMap1", g.Lines ("SaveData/savedata01d")[13]);
			Assert.Contains ("scene ClickableMap", g.Run (PlayTests.Button (1131, 682), "wait 3"));
			Assert.Contains ("scene LoadScene", g.Run ("click 1219 504", "wait 4"));
			Assert.Contains ("sl_return", g.Screen ());
			Assert.Contains ("scene ClickableMap", g.Run (PlayTests.Button (1131, 682), "wait 3"));
			Assert.Contains ("scene GameConfig", g.Run ("click 1219 606", "wait 4"));
			Assert.Contains ("scene ClickableMap", g.Run ("click 1100 680", "wait 3"));
			g.Run ("click 1219 538", "frames 2");
			// The quick save copies the running state into slot 00 line for line.
			Assert.Equal (g.Lines ("SaveData/savedata99d"), g.Lines ("SaveData/savedata00d"));
		}
	}

	[Fact]
	public void AQuickSaveOnTheMapLoadsBackToTheSameMap ()
	{
		using (Game g = AtMap ()) {
			Assert.Contains ("scene ClickableMap", g.Run ("click 1219 538", "frames 2", "click 1219 572", "wait 6"));
			Assert.Contains ("0 texture (0,18,100,40) map/count_2", g.Screen ());
			Assert.Contains ("scene GameMain", g.Run ("move 150 350", "wait 0.3", "click 150 350", "wait 3"));
		}
	}

	[Fact]
	public void QuickLoadOnTheMapRestartsFromTheQuickSave ()
	{
		// With no quick save, the place the map was entered at is kept, and the map comes back.
		using (Game g = AtMap ()) {
			Assert.Contains ("scene ClickableMap", g.Run ("click 1219 572", "wait 6"));
			Assert.Contains ("0 texture (0,18,100,40) map/count_2", g.Screen ());
		}
		// F1 early in play leaves a quick save before the map, so the map's quick load returns to
		// that line in GameMain.
		using (Game g = AtMap ("key F1", "frames 15")) {
			Assert.Equal ("ClickableMap", g.Scene);
			Assert.Contains ("scene GameMain", g.Run ("click 1219 572", "wait 3"));
			Assert.Contains ("2 label (62,545,1130,120) \"Hello,　I　am　Alice.\"", g.Screen ());
		}
	}
}
