/*
 * Checks the Pridelio templates through the example forms. The simple template pushes a dialog's
 * direct controls down under its title bar. The full template resizes the window when one of its
 * edge panels is dragged.
 */
using System;
using System.Drawing;
using System.Windows.Forms;
using PridelioExample;
using Xunit;

namespace ClassroomChanger.Tests
{
	public class PridelioTests
	{
		[Fact]
		public void DialogsOwnControlSitsUnderATitleThatShowsItsText()
		{
			using(ExampleDialog dialog = new ExampleDialog())
			{
				Assert.Equal("Pridelio dialog", TestMachine.Find<Label>(dialog, "labelTitle").Text);
				// The label placed at 8 ends up 24 lower, under the title bar.
				Assert.Equal(8 + 24, TestMachine.Find<Label>(dialog, "labelMessage").Top);
			}
			// Only the dialog's own controls move down; one inside a panel keeps its place there.
			using(NestedDialog dialog = new NestedDialog())
				Assert.Equal(8, dialog.NestedLabel.Top);
		}

		class NestedDialog : Pridelio.PridelioSimpleFormTemplate
		{
			public Label NestedLabel = new Label();

			public NestedDialog()
			{
				Panel panel = new Panel();
				NestedLabel.Location = new Point(8, 8);
				panel.Controls.Add(NestedLabel);
				this.Controls.Add(panel);
				this.InitializeComponents();
			}
		}

		[Theory]
		[InlineData("panelRight", 20, 0)]
		[InlineData("panelBottom", 0, 10)]
		[InlineData("panelCorner", 20, 10)]
		public void DraggingAnEdgeResizesTheWindowAlongIt(string a_Edge, int a_Wider, int a_Taller)
		{
			using(ExampleForm form = new ExampleForm())
			{
				// Showing the form and pumping events lets it finish laying out before its size is
				// read.
				form.Show();
				Application.DoEvents();
				Size start = form.Size;
				Control edge = TestMachine.Find<Panel>(form, a_Edge);

				// The pointer goes down at (2,2) and moves to (22,12), an offset of 20 by 10. The
				// right edge changes only the width, the bottom only the height, and the corner
				// both.
				TestMachine.Raise(edge, "MouseDown", new MouseEventArgs(MouseButtons.Left, 1, 2, 2, 0));
				TestMachine.Raise(edge, "MouseMove", new MouseEventArgs(MouseButtons.Left, 0, 22, 12, 0));
				TestMachine.Raise(edge, "MouseUp", new MouseEventArgs(MouseButtons.Left, 1, 22, 12, 0));

				Assert.Equal(new Size(start.Width + a_Wider, start.Height + a_Taller), form.Size);
			}
		}
	}
}
