using System;
using System.Windows.Forms;


namespace Speach
{
	// 程序入口；它的资源 (SpeechRead.resx) 给设置窗口 newform 提供图标。
	public class SpeechRead
	{
		[STAThread]
		static void Main()
		{
			Application.EnableVisualStyles();
			Application.Run(new Form1());
		}
	}
}
