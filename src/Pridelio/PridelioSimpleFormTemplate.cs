/*
 * Base form for borderless windows with a 24-pixel coloured title bar at the top. The constructor
 * creates the border panel, title panel and title label and registers the title panel and label
 * with a GrabControl. A subclass calls InitializeComponents after its own designer code: that
 * grows the form 24 pixels taller, shifts the subclass's controls down by 24, then adds the border
 * panel holding the title bar. The Text override keeps the title in m_Title and shows it in the
 * title label.
 */
using System;
using System.Collections;
using System.ComponentModel;
using System.Drawing;
using System.Windows.Forms;

namespace Pridelio
{
	public class PridelioSimpleFormTemplate : System.Windows.Forms.Form
	{
		#region static fields
		#endregion

		#region Private Attributes

		public GrabControl m_Grab;		

		//UI elements
		private System.Windows.Forms.Panel panelBorder;
		private System.Windows.Forms.Panel panelTop;
		private System.Windows.Forms.Label labelTitle;
		private System.ComponentModel.Container components = null;		
		//strings
		private string m_Title;		

		#endregion Private Attributes



		#region Form Pridelio draw area move management

		/// <summary>
		/// Creates a new PridelioSimpleFormTemplate instance
		/// </summary>
		public PridelioSimpleFormTemplate()
		{			
			// Stays false only when a step below throws, so the partly built form is disposed only
			// then.
			bool disposing = false;
			try 
			{
				InitializeComponent();

				GrabControl grab = new GrabControl(this);
				m_Grab = grab;

				grab.AddControl(panelTop);
				m_Grab.AddControl(labelTitle);

				disposing = true;
			}
			finally
			{
				if (!disposing)
					base.Dispose(true);
			}
		}

		/// <seealso cref="Control.Text"/>
		public override string Text
		{

			get
			{
				return m_Title;
			}
			set
			{
				m_Title = value;
				// The label is null-checked because the base Form constructor may set Text before
				// InitializeComponent has created it.
				Label l = labelTitle;
				if (l != null)
					l.Text = value;
			}
		}
		#endregion Form Pridelio draw area move management

		#region Cleanup

		[System.Runtime.ExceptionServices.HandleProcessCorruptedStateExceptions]
		protected override void Dispose(bool disposing)
		{
			if (disposing)
			{
				try
				{
					DisposeComponents();
				}
				finally
				{
					base.Dispose(true);
				}
			}
			else
			{
				base.Dispose(false);
			}
		}

		private void DisposeComponents()
		{
			IContainer container = this.components;
			if (container != null)
				container.Dispose();
		}
		#endregion

		#region FormInit

		/// <summary>
		/// Only the form's direct children are moved: a nested control's position is relative to
		/// its parent, which moves it already. The form itself never moves.
		/// </summary>
		private void MoveControls(Control a_Control, int x, int y)
		{
			// Example: a subclass button at (15,98) moves to (15,122) when called with (0,24).
			IEnumerator enumerator = a_Control.Controls.GetEnumerator();
			if (enumerator.MoveNext() != false)
			{
				do
				{
					Control controlX = enumerator.Current as Control;
					if( a_Control == this )
						this.MoveControls(controlX, x, y);
				}
				while (enumerator.MoveNext() != false);
			}

			if( a_Control != this )
			{
				a_Control.Location = new Point(a_Control.Location.X + x, a_Control.Location.Y + y);
			}
		}

		private void InitializeComponent()
		{
			this.panelBorder = new System.Windows.Forms.Panel();
			this.panelTop = new System.Windows.Forms.Panel();
			this.labelTitle = new System.Windows.Forms.Label();
		}

		/// <summary>
		/// To initialize the <b>PridelioSimpleFormTemplate</b> in place of the <c>InitializeComponent</c> 
		/// method. Use <b>this.InitializeComponents()</b> to prepare 
		/// this form for use.
		/// </summary>
		protected void InitializeComponents()
		{
			//
			// this.Pridelio
			// 
			this.panelBorder.SuspendLayout();
			this.panelTop.SuspendLayout();
			this.SuspendLayout();
				
			this.FormBorderStyle = System.Windows.Forms.FormBorderStyle.None;

			//grow our form to be taller in size so it wont have funny looking middle sears and  
			//center everything down so that they wont stick past the sides of our border graphics
			if(this.MaximumSize.Height != 0 && this.MaximumSize.Width != 0)
				this.MaximumSize = new System.Drawing.Size(this.MaximumSize.Width,this.MaximumSize.Height + 24);
			this.ClientSize = new System.Drawing.Size(this.ClientSize.Width,this.ClientSize.Height + 24);
			this.MinimumSize = new System.Drawing.Size(this.MinimumSize.Width,this.MinimumSize.Height + 24);
			
			// Runs before panelBorder is added, so only the subclass's controls move down and the
			// title bar stays at the top.
			MoveControls(this, 0, 24);
			
			// panelBorder
			// 
			this.panelBorder.BorderStyle = System.Windows.Forms.BorderStyle.FixedSingle;
			this.panelBorder.Controls.Add(panelTop);
			this.panelBorder.Location = new System.Drawing.Point(0,0);
			this.panelBorder.Name = "panelBorder";
			// Uses the form size after the 24-pixel growth, so the border covers the whole window.
			this.panelBorder.Size = this.Size;
			this.panelBorder.TabIndex = 0;
			// 
			// panelTop
			// 
			this.panelTop.Anchor = ((System.Windows.Forms.AnchorStyles)(((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Left) 
				| System.Windows.Forms.AnchorStyles.Right)));

			this.panelTop.BackColor = System.Drawing.Color.FromArgb(155, 176, 142);
			this.panelTop.Controls.Add(this.labelTitle);
			this.panelTop.Location = new System.Drawing.Point(0, 0);
			this.panelTop.Name = "panelTop";
			// Its height of 24 matches the shift given to the subclass's controls, so the title
			// bar covers exactly the space freed above them.
			this.panelTop.Size = new System.Drawing.Size(this.Size.Width, 24);
			this.panelTop.TabIndex = 10;
			// 
			// labelTitle
			// 
			this.labelTitle.Anchor = ((System.Windows.Forms.AnchorStyles)(((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Left) 
				| System.Windows.Forms.AnchorStyles.Right)));
			this.labelTitle.Font = new System.Drawing.Font("Microsoft Sans Serif", 8.25F, ((System.Drawing.FontStyle)((System.Drawing.FontStyle.Bold))), System.Drawing.GraphicsUnit.Point, ((System.Byte)(0)));
			this.labelTitle.Location = new System.Drawing.Point(8, 5);
			this.labelTitle.Name = "labelTitle";
			this.labelTitle.Size = new System.Drawing.Size(this.Size.Width - 16, 16);
			this.labelTitle.TabIndex = 11;
			// 
			// Pridelio
			// 
			this.AutoScaleBaseSize = new System.Drawing.Size(5, 13);
			this.BackColor = Color.FromArgb(229,240,250);
			this.Controls.Add(panelBorder);
			this.FormBorderStyle = FormBorderStyle.None;
			this.MaximizeBox = false;
			this.StartPosition = FormStartPosition.CenterParent;
			this.Name = "PridelioSimpleFormTemplate";
			this.panelBorder.ResumeLayout(false);
			this.panelTop.ResumeLayout(false);
			this.ResumeLayout(false);

		}
		#endregion FormInit
	}

}
