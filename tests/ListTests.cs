/*
 * Each test builds a newform with no owner, fills listBox2 with three items, and calls the
 * controls' protected On* methods through reflection. The handlers newform wired therefore run as
 * they would for real input, without the form being shown.
 */
using System;
using System.Reflection;
using System.Windows.Forms;
using Xunit;

namespace Speach.Tests
{
	// textBox1's keys and listBox2's double-click, raised through the events that newform wires.
	public class ListTests
	{
		static newform WithList()
		{
			newform f = new newform();
			f.listBox2.Items.AddRange(new object[] { "甲", "乙", "丙" });
			return f;
		}

		static void Raise(Control c, string on, EventArgs e)
		{
			// The parameter type must equal e's runtime type, so a KeyEventArgs selects
			// OnKeyUp(KeyEventArgs).
			c.GetType().GetMethod(on, BindingFlags.Instance | BindingFlags.NonPublic, null, new[] { e.GetType() }, null).Invoke(c, new object[] { e });
		}

		static int Key(newform f, Keys key)
		{
			Raise(f.textBox1, "OnKeyUp", new KeyEventArgs(key));
			return f.listBox2.SelectedIndex;
		}

		[Fact]
		public void UpAndDownMoveTheSelectionRoundTheList()
		{
			using (newform f = WithList())
			{
				// With nothing selected (index -1), Up goes to the last item. Up from 0 wraps to
				// 2, and Down from 2 wraps to 0.
				Assert.Equal(2, Key(f, Keys.Up));
				Assert.Equal(1, Key(f, Keys.Up));
				f.listBox2.SelectedIndex = 0;
				Assert.Equal(2, Key(f, Keys.Up));
				Assert.Equal(0, Key(f, Keys.Down));
				Assert.Equal(1, Key(f, Keys.Down));
			}
		}

		[Fact]
		public void ReturnAndDoubleClickTakeTheSelectedItem()
		{
			using (newform f = WithList())
			{
				f.listBox2.SelectedIndex = 1;
				// Return copies the selected item into tt and hides the list.
				Key(f, Keys.Return);
				Assert.Equal("乙", f.tt);
				Assert.False(f.listBox2.Visible);

				f.listBox2.SelectedIndex = 2;
				Raise(f.listBox2, "OnMouseDoubleClick", new MouseEventArgs(MouseButtons.Left, 2, 0, 0, 0));
				Assert.Equal("丙", f.tt);
				f.textBox2.Text = "说明";
				// bb follows textBox2's text directly.
				Assert.Equal("说明", f.bb);
			}
		}
	}
}
