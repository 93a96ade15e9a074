/*
 * Every test deletes config.ini beside the test binary before and after it runs. Parallel runs are
 * off because all tests share that file and Application.OpenForms. Each test pairs a Form1 with a
 * newform it owns, then checks what the dialog shows, Form1's fields, the alpha of Form1's drawn
 * background and the values saved in the ini file.
 */
using System;
using System.Drawing;
using System.IO;
using System.Windows.Forms;
using Xunit;

[assembly: CollectionBehavior(DisableTestParallelization = true)]

namespace Speach.Tests
{
	// Each test runs a real Form1 that owns a real newform; config.ini lies beside the program.
	public class SettingsTests : IDisposable
	{
		static readonly string Ini = Path.Combine(AppDomain.CurrentDomain.BaseDirectory, "config.ini");

		public SettingsTests() { File.Delete(Ini); }

		public void Dispose() { File.Delete(Ini); }

		// As the 设置 item does, but shown modeless so that the test goes on.
		static newform Open(Form1 main)
		{
			newform f = new newform();
			f.Owner = main;
			f.Show();
			return f;
		}

		static TrackBar Slider(newform f) { return (TrackBar)f.Controls["trackBar1"]; }

		// What the dialog shows: font/style/slider.
		static string Shown(newform f) { return f.combox1.Text + "/" + f.combox2.Text + "/" + Slider(f).Value; }

		/// <summary>
		/// The text is centred, so the corner pixel keeps the cleared background, whose alpha is
		/// backgroundAlpha.
		/// </summary>
		static int BackgroundAlpha(Form1 main) { return ((Bitmap)main.BackgroundImage).GetPixel(0, 0).A; }

		static void WriteIni(string font, string style, string alpha)
		{
			// The sections and keys written here are the ones newform reads: font name and style
			// under 字体, alpha under 背景.
			File.WriteAllText(Ini, "[字体]\n字体样式=" + font + "\n字体粗细=" + style + "\n[背景]\n透明度=" + alpha + "\n");
		}

		[Fact]
		public void SettingsItemOpensDialogWithDefaultsAndSavesOnClose()
		{
			using (Form1 main = new Form1())
			{
				string shown = null;
				// ShowDialog blocks PerformClick until the dialog closes. This timer ticks on the
				// dialog's message loop, records what it shows, then closes it. It stops first so
				// it fires only once.
				Timer timer = new Timer();
				timer.Interval = 200;
				timer.Tick += delegate {
					timer.Stop();
					foreach (Form o in Application.OpenForms)
					{
						newform f = o as newform;
						if (f == null)
							continue;
						shown = Shown(f) + "/" + (f.Owner == main);
						f.Close();
						return;
					}
				};
				timer.Start();
				main.menuItem1.PerformClick();
				// The style list shows 粗体 while Form1 keeps FontStyle.Bold. Closing saves the
				// style to the file even though nothing changed.
				Assert.Equal("微软雅黑/粗体/50/True", shown);
				Assert.Equal("微软雅黑/Bold/50", main.fontName + "/" + main.fontStyle + "/" + BackgroundAlpha(main));
				Assert.Equal("粗体", IniFileHelper.GetValue("字体", "字体粗细", Ini));
			}
		}

		[Fact]
		public void SavedChoicesAreRestoredAndReachForm1()
		{
			WriteIni("楷体", "斜体", "120");
			using (Form1 main = new Form1())
			using (newform f = Open(main))
			{
				// Restoring on Load also pushes each value into Form1 and redraws it, so the pixel
				// alpha reads 120.
				Assert.Equal("楷体/斜体/120", Shown(f));
				Assert.Equal("楷体", main.fontName);
				Assert.Equal(FontStyle.Italic, main.fontStyle);
				Assert.Equal(120, BackgroundAlpha(main));
			}
		}

		[Theory]
		[InlineData("abc")]
		[InlineData("300")]
		public void BadAlphaFallsBackToAllDefaults(string alpha)
		{
			WriteIni("楷体", "斜体", alpha);
			using (Form1 main = new Form1())
			using (newform f = Open(main))
			{
				Assert.Equal("微软雅黑/粗体/50", Shown(f));
			}
		}

		[Fact]
		public void ClosingSavesChoicesAndNewDialogRestoresThem()
		{
			using (Form1 main = new Form1())
			{
				newform f = Open(main);
				f.combox1.Text = "仿宋";
				f.combox2.Text = "正常";
				// Setting Value raises the slider's change handler just as dragging it would.
				Slider(f).Value = 200;
				f.Close();
				Assert.Equal("200", IniFileHelper.GetValue("背景", "透明度", Ini));
				using (newform again = Open(main))
					Assert.Equal("仿宋/正常/200", Shown(again));
			}
		}

		[Fact]
		public void EachChangeReachesForm1AndItsDrawing()
		{
			using (Form1 main = new Form1())
			using (newform f = Open(main))
			{
				f.combox1.Text = "宋体";
				Assert.Equal("宋体", main.fontName);
				f.combox2.Text = "斜体";
				Assert.Equal(FontStyle.Italic, main.fontStyle);
				f.combox2.Text = "正常";
				Assert.Equal(FontStyle.Regular, main.fontStyle);
				f.combox2.Text = "粗体";
				Assert.Equal(FontStyle.Bold, main.fontStyle);
				Slider(f).Value = 180;
				Assert.Equal(180, main.backgroundAlpha);
				Assert.Equal(180, BackgroundAlpha(main));
			}
		}

		[Fact]
		public void OkHandsTheFontToForm1()
		{
			using (Form1 main = new Form1())
			using (newform f = Open(main))
			{
				f.combox1.Text = "黑体";
				// Clearing fontName first proves the OK button itself writes it, not only the
				// earlier change event.
				main.fontName = "";
				f.button1.PerformClick();
				Assert.Equal("黑体", main.fontName);
			}
		}

		[Fact]
		public void SetValueReplacesInPlaceAndKeepsTheRest()
		{
			// z goes in after y=2, before the blank line, because a section ends after its last
			// non-blank line. [c] does not exist, so it is appended at the end.
			File.WriteAllText(Ini, "[a]\nx=1\ny=2\n\n[b]\nx=3\n");
			IniFileHelper.SetValue("a", "x", "9", Ini);
			IniFileHelper.SetValue("a", "z", "4", Ini);
			IniFileHelper.SetValue("c", "x", "5", Ini);
			Assert.Equal(new[] { "[a]", "x=9", "y=2", "z=4", "", "[b]", "x=3", "[c]", "x=5" }, File.ReadAllLines(Ini));
			Assert.Equal("3", IniFileHelper.GetValue("b", "x", Ini));
			// y exists only in [a], and the search for [b] stops at the next header.
			Assert.Equal("", IniFileHelper.GetValue("b", "y", Ini));
		}
	}
}
