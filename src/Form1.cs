/*
 * Builds a right-click menu whose one item opens newform as a modal dialog owned by this form, and
 * renders the preview text into a bitmap that becomes the form's background and fixes its size.
 * Draw reads the public font, style and alpha fields on each call, so a change to them shows only
 * once Draw runs again.
 */
using System;
using System.Drawing;
using System.Windows.Forms;


namespace Speach
{
	// 主窗口：显示朗读预览，右键菜单“设置”打开 newform。
	public class Form1 : System.Windows.Forms.Form
	{
		// newform 的默认值：首次运行没有 config.ini 时，下拉框已显示这些值，不会触发改变事件。
		public string fontName = "微软雅黑";
		public FontStyle fontStyle = FontStyle.Bold;
		public int backgroundAlpha = 50;
		public System.Windows.Forms.ContextMenuStrip contextMenuStrip1;
		public System.Windows.Forms.ToolStripMenuItem menuItem1;

		public Form1()
		{
			this.contextMenuStrip1 = new System.Windows.Forms.ContextMenuStrip();
			this.menuItem1 = new System.Windows.Forms.ToolStripMenuItem();
			this.menuItem1.Text = "设置";
			this.menuItem1.Click+=new System.EventHandler(menuItem1_Click);
			this.contextMenuStrip1.Items.Add(this.menuItem1);
			this.ContextMenuStrip = this.contextMenuStrip1;
			this.Name = "Form1";
			// The first preview is drawn at 250 px wide, not highlighted, using the field defaults
			// above.
			this.Draw("—天若语音朗读—",false,250);
		}

		//设置
		public void menuItem1_Click(object sender, System.EventArgs e)
		{
			// Owner must be set before Load: newform's change handlers cast it to Form1.
			newform f = new newform();
			f.Owner = this;
			f.ShowDialog();
		}

		//画出文字：背景的透明度是 backgroundAlpha
		public void Draw(string text, bool highlight, int width)
		{
			Font font = new Font(this.fontName, 16F, this.fontStyle);
			// Height follows the font's line height, so the form fits exactly one line of 16-point
			// text.
			Bitmap bmp = new Bitmap(width, font.Height);
			using (Graphics g = Graphics.FromImage(bmp))
			{
				// Every pixel's alpha becomes backgroundAlpha; values outside 0 to 255 make
				// Color.FromArgb throw.
				g.Clear(Color.FromArgb(this.backgroundAlpha, 0, 0, 0));
				StringFormat sf = new StringFormat();
				sf.Alignment = StringAlignment.Center;
				sf.LineAlignment = StringAlignment.Center;
				Brush brush = new SolidBrush(highlight ? Color.Yellow : Color.White);
				g.DrawString(text, font, brush, new RectangleF(0, 0, bmp.Width, bmp.Height), sf);
				brush.Dispose();
				sf.Dispose();
			}
			font.Dispose();
			this.BackgroundImage = bmp;
			// Matching the client area to the bitmap makes the image fill it without tiling.
			this.ClientSize = bmp.Size;
		}
	}
}
