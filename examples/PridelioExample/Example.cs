using System;
using System.Drawing;
using System.Windows.Forms;
using Pridelio;

namespace PridelioExample
{
	/// <summary>
	/// A window with the template's whole chrome: minimize, maximize and restore, and resizing
	/// from the right, bottom and corner edges.
	/// </summary>
	public class ExampleForm : PridelioFormTemplate
	{
		public ExampleForm()
		{
			this.ClientSize = new Size(400, 200);
			this.MaximizeBox = true;
			this.MinimizeBox = true;
			this.SizeGripStyle = SizeGripStyle.Show;
			this.InitializeComponents();
			this.setText = "Pridelio example";

			Button buttonDialog = new Button();
			buttonDialog.Name = "buttonDialog";
			buttonDialog.Text = "Open dialog";
			buttonDialog.Location = new Point(16, 56);
			buttonDialog.Size = new Size(100, 23);
			buttonDialog.Click += delegate { new ExampleDialog().ShowDialog(this); };
			this.Controls.Add(buttonDialog);
		}

		[STAThread]
		static void Main()
		{
			Application.Run(new ExampleForm());
		}
	}

	/// <summary>
	/// A dialog whose own label sits under the simple template's title bar.
	/// </summary>
	public class ExampleDialog : PridelioSimpleFormTemplate
	{
		public ExampleDialog()
		{
			Label labelMessage = new Label();
			labelMessage.Name = "labelMessage";
			labelMessage.Text = "A dialog's own control";
			labelMessage.Location = new Point(8, 8);
			labelMessage.Size = new Size(220, 20);
			this.Controls.Add(labelMessage);
			this.ClientSize = new Size(240, 40);
			this.Text = "Pridelio dialog";
			this.InitializeComponents();
		}
	}
}
