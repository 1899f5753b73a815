using System;
using System.Drawing;
using System.Windows.Forms;

namespace Pridelio
{
	/// <summary>
	/// Moves a borderless form while the left button is held down on any added control and the
	/// pointer is dragged.
	/// </summary>
	public class GrabControl
	{
		private Form m_Form;
		private bool m_Grabbed = false;
		private Point m_GrabPoint = new Point();

		public GrabControl(Form a_Form)
		{
			m_Form = a_Form;
		}

		/// <summary>
		/// Makes dragging this control move the form.
		/// </summary>
		public void AddControl(Control a_Control)
		{
			a_Control.MouseDown += new MouseEventHandler(Control_MouseDown);
			a_Control.MouseMove += new MouseEventHandler(Control_MouseMove);
			a_Control.MouseUp += new MouseEventHandler(Control_MouseUp);
		}

		private void Control_MouseDown(object sender, MouseEventArgs e)
		{
			if(e.Button == MouseButtons.Left)
			{
				m_Grabbed = true;
				m_GrabPoint = new Point(e.X, e.Y);
			}
		}

		private void Control_MouseMove(object sender, MouseEventArgs e)
		{
			// The control moves with the form, so the pointer's offset from the grab point is how
			// far the form still has to go.
			if(m_Grabbed)
				m_Form.Location = new Point(m_Form.Location.X + e.X - m_GrabPoint.X, m_Form.Location.Y + e.Y - m_GrabPoint.Y);
		}

		private void Control_MouseUp(object sender, MouseEventArgs e)
		{
			m_Grabbed = false;
		}
	}
}
