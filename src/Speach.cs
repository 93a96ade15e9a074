/*
 * A small settings window for choosing a font family, a font style and a background alpha. Each
 * change is written straight into its owner, cast to Speach.Form1, which is then asked to redraw a
 * fixed caption, so the window must have a Form1 owner before any control event fires. The three
 * values are loaded from config.ini in the application base directory on Load and written back on
 * FormClosing. A second namespace declares hidden enums of COM dispatch IDs.
 */
using System;
using System.IO;
using System.Text;                   // for UTF8Encoding
using System.Runtime.InteropServices;
using System.Drawing;
using System.Drawing.Drawing2D;
using System.ComponentModel;
using System.Windows.Forms;


namespace Speach
{
	public class newform : System.Windows.Forms.Form
	{
		public  System.ComponentModel.IContainer components;
		public  System.Windows.Forms.TextBox textBox1;
		public  System.Windows.Forms.Button button1;
		public  System.Windows.Forms.TextBox textBox2;
		public  System.Windows.Forms.Label label1;
		public  System.Windows.Forms.Label label2;
		public  System.Windows.Forms.ListBox listBox2;
		public  System.Windows.Forms.ComboBox combox1;
		 private System.Windows.Forms.TrackBar trackBar1;
		public  System.Windows.Forms.ComboBox combox2;
		public  System.Windows.Forms.Label label3;
		/// <summary>
		/// Builds every control in the constructor; the saved settings are applied later, in the
		/// Load handler, once Owner is set.
		/// </summary>
		public newform()
		{
			InitializeComponent();
		}

		public void newform_Load(object sender,System.EventArgs e)
		{
			readIniFile();
		}
		/// <summary>
		/// Standard WinForms disposal: the components container is released only on an explicit
		/// dispose, and the base form is always disposed.
		/// </summary>
		protected override void Dispose( bool disposing )
		{
			// 清理所有正在使用的资源。
			if( disposing )
			{
				if(components != null)
				{
					components.Dispose();
				}
			}
			base.Dispose( disposing );
		}
		/// <summary>
		/// Each combo box gets its SelectedIndex before its SelectedIndexChanged handler is
		/// attached, so building the form never reaches into Owner. Owner-drawn fixed mode routes
		/// item painting to the DrawItem handlers.
		/// </summary>
		public  void InitializeComponent()
		{
			
			//通知label
		    this.label1 = new System.Windows.Forms.Label();

			//字符长度label
			this.label2 = new System.Windows.Forms.Label();

			this.label3 = new System.Windows.Forms.Label();

			this.button1 = new System.Windows.Forms.Button();
		
			this.trackBar1 = new System.Windows.Forms.TrackBar();

			this.combox1 = new System.Windows.Forms.ComboBox();

			this.combox2 = new System.Windows.Forms.ComboBox();


			this.textBox1 = new System.Windows.Forms.TextBox();
			this.textBox2 = new System.Windows.Forms.TextBox();
			this.listBox2 = new System.Windows.Forms.ListBox();
			this.textBox1.KeyUp+=new System.Windows.Forms.KeyEventHandler(textBox1_KeyUp);
			this.textBox1.KeyPress+=new System.Windows.Forms.KeyPressEventHandler(TextBox_KeyPress);
			this.listBox2.MouseDoubleClick+=new System.Windows.Forms.MouseEventHandler(listBox2_MouseDoubleClick);
			this.textBox2.Click+=new System.EventHandler(textbox2_click);
			this.SuspendLayout();

			this.combox1.Location = new System.Drawing.Point(75,10);
			this.combox1.Name = "combox1";
			this.combox1.Size = new System.Drawing.Size(115, 21);
			this.combox1.TabIndex = 0;
			this.combox1.Tag =9999;
			this.combox1.Items.Clear();
			this.combox1.DropDownStyle=System.Windows.Forms.ComboBoxStyle.DropDownList;
			this.combox1.Items.Add("微软雅黑");
			this.combox1.Items.Add("黑体");
			this.combox1.Items.Add("宋体");
			this.combox1.Items.Add("楷体");
			this.combox1.Items.Add("仿宋");
			this.combox1.SelectedIndex = 0;   
			this.combox1.DrawItem+=new System.Windows.Forms.DrawItemEventHandler(comboBox1_DrawItem);
			this.combox1.DrawMode=System.Windows.Forms.DrawMode.OwnerDrawFixed;
			this.combox1.SelectedIndexChanged+=new System.EventHandler(combox1_Changed);

			this.combox2.Location = new System.Drawing.Point(75,40);
			this.combox2.Name = "combox2";
			this.combox2.Size = new System.Drawing.Size(115, 21);
			this.combox2.TabIndex = 0;
			this.combox2.Tag =9999;
			this.combox2.Items.Clear();
			this.combox2.Items.Add("粗体");
			this.combox2.Items.Add("斜体");
			this.combox2.Items.Add("正常");
			this.combox2.SelectedIndex = 0;
			this.combox2.DropDownStyle=System.Windows.Forms.ComboBoxStyle.DropDownList;
			this.combox2.DrawItem+=new System.Windows.Forms.DrawItemEventHandler(comboBox2_DrawItem);
			this.combox2.DrawMode=System.Windows.Forms.DrawMode.OwnerDrawFixed;
			this.combox2.SelectedIndexChanged+=new System.EventHandler(combox2_Changed);

			this.trackBar1.Location=new Point(70,70);
			this.trackBar1.Minimum=0;
			this.trackBar1.Maximum=255;
			this.trackBar1.Name="trackBar1";
			this.trackBar1.Size=new System.Drawing.Size(125, 21);
			this.trackBar1.TabIndex=19;
			this.trackBar1.TickFrequency=10;
			this.trackBar1.ValueChanged+=new System.EventHandler(TrackBar1_ValueChanged);
			this.trackBar1.MouseDown+=new System.Windows.Forms.MouseEventHandler(Track_Click);
						
			this.label1.Text = "字体样式：";
			this.label1.Location = new System.Drawing.Point(10,15);
			this.label1.Name = "label1";
			this.label1.Size = new System.Drawing.Size(100, 21);
			this.label1.TabIndex = 0;	
			
			//字符长度label
			this.label2.Location = new System.Drawing.Point(10,45);
			this.label2.Name = "label2";
			this.label2.Size = new System.Drawing.Size(100, 21);
			this.label2.TabIndex = 0;
			this.label2.Text = "字体粗细：";

			
			this.label3.Location = new System.Drawing.Point(10,75);
			this.label3.Name = "label3";
			this.label3.Size = new System.Drawing.Size(100, 21);
			this.label3.TabIndex = 0;
			this.label3.Text = "背景调节：";

			
			this.button1.Location = new System.Drawing.Point(200,10);
			this.button1.Name = "button1";
			this.button1.Text = "确定";
			this.button1.Size = new System.Drawing.Size(70, 50);
			this.button1.TabIndex = 0;
			this.button1.Click+=new System.EventHandler(button1_click);


			this.AutoScaleDimensions = new System.Drawing.SizeF(6F, 12F);
			this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
			this.ClientSize = new System.Drawing.Size(280, 105);
			this.Controls.Add(this.combox1);
			this.Controls.Add(this.combox2);
			this.Controls.Add(this.button1);
			this.Controls.Add(this.trackBar1);
			this.Controls.Add(this.label1);
			this.Controls.Add(this.label2);
			this.Controls.Add(this.label3);
			System.ComponentModel.ComponentResourceManager resources = new System.ComponentModel.ComponentResourceManager(typeof(SpeechRead));
            this.MaximizeBox = false;
			this.FormBorderStyle = System.Windows.Forms.FormBorderStyle.FixedSingle;
			this.Icon = ((System.Drawing.Icon)(resources.GetObject("$this.Icon")));
			this.Name = "newform";
			this.StartPosition = System.Windows.Forms.FormStartPosition.CenterScreen;
			this.Text = "设置";
			this.Load+=new System.EventHandler(newform_Load);
			this.FormClosing+=new System.Windows.Forms.FormClosingEventHandler(ExitForm);
			
			this.ResumeLayout(false);					  
		}

		//button1点击
		public void button1_click(object sender, System.EventArgs e){
			((Speach.Form1)this.Owner).fontName=this.combox1.Text;
			((Speach.Form1)this.Owner).Draw("—天若语音朗读—",false,250);

		}

		//获取tt
		public string tt{
			// Returns textBox1's current text on every read; nothing is cached.
			get{
				return this.textBox1.Text;
				}
		}

		//获取bb
		public string bb{

			// Returns textBox2's current text on every read.
			get{
				return this.textBox2.Text;
				}
		}
		
		public void TextBox_KeyPress(object sender, System.Windows.Forms.KeyPressEventArgs e){
		}

		//处理textbox中的上下键
		public void textBox1_KeyUp(object sender, System.Windows.Forms.KeyEventArgs e){
			//如果是Up键，按控件当前的顺序向上一个移动
			if( e.KeyCode == System.Windows.Forms.Keys.Up )
			{
				// Up wraps around. With 3 items and index 0, i becomes 3, so Items[i-1] selects
				// index 2, the last item. With no selection, the last item is selected and the
				// method returns.
				int i = this.listBox2.SelectedIndex;
				if( i == -1 )  //正常情况下不会发生
				{
					this.listBox2.SelectedItem = this.listBox2.Items[this.listBox2.Items.Count-1];
					return;
				}
				else if( i == 0 ) //循环
				{
					this.listBox2.SelectedItem = this.listBox2.Items[listBox2.Items.Count-1];
					i = listBox2.Items.Count;
				}

				this.listBox2.SelectedItem = this.listBox2.Items[i-1];
			}
			
			//如果是Down键，按控件当前的顺序向下一个移动
			else if( e.KeyCode == System.Windows.Forms.Keys.Down )
			{
				// Down wraps from the last item back to index 0, and with no selection it starts
				// at index 0.
				int i = this.listBox2.SelectedIndex;
				if( i == -1 )  //正常情况下不会发生
				{
					this.listBox2.SelectedItem = this.listBox2.Items[0];
				}
				else if( i == listBox2.Items.Count-1 ) //循环
				{
					this.listBox2.SelectedItem = this.listBox2.Items[0];
				}
				else
				{
					this.listBox2.SelectedItem = this.listBox2.Items[i+1];
				}			
				i = this.listBox2.SelectedIndex;
			}

			else if( e.KeyCode == System.Windows.Forms.Keys.Return && this.listBox2.Visible )
			{
				// Return takes effect only while the list is visible: it copies the chosen item
				// into textBox1, returns focus there and hides the list.
				this.textBox1.Text = this.listBox2.SelectedItem.ToString();
				//将焦点转归textBox1
				this.textBox1.Focus();
				this.listBox2.Visible = false;
			}
		}
		
		public void listBox2_MouseDoubleClick(object sender, System.Windows.Forms.MouseEventArgs e){
			// Double-clicking does the same as Return: it copies the selected item, focuses
			// textBox1 and hides the list.
			textBox1.Text = this.listBox2.SelectedItem.ToString();
			//将焦点转归textBox1
			this.textBox1.Focus();
			this.listBox2.Visible = false;
		}  

		public void textbox2_click(object sender, System.EventArgs e){
			// Clicking textBox2 moves focus to label1.
			this.label1.Focus();
		}
		public static bool IsHanZi(string ch){
			// True when Encoding.Default encodes the string as exactly two bytes. Under a
			// double-byte code page such as GBK, one Chinese character gives 2 bytes and one ASCII
			// letter gives 1, so the result depends on the platform's default encoding.
			return Encoding.Default.GetBytes(ch).Length == 2;
		}
        #region 下拉框
		private void comboBox1_DrawItem(object sender, DrawItemEventArgs e)
		{   
			// A selected item is filled over a rectangle inset 3 px from the left and 1 px from
			// the top, 5 px narrower and 2 px shorter than the bounds. Its gradient uses the same
			// white at both ends, so the fill is plain white.
			if ((e.State & DrawItemState.Selected) != 0)
			{  
				//使用白色画刷填充ComboBox选中项的背景。         
				LinearGradientBrush b=new LinearGradientBrush(e.Bounds,Color.FromArgb(255,255,255),
					Color.FromArgb(255,255,255),
					LinearGradientMode.Vertical);
				
				Rectangle r=new Rectangle(3,e.Bounds.Y+1,e.Bounds.Width-5,e.Bounds.Height-2);   
				e.Graphics.FillRectangle(b,r);   
				b.Dispose();

			}  
			else  
			{   
				//使用白色背景画刷填充ComboBox控件未选中项。 
				SolidBrush b = new SolidBrush(Color.FromArgb(255,255,255));
				// Unselected items are filled over their full bounds, so nothing from an earlier
				// paint shows through.
				e.Graphics.FillRectangle(b, e.Bounds);
				b.Dispose();
			}  

			//计算方框的显示范围，PS:跟列表项的文本对齐   
			Rectangle rect = new Rectangle(0, e.Bounds.Y + 3, 25, 25);
			//确定文本的显示范围   
			Rectangle rect2 = new Rectangle(rect.Left + 2, rect.Y, e.Bounds.Width, e.Bounds.Height - 2);
			//获取列表项的文本   
			string text = combox1.Items[e.Index].ToString();             
			//显示文本   
			using (System.Drawing.Font font = new System.Drawing.Font("宋体", 9F))
				e.Graphics.DrawString(text, font, Brushes.Black, rect2);
		}

		
		/// <summary>
		/// The trackbar range of 0–255 passes through unchanged as the owner's alpha, and the
		/// preview is redrawn on every value change. Focus then moves to label1.
		/// </summary>
		private void TrackBar1_ValueChanged(object sender, System.EventArgs e)
		{
			((Speach.Form1)this.Owner).backgroundAlpha=trackBar1.Value;
			((Speach.Form1)this.Owner).Draw("—天若语音朗读—",false,250);
			label1.Focus();
		}

		/// <summary>
		/// Moves focus to label1 on mouse down.
		/// </summary>
		public void Track_Click(object sender,System.EventArgs e)
        {
			label1.Focus();
		}

		//字体
		public void combox1_Changed(object sender,System.EventArgs e){			
			((Speach.Form1)this.Owner).fontName=combox1.Text;
			((Speach.Form1)this.Owner).Draw("—天若语音朗读—",false,250);
		}
		//字体
		public void combox2_Changed(object sender,System.EventArgs e){
			// Only the three listed labels map to a FontStyle. Any other text leaves the owner's
			// style unchanged but still triggers the redraw.
			if(combox2.Text=="粗体")
			((Speach.Form1)this.Owner).fontStyle=FontStyle.Bold;
			if(combox2.Text=="正常")
				((Speach.Form1)this.Owner).fontStyle=FontStyle.Regular;
			if(combox2.Text=="斜体")
				((Speach.Form1)this.Owner).fontStyle=FontStyle.Italic;

			((Speach.Form1)this.Owner).Draw("—天若语音朗读—",false,250);
		}
		
		//字体
		public void comboBox2_DrawItem(object sender, DrawItemEventArgs e){   
			if ((e.State & DrawItemState.Selected) != 0){  
				//使用白色画刷填充ComboBox选中项的背景。         
				LinearGradientBrush b=new LinearGradientBrush(e.Bounds,Color.FromArgb(255,255,255),
					Color.FromArgb(255,255,255),
					LinearGradientMode.Vertical);
				
				Rectangle r=new Rectangle(3,e.Bounds.Y+1,e.Bounds.Width-5,e.Bounds.Height-2);   
				e.Graphics.FillRectangle(b,r);
				b.Dispose();

			}else{   
				//使用白色背景画刷填充ComboBox控件未选中项。 
				SolidBrush b = new SolidBrush(Color.FromArgb(255,255,255));
				e.Graphics.FillRectangle(b, e.Bounds);
				b.Dispose();
			}  

			//计算方框的显示范围，PS:跟列表项的文本对齐   
			Rectangle rect = new Rectangle(0, e.Bounds.Y + 3, 25, 25);
			//确定文本的显示范围   
			Rectangle rect2 = new Rectangle(rect.Left + 2, rect.Y, e.Bounds.Width, e.Bounds.Height - 2);
			//获取列表项的文本   
			string text = combox2.Items[e.Index].ToString();             
			//显示文本   
			using (System.Drawing.Font font = new System.Drawing.Font("宋体", 9F))
				e.Graphics.DrawString(text, font, Brushes.Black, rect2);
		}
        #endregion

		/*保存配置文件*/
		public void saveIniFile(){
			 // The path is rebuilt from the base directory, so reads and writes always use the
			 // same file whatever the working directory is.
			 string p=Path.Combine(AppDomain.CurrentDomain.BaseDirectory,"config.ini");
			 IniFileHelper.GetValue("字体","字体样式",p);
			 if (File.Exists(p) == false)
			  {
				  // The stream from File.Create is disposed at once, so the new empty file is
				  // closed before the SetValue calls write to it.
				  using (File.Create(p))
					 {}
			  }
			 
			 IniFileHelper.SetValue("字体","字体样式",this.combox1.Text,p);
			 IniFileHelper.SetValue("字体","字体粗细",this.combox2.Text,p);
			 IniFileHelper.SetValue("背景","透明度",this.trackBar1.Value.ToString(),p);
			 
		}
		/*退出保存*/
		public void ExitForm(object	sender,EventArgs s){
				 // Runs on FormClosing, so the values on screen at close are the ones kept.
				 this.saveIniFile();
		}

		/*读配置文件*/
		public void readIniFile(){
            try{
            string startPath=AppDomain.CurrentDomain.BaseDirectory;
			 // Assigning Text raises the combo boxes' change handlers, which call into Owner. That
			 // is why this runs from Load and not from the constructor.
			 this.combox1.Text=IniFileHelper.GetValue("字体","字体样式",Path.Combine(startPath,"config.ini"));
			 this.combox2.Text=IniFileHelper.GetValue("字体","字体粗细",Path.Combine(startPath,"config.ini"));
			 // If the stored alpha is not a number or lies outside 0–255, this line throws and the
			 // catch resets all three settings. For example, "300" fails the trackbar's range
			 // check.
			 this.trackBar1.Value=Convert.ToInt32(IniFileHelper.GetValue("背景","透明度",Path.Combine(startPath,"config.ini")));
            }catch
            {
                 // Fallback defaults, used after any failure in reading or applying the saved
                 // settings.
                 this.combox1.Text="微软雅黑";
				 this.combox2.Text="粗体";
				 this.trackBar1.Value=50;
            }
            
		}
	}
}
namespace SpeechL
{
	/// <summary>
	/// DISPIDSPRG
	/// </summary>
	[System.Runtime.InteropServices.TypeLibType(System.Runtime.InteropServices.TypeLibTypeFlags.FHidden)]
	public enum DISPIDSPRG
	{
		
		/// <summary>
		/// The values are set explicitly and in sequence from 1, so the order of members does not
		/// decide them. Renumbering one would change the ID it carries.
		/// </summary>
		DISPID_SRGId = 1,
		
		DISPID_SRGRecoContext = 2,
		
		DISPID_SRGState = 3,
		
		DISPID_SRGRules = 4,
		
		DISPID_SRGReset = 5,
		
		DISPID_SRGCommit = 6,
		
		DISPID_SRGCmdLoadFromFile = 7,
		
		DISPID_SRGCmdLoadFromObject = 8,
		
		DISPID_SRGCmdLoadFromResource = 9,
		
		DISPID_SRGCmdLoadFromMemory = 10,
		
		DISPID_SRGCmdLoadFromProprietaryGrammar = 11,
		
		DISPID_SRGCmdSetRuleState = 12,
		
		DISPID_SRGCmdSetRuleIdState = 13,
		
		DISPID_SRGDictationLoad = 14,
		
		DISPID_SRGDictationUnload = 15,
		
		DISPID_SRGDictationSetState = 16,
		
		DISPID_SRGSetWordSequenceData = 17,
		
		DISPID_SRGSetTextSelection = 18,
		
		DISPID_SRGIsPronounceable = 19,
	}
	/// <summary>
	///  DISPIDSPTSI 
	/// </summary>
	[System.Runtime.InteropServices.TypeLibType(System.Runtime.InteropServices.TypeLibTypeFlags.FHidden)]
	public enum DISPIDSPTSI
	{
		
		/// <summary>
		/// Four offset and length IDs, numbered 1 to 4.
		/// </summary>
		DISPIDSPTSI_ActiveOffset = 1,
		
		DISPIDSPTSI_ActiveLength = 2,
		
		DISPIDSPTSI_SelectionOffset = 3,
		
		DISPIDSPTSI_SelectionLength = 4,
	}
	/// <summary>
	///  DISPID_SpeechAudio 
	/// </summary>
	[System.Runtime.InteropServices.TypeLibType(System.Runtime.InteropServices.TypeLibTypeFlags.FHidden)]
	public enum DISPID_SpeechAudio
	{
		
		/// <summary>
		/// This enum starts at 200, while the other enums here start at 1. Each value is fixed
		/// explicitly.
		/// </summary>
		DISPID_SAStatus = 200,
		
		DISPID_SABufferInfo = 201,
		
		DISPID_SADefaultFormat = 202,
		
		DISPID_SAVolume = 203,
		
		DISPID_SABufferNotifySize = 204,
		
		DISPID_SAEventHandle = 205,
		
		DISPID_SASetState = 206,
	}
	/// <summary>
	///  DISPID_SpeechAudioStatus 
	/// </summary>
	[System.Runtime.InteropServices.TypeLibType(System.Runtime.InteropServices.TypeLibTypeFlags.FHidden)]
	public enum DISPID_SpeechAudioStatus
	{
		
		/// <summary>
		/// The status IDs restart at 1 in their own enum, so they can repeat values from the other
		/// enums without clashing.
		/// </summary>
		DISPID_SASFreeBufferSpace = 1,
		
		DISPID_SASNonBlockingIO = 2,
		
		DISPID_SASState = 3,
		
		DISPID_SASCurrentSeekPosition = 4,
		
		DISPID_SASCurrentDevicePosition = 5,
	}
	/// <summary>
	///  DISPID_SpeechAudioBufferInfo 
	/// </summary>
	[System.Runtime.InteropServices.TypeLibType(System.Runtime.InteropServices.TypeLibTypeFlags.FHidden)]
	public enum DISPID_SpeechAudioBufferInfo
	{
		
		DISPID_SABIMinNotification = 1,
		
		DISPID_SABIBufferSize = 2,
		
		DISPID_SABIEventBias = 3,
	}
	/// <summary>
	///  DISPID_SpeechAudioFormat
	/// </summary>
	[System.Runtime.InteropServices.TypeLibType(System.Runtime.InteropServices.TypeLibTypeFlags.FHidden)]
	public enum DISPID_SpeechAudioFormat
	{
		
		/// <summary>
		/// The format IDs are also numbered from 1 inside their own enum.
		/// </summary>
		DISPID_SAFType = 1,
		
		DISPID_SAFGuid = 2,
		
		DISPID_SAFGetWaveFormatEx = 3,
		
		DISPID_SAFSetWaveFormatEx = 4,
	}
}// end namespace 
