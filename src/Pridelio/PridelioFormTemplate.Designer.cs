#pragma warning disable 1591
#pragma warning disable 1572
#pragma warning disable 1573

namespace Pridelio
{
    using Microsoft.Win32;
    using System;
    using System.ComponentModel;
    using System.Drawing;
    using System.Drawing.Drawing2D;
    using System.Runtime.ExceptionServices;
    using System.Runtime.InteropServices;
    using System.Runtime.CompilerServices;
    using System.Timers;
    using System.Windows.Forms;

    public class PridelioFormTemplate : Form
    {
        protected IContainer components;
        protected Panel panelBottom;
        protected Panel panelCorner;
        protected Panel panelRight;
        protected Panel panelLeft;
        protected Panel panelTop;
        protected PictureBox pictureBoxMaximize;
        protected PictureBox pictureBoxClose;
        protected PictureBox pictureBoxMinimize;
        protected PictureBox pictureBoxLogo;
        protected ImageList imageListMinimize;
        protected ImageList imageListRestore;
        protected ImageList imageListMaximize;
        protected ImageList imageListClose;
        protected Label labelCaption;
        protected bool m_ResizeWindow;
        protected Point m_ResizeStart;
        protected Size m_SizeBeforeResize;
        protected DateTime m_LastRefresh;
        protected System.Timers.Timer m_StatusTimer;
        protected System.Collections.ArrayList m_Servers;
        protected bool m_ControlBox;
        private delegateResizingChanged m_ResizingChangedHandlers;
        protected GrabControl m_Grab;

        public PridelioFormTemplate()
        {
            try
            {
                this.InitializeComponent();
                this.m_ControlBox = false;

                this.m_Grab = new GrabControl(this);
                this.m_Grab.AddControl(this.panelTop);
                this.m_Grab.AddControl(this.labelCaption);
                this.m_Grab.AddControl(this.pictureBoxLogo);

                Rectangle workingArea = Screen.GetWorkingArea(this);
                this.MaximizedBounds = workingArea;
            }
            catch (Exception)
            {
                base.Dispose(true);
                throw;
            }
        }

        public bool ControlBox
        {
            [return: MarshalAs(UnmanagedType.U1)]
            get
            {
                return this.m_ControlBox;
            }
            [param: MarshalAs(UnmanagedType.U1)]
            set
            {
                this.m_ControlBox = value;
                this.pictureBoxClose.Visible = value;
                this.pictureBoxMaximize.Visible = value;
                this.pictureBoxMinimize.Visible = value;
            }
        }

        public string setText
        {
            // Sets the caption shown in the title bar and the form text
            set
            {
                this.labelCaption.Text = value;
                this.Text = value;
            }
        }

        protected override void WndProc(ref Message m)
        {
            if (m.Msg == 0x1a)
            {
                IntPtr wParam = m.WParam;
                if (wParam.ToInt32() == 0x2f)
                {
                    Rectangle workingArea = Screen.GetWorkingArea(this);
                    this.MaximizedBounds = workingArea;
                }
            }
            base.WndProc(ref m);
        }

        private void DisposeComponents()
        {
            if (this.components != null)
            {
                this.components.Dispose();
            }
        }

        /// <summary>
        /// Reads the installed product brand from the registry.
        /// Returns an empty string when no brand is recorded.
        /// </summary>
        /// <returns></returns>
        private string GetBrand()
        {
            RegistryKey registryKey = Registry.LocalMachine.OpenSubKey(@"SOFTWARE\Pridelio\Shared Components\ClassroomChanger");
            if (registryKey != null)
                using (registryKey)
                    return registryKey.GetValue("InstalledProduct", "") as string;
            else
                return "";

        }

        protected void InitializeComponent()
        {
            this.components = new Container();
            this.panelBottom = new Panel();
            this.panelCorner = new Panel();
            this.panelRight = new Panel();
            this.panelLeft = new Panel();
            this.panelTop = new Panel();
            this.labelCaption = new Label();
            this.pictureBoxMaximize = new PictureBox();
            this.pictureBoxClose = new PictureBox();
            this.pictureBoxMinimize = new PictureBox();
            this.pictureBoxLogo = new PictureBox();
            this.imageListMinimize = new ImageList(this.components);
            this.imageListRestore = new ImageList(this.components);
            this.imageListMaximize = new ImageList(this.components);
            this.imageListClose = new ImageList(this.components);
        }

        protected void InitializeComponents()
        {
            System.Resources.ResourceManager resourceManager = new System.Resources.ResourceManager(typeof(PridelioFormTemplate));
            this.panelTop.SuspendLayout();
            base.SuspendLayout();
            this.panelBottom.Anchor = (AnchorStyles.Right | AnchorStyles.Left | AnchorStyles.Bottom);
            this.panelBottom.BackColor = Color.FromArgb(0xf7, 0xc4, 0x3b);
            if (this.SizeGripStyle != SizeGripStyle.Hide)
            {
                this.panelBottom.Cursor = Cursors.SizeNS;
            }
            this.panelBottom.Location = new Point(0, this.ClientSize.Height - 4);
            this.panelBottom.Name = "panelBottom";
            this.panelBottom.Size = new Size(this.ClientSize.Width - 0x10, 4);
            this.panelBottom.TabIndex = 13;
            this.panelBottom.Paint += new PaintEventHandler(this.panelBottom_Paint);
            this.panelBottom.MouseUp += new MouseEventHandler(this.panelCorner_MouseUp);
            this.panelBottom.MouseMove += new MouseEventHandler(this.panelCorner_MouseMove);
            this.panelBottom.MouseDown += new MouseEventHandler(this.panelCorner_MouseDown);
            this.panelCorner.Anchor = (AnchorStyles.Right | AnchorStyles.Bottom);
            this.panelCorner.BackColor = Color.FromArgb(0xf7, 0xc4, 0x3b);
            if (this.SizeGripStyle != SizeGripStyle.Hide)
            {
                this.panelCorner.Cursor = Cursors.SizeNWSE;
            }
            this.panelCorner.Location = new Point(this.ClientSize.Width - 0x10, this.ClientSize.Height - 0x10);
            this.panelCorner.Name = "panelCorner";
            this.panelCorner.Size = new Size(0x10, 0x10);
            this.panelCorner.TabIndex = 12;
            this.panelCorner.MouseUp += new MouseEventHandler(this.panelCorner_MouseUp);
            this.panelCorner.Paint += new PaintEventHandler(this.panelCorner_Paint);
            this.panelCorner.MouseMove += new MouseEventHandler(this.panelCorner_MouseMove);
            this.panelCorner.MouseDown += new MouseEventHandler(this.panelCorner_MouseDown);
            this.panelRight.Anchor = (AnchorStyles.Right | AnchorStyles.Top | AnchorStyles.Bottom);
            this.panelRight.BackColor = Color.FromArgb(0xf7, 0xc4, 0x3b);
            if (this.SizeGripStyle != SizeGripStyle.Hide)
            {
                this.panelRight.Cursor = Cursors.SizeWE;
            }
            this.panelRight.Location = new Point(this.ClientSize.Width - 4, 40);
            this.panelRight.Name = "panelRight";
            this.panelRight.Size = new Size(4, this.ClientSize.Height - 0x38);
            this.panelRight.TabIndex = 11;
            this.panelRight.Paint += new PaintEventHandler(this.panelRight_Paint);
            this.panelRight.MouseUp += new MouseEventHandler(this.panelCorner_MouseUp);
            this.panelRight.MouseMove += new MouseEventHandler(this.panelCorner_MouseMove);
            this.panelRight.MouseDown += new MouseEventHandler(this.panelCorner_MouseDown);
            this.panelLeft.Anchor = (AnchorStyles.Left | AnchorStyles.Top | AnchorStyles.Bottom);
            this.panelLeft.BackColor = Color.FromArgb(0xe5, 240, 250);
            this.panelLeft.Location = new Point(0, 40);
            this.panelLeft.Name = "panelLeft";
            this.panelLeft.Size = new Size(4, this.ClientSize.Height - 0x2c);
            this.panelLeft.TabIndex = 0;
            this.panelLeft.Paint += new PaintEventHandler(this.panelLeft_Paint);
            this.panelTop.Anchor = (AnchorStyles.Right | AnchorStyles.Top | AnchorStyles.Left);
            this.panelTop.BackColor = Color.FromArgb(0xf7, 0xc4, 0x3b);
            this.panelTop.Controls.Add(this.labelCaption);
            if (this.MaximizeBox)
            {
                this.panelTop.Controls.Add(this.pictureBoxMaximize);
            }
            this.panelTop.Controls.Add(this.pictureBoxClose);
            if (this.MinimizeBox)
            {
                this.panelTop.Controls.Add(this.pictureBoxMinimize);
            }
            this.panelTop.Controls.Add(this.pictureBoxLogo);
            this.panelTop.Location = new Point(0, 0);
            this.panelTop.Name = "panelTop";
            this.panelTop.Size = new Size(this.ClientSize.Width, 40);
            this.panelTop.TabIndex = 10;
            this.panelTop.Paint += new PaintEventHandler(this.panelTop_Paint);
            this.panelTop.DoubleClick += new EventHandler(this.pictureBoxMaximize_Click);
            this.labelCaption.Anchor = (AnchorStyles.Right | AnchorStyles.Top | AnchorStyles.Left);
            this.labelCaption.Font = new Font("Microsoft Sans Serif", 9.75f, FontStyle.Bold);
            this.labelCaption.ImeMode = ImeMode.NoControl;
            this.labelCaption.Location = new Point(0xbc - 32, 14);
            this.labelCaption.Name = "labelCaption";
            this.labelCaption.Size = new Size(this.ClientSize.Width - 0x45 - 0xbc, 0x11);
            this.labelCaption.TabIndex = 13;
            this.labelCaption.DoubleClick += new EventHandler(this.pictureBoxMaximize_Click);
            this.pictureBoxMaximize.Anchor = (AnchorStyles.Right | AnchorStyles.Top);
            this.pictureBoxMaximize.Image = (Image)resourceManager.GetObject("pictureBoxMaximize.Image");
            this.pictureBoxMaximize.ImeMode = ImeMode.NoControl;
            this.pictureBoxMaximize.Location = new Point(this.ClientSize.Width - 0x2f, 13);
            this.pictureBoxMaximize.Name = "pictureBoxMaximize";
            this.pictureBoxMaximize.Size = new Size(0x13, 0x10);
            this.pictureBoxMaximize.SizeMode = PictureBoxSizeMode.AutoSize;
            this.pictureBoxMaximize.TabIndex = 12;
            this.pictureBoxMaximize.TabStop = false;
            this.pictureBoxMaximize.Click += new EventHandler(this.pictureBoxMaximize_Click);
            this.pictureBoxMaximize.MouseEnter += new EventHandler(this.pictureBoxMaximize_MouseEnter);
            this.pictureBoxMaximize.MouseLeave += new EventHandler(this.pictureBoxMaximize_MouseLeave);
            this.pictureBoxMaximize.MouseDown += new MouseEventHandler(this.pictureBoxMaximize_MouseDown);
            this.pictureBoxClose.Anchor = (AnchorStyles.Right | AnchorStyles.Top);
            this.pictureBoxClose.Image = (Image)resourceManager.GetObject("pictureBoxClose.Image");
            this.pictureBoxClose.ImeMode = ImeMode.NoControl;
            this.pictureBoxClose.Location = new Point(this.ClientSize.Width - 0x19, 13);
            this.pictureBoxClose.Name = "pictureBoxClose";
            this.pictureBoxClose.Size = new Size(0x13, 0x10);
            this.pictureBoxClose.SizeMode = PictureBoxSizeMode.AutoSize;
            this.pictureBoxClose.TabIndex = 11;
            this.pictureBoxClose.TabStop = false;
            this.pictureBoxClose.Click += new EventHandler(this.pictureBoxClose_Click);
            this.pictureBoxClose.MouseEnter += new EventHandler(this.pictureBoxClose_MouseEnter);
            this.pictureBoxClose.MouseLeave += new EventHandler(this.pictureBoxClose_MouseLeave);
            this.pictureBoxClose.MouseDown += new MouseEventHandler(this.pictureBoxClose_MouseDown);
            this.pictureBoxMinimize.Anchor = (AnchorStyles.Right | AnchorStyles.Top);
            this.pictureBoxMinimize.Image = (Image)resourceManager.GetObject("pictureBoxMinimize.Image");
            this.pictureBoxMinimize.ImeMode = ImeMode.NoControl;
            this.pictureBoxMinimize.Location = new Point(this.ClientSize.Width - 0x45, 13);
            this.pictureBoxMinimize.Name = "pictureBoxMinimize";
            this.pictureBoxMinimize.Size = new Size(0x13, 0x10);
            this.pictureBoxMinimize.SizeMode = PictureBoxSizeMode.AutoSize;
            this.pictureBoxMinimize.TabIndex = 9;
            this.pictureBoxMinimize.TabStop = false;
            this.pictureBoxMinimize.Click += new EventHandler(this.pictureBoxMinimize_Click);
            this.pictureBoxMinimize.MouseEnter += new EventHandler(this.pictureBoxMinimize_MouseEnter);
            this.pictureBoxMinimize.MouseLeave += new EventHandler(this.pictureBoxMinimize_MouseLeave);
            this.pictureBoxMinimize.MouseDown += new MouseEventHandler(this.pictureBoxMinimize_MouseDown);

            if (GetBrand() == "FTE")
                this.pictureBoxLogo.Image = (Image)resourceManager.GetObject("pictureBoxLogoCyreTec.Image");
            else
                this.pictureBoxLogo.Image = (Image)resourceManager.GetObject("pictureBoxLogo.Image");


            this.pictureBoxLogo.ImeMode = ImeMode.NoControl;
            this.pictureBoxLogo.Location = new Point(5, 8);
            this.pictureBoxLogo.Name = "pictureBoxLogo";
            this.pictureBoxLogo.Size = new Size(0xbc, 0x26);
            this.pictureBoxLogo.SizeMode = PictureBoxSizeMode.AutoSize;
            this.pictureBoxLogo.TabIndex = 1;
            this.pictureBoxLogo.TabStop = false;
            this.pictureBoxLogo.Visible = true;
            this.pictureBoxLogo.Paint += new PaintEventHandler(this.pictureBoxLogo_Paint);
            this.imageListMinimize.ColorDepth = ColorDepth.Depth24Bit;
            this.imageListMinimize.ImageSize = new Size(0x13, 0x10);
            this.imageListMinimize.ImageStream = (ImageListStreamer)resourceManager.GetObject("imageListMinimize.ImageStream");
            this.imageListMinimize.TransparentColor = Color.Transparent;
            this.imageListRestore.ColorDepth = ColorDepth.Depth24Bit;
            this.imageListRestore.ImageSize = new Size(0x13, 0x10);
            this.imageListRestore.ImageStream = (ImageListStreamer)resourceManager.GetObject("imageListRestore.ImageStream");
            this.imageListRestore.TransparentColor = Color.Transparent;
            this.imageListMaximize.ColorDepth = ColorDepth.Depth24Bit;
            this.imageListMaximize.ImageSize = new Size(0x13, 0x10);
            this.imageListMaximize.ImageStream = (ImageListStreamer)resourceManager.GetObject("imageListMaximize.ImageStream");
            this.imageListMaximize.TransparentColor = Color.Transparent;
            this.imageListClose.ColorDepth = ColorDepth.Depth24Bit;
            this.imageListClose.ImageSize = new Size(0x13, 0x10);
            this.imageListClose.ImageStream = (ImageListStreamer)resourceManager.GetObject("imageListClose.ImageStream");
            this.imageListClose.TransparentColor = Color.Transparent;
            base.AutoScaleBaseSize = new Size(5, 13);
            base.BackColor = Color.FromArgb(0xe5, 240, 250);
            base.Controls.Add(this.panelBottom);
            base.Controls.Add(this.panelCorner);
            base.Controls.Add(this.panelRight);
            base.Controls.Add(this.panelLeft);
            base.Controls.Add(this.panelTop);
            base.FormBorderStyle = FormBorderStyle.None;
            base.Name = "PridelioFormTemplate";
            base.Paint += new PaintEventHandler(this.OnPaint);
            this.panelTop.ResumeLayout(false);
            base.ResumeLayout(false);
        }

        protected bool ResizeWindow
        {
            [return: MarshalAs(UnmanagedType.U1)]
            get
            {
                return this.m_ResizeWindow;
            }
            [param: MarshalAs(UnmanagedType.U1)]
            set
            {
                if (!value && this.m_ResizeWindow)
                {
                    base.Invalidate();
                    base.Refresh();
                }
                this.m_ResizeWindow = value;
                this.raise_eventResizingChanged(value);
            }
        }

        public event delegateResizingChanged eventResizingChanged
        {
            [MethodImpl(MethodImplOptions.Synchronized)]
            add
            {
                m_ResizingChangedHandlers = (delegateResizingChanged)Delegate.Combine(m_ResizingChangedHandlers, value);
            }
            [MethodImpl(MethodImplOptions.Synchronized)]
            remove
            {
                m_ResizingChangedHandlers = (delegateResizingChanged)Delegate.Remove(m_ResizingChangedHandlers, value);
            }
        }

        [SpecialName]
        protected int raise_eventResizingChanged([MarshalAs(UnmanagedType.U1)] bool value0)
        {
            var eventResizingChangedHandler = m_ResizingChangedHandlers;
            if (eventResizingChangedHandler != null)
                return eventResizingChangedHandler(value0);
            else
                return 0;
        }

        protected void OnPaint(object sender, PaintEventArgs e)
        {
            float width = base.Size.Width;
            float height = base.Size.Height;
            e.Graphics.SmoothingMode = SmoothingMode.HighQuality;
            var outline = new GraphicsPath();
            float rightArcLeft = width - 16;
            outline.AddLine(8f, 0f, rightArcLeft, 0f);
            outline.AddArc(rightArcLeft, 0f, 16, 16, 270, 90);
            float bottomArcTop = height - 16;
            outline.AddLine(width, 8f, width, bottomArcTop);
            outline.AddArc(rightArcLeft, bottomArcTop, 16, 16, 0, 90);
            outline.AddLine(rightArcLeft, height, 8f, height);
            outline.AddArc(0f, bottomArcTop, 16, 16, 90, 90);
            outline.AddLine(0f, bottomArcTop, 0f, 8f);
            outline.AddArc(0f, 0f, 16, 16, 180, 90);
            outline.CloseFigure();
            using (Region oldRegion = base.Region)
                base.Region = new Region(outline);
            outline.Dispose();
        }

        protected void pictureBoxClose_Click(object sender, EventArgs e)
        {
            pictureBoxClose.MouseLeave -= new System.EventHandler(pictureBoxClose_MouseLeave);
            this.Close();
        }

        protected void pictureBoxClose_MouseDown(object sender, MouseEventArgs e)
        {
            this.pictureBoxClose.Image = this.imageListClose.Images[2];
        }

        protected void pictureBoxClose_MouseEnter(object sender, EventArgs e)
        {
            this.pictureBoxClose.Image = this.imageListClose.Images[1];
        }

        protected void pictureBoxClose_MouseLeave(object sender, EventArgs e)
        {
            this.pictureBoxClose.Image = this.imageListClose.Images[0];
        }

        protected void pictureBoxMinimize_Click(object sender, EventArgs e)
        {
            this.WindowState = FormWindowState.Minimized;
        }

        protected void pictureBoxMinimize_MouseDown(object sender, MouseEventArgs e)
        {
            this.pictureBoxMinimize.Image = this.imageListMinimize.Images[2];
        }

        protected void pictureBoxMinimize_MouseEnter(object sender, EventArgs e)
        {
            this.pictureBoxMinimize.Image = this.imageListMinimize.Images[1];
        }

        protected void pictureBoxMinimize_MouseLeave(object sender, EventArgs e)
        {
            this.pictureBoxMinimize.Image = this.imageListMinimize.Images[0];
        }

        protected void pictureBoxMaximize_Click(object sender, EventArgs e)
        {
            if (this.MaximizeBox == true)
            {
                if (this.WindowState == FormWindowState.Maximized)
                {
                    this.WindowState = FormWindowState.Normal;
                }
                else
                {
                    this.WindowState = FormWindowState.Maximized;
                }
                if (!this.pictureBoxMaximize.Equals(sender))
                {
                    if (this.WindowState != FormWindowState.Maximized)
                    {
                        this.pictureBoxMaximize.Image = this.imageListMaximize.Images[0];
                    }
                    else
                    {
                        this.pictureBoxMaximize.Image = this.imageListRestore.Images[0];
                    }
                }
                base.Invalidate();
                base.Refresh();
            }
        }

        protected void pictureBoxMaximize_MouseDown(object sender, MouseEventArgs e)
        {
            if (this.WindowState != FormWindowState.Maximized)
            {
                this.pictureBoxMaximize.Image = this.imageListMaximize.Images[2];
            }
            else
            {
                this.pictureBoxMaximize.Image = this.imageListRestore.Images[2];
            }
        }

        protected void pictureBoxMaximize_MouseLeave(object sender, EventArgs e)
        {
            if (this.WindowState != FormWindowState.Maximized)
            {
                this.pictureBoxMaximize.Image = this.imageListMaximize.Images[0];
            }
            else
            {
                this.pictureBoxMaximize.Image = this.imageListRestore.Images[0];
            }
        }

        protected void pictureBoxMaximize_MouseEnter(object sender, EventArgs e)
        {
            if (this.WindowState != FormWindowState.Maximized)
            {
                this.pictureBoxMaximize.Image = this.imageListMaximize.Images[1];
            }
            else
            {
                this.pictureBoxMaximize.Image = this.imageListRestore.Images[1];
            }
        }

        protected void panelCorner_MouseDown(object sender, MouseEventArgs e)
        {
            if (this.SizeGripStyle != SizeGripStyle.Hide && e.Button == MouseButtons.Left && !this.ResizeWindow)
            {
                this.ResizeWindow = true;
                this.m_ResizeStart = new Point(e.X, e.Y);
                this.m_SizeBeforeResize = this.ClientSize;
            }
        }

        protected void panelCorner_MouseMove(object sender, MouseEventArgs e)
        {
            bool resizeWidth = false;
            bool resizeHeight = false;
            if (this.SizeGripStyle != SizeGripStyle.Hide && e.Button == MouseButtons.Left && this.ResizeWindow && this.WindowState != FormWindowState.Maximized)
            {
                if ((System.DateTime.Now - this.m_LastRefresh).TotalMilliseconds >= 5)
                {
                    if (sender == this.panelRight)
                    {
                        resizeWidth = true;
                    }
                    else if (sender == this.panelBottom)
                    {
                        resizeHeight = true;
                    }
                    else if (sender == this.panelCorner)
                    {
                        resizeWidth = true;
                        resizeHeight = true;
                    }
                    Point growth = new Point((e.X - this.m_ResizeStart.X) * (resizeWidth ? 1 : 0), (e.Y - this.m_ResizeStart.Y) * (resizeHeight ? 1 : 0));
                    this.Size = new Size(growth.X + this.Size.Width, growth.Y + this.Size.Height);
                    base.Invalidate();
                    base.Refresh();
                    this.m_LastRefresh = System.DateTime.Now;
                }
            }
        }

        protected void panelCorner_MouseUp(object sender, MouseEventArgs e)
        {
            if (this.SizeGripStyle != SizeGripStyle.Hide)
            {
                Cursor.Current = Cursors.Default;
                this.ResizeWindow = false;
            }
        }

        protected void panelBottom_Paint(object sender, PaintEventArgs e)
        {
            Panel panel = sender as Panel;
            float width = panel.Size.Width;
            float height = panel.Size.Height;
            Graphics graphics = e.Graphics;
            graphics.SmoothingMode = SmoothingMode.HighQuality;
            Pen pen = new Pen(Module1.MixColor(panel.BackColor, Color.Black, 0.2f));
            float lineY = height - 1;
            graphics.DrawLine(pen, 0f, lineY, width, lineY);
            graphics.DrawArc(pen, 0f, height - 16, 16, 16, 90f, 45f);
            pen.Dispose();
        }

        protected void panelCorner_Paint(object sender, PaintEventArgs e)
        {
            Panel panel = sender as Panel;
            float width = panel.Size.Width;
            float height = panel.Size.Height;
            float inset = width - this.panelRight.Size.Width;
            e.Graphics.SmoothingMode = SmoothingMode.HighQuality;
            var path = new GraphicsPath();
            int arcSize = (int)(inset * 2);
            int arcOrigin = (int)(0f - inset);
            path.AddArc(new Rectangle(arcOrigin, arcOrigin, arcSize, arcSize), 0, 90);
            int bottom = (int)height;
            int radius = (int)inset;
            path.AddLine(new Point(-1, radius), new Point(-1, bottom));
            int right = (int)width;
            path.AddLine(new Point(-1, bottom), new Point(right, bottom));
            path.AddLine(new Point(right, bottom), new Point(right, -1));
            path.AddLine(new Point(right, -1), new Point(radius, -1));
            path.CloseFigure();
            using (Region oldRegion = this.panelCorner.Region)
                this.panelCorner.Region = new Region(path);
            path.Dispose();
            var pen = new Pen(Module1.MixColor(panel.BackColor, Color.Black, 0.2f));
            float lineX = width - 1;
            e.Graphics.DrawLine(pen, lineX, 0f, lineX, height);
            e.Graphics.DrawArc(pen, width - 16 - 0.2f, height - 16 - 0.2f, 16 - 0.2f, 16 - 0.2f, 0f, 90f);
            float lineY = height - 1;
            e.Graphics.DrawLine(pen, -1f, lineY, width, lineY);
            pen.Dispose();
        }

        protected void panelTop_Paint(object sender, PaintEventArgs e)
        {
            Panel panel = sender as Panel;
            float width = panel.Size.Width;
            float height = panel.Size.Height;
            Graphics graphics = e.Graphics;
            graphics.SmoothingMode = SmoothingMode.HighQuality;
            var lightPen = new Pen(Module1.MixColor(panel.BackColor, Color.White, 0.4f));
            graphics.DrawLine(lightPen, 0f, height, 0f, 0f);
            graphics.DrawLine(lightPen, 0f, 0f, width, 0f);
            float arcLeft = width - 16;
            graphics.DrawArc(lightPen, arcLeft, 0f, 0x10, 0x10, 270f, 45f);
            graphics.DrawArc(lightPen, 0f, 0f, 0x10, 0x10, 180f, 90f);
            Pen darkPen = new Pen(Module1.MixColor(panel.BackColor, Color.Black, 0.2f));
            float lineX = width - 1;
            graphics.DrawLine(darkPen, lineX, 0f, lineX, height);
            graphics.DrawArc(darkPen, arcLeft, 0f, 0x10, 0x10, 315f, 45f);
            lightPen.Dispose();
            darkPen.Dispose();
        }
        
        protected void panelRight_Paint(object sender, PaintEventArgs e)
        {
            Panel panel = sender as Panel;
            float width = panel.Size.Width;
            float height = panel.Size.Height;
            Graphics graphics = e.Graphics;
            graphics.SmoothingMode = SmoothingMode.HighQuality;
            var pen = new Pen(Module1.MixColor(panel.BackColor, Color.Black, 0.2f));
            float lineX = width - 1;
            graphics.DrawLine(pen, lineX, 0f, lineX, height);
            pen.Dispose();
        }

        protected void panelLeft_Paint(object sender, PaintEventArgs e)
        {
            Panel panel = sender as Panel;
            float height = panel.Size.Height;
            Graphics graphics = e.Graphics;
            graphics.SmoothingMode = SmoothingMode.HighQuality;
            var pen = new Pen(Module1.MixColor(panel.BackColor, Color.White, 0.4f));
            graphics.DrawLine(pen, 0f, 0f, 0f, height);
            graphics.DrawArc(pen, 0f, this.panelBottom.Size.Height + (height - 16), 16, 16, 135f, 45f);
            pen.Dispose();
        }

        /// <summary>
        /// This function is responsible for the curve in logo picture
        /// </summary>
        protected void pictureBoxLogo_Paint(object sender, PaintEventArgs e)
        {
            e.Graphics.SmoothingMode = SmoothingMode.HighQuality;
            var path = new GraphicsPath();
            float right = this.pictureBoxLogo.Size.Width - 45f;
            float bottom = this.pictureBoxLogo.Size.Height - 2f;
            path.AddLine(16f, 6f, right, 6f);
            path.AddLine(right, 6f, right, bottom);
            path.AddLine(right, bottom, 8f, bottom);
            path.AddLine(8f, bottom, 8f, 14f);
            path.AddArc(8f, 6f, 16, 16, 180f, 90f);
            path.CloseFigure();

            using (Region oldRegion = pictureBoxLogo.Region)
                pictureBoxLogo.Region = new Region(path);
            path.Dispose();
        }

        
        [HandleProcessCorruptedStateExceptions]
        protected override void Dispose([MarshalAs(UnmanagedType.U1)] bool disposing)
        {
            if (disposing)
            {
                try
                {
                    this.DisposeComponents();
                    return;
                }
                finally
                {
                    base.Dispose(true);
                }
            }
            base.Dispose(false);
        }

        public delegate int delegateResizingChanged([MarshalAs(UnmanagedType.U1)] bool a_Resizing);
    }
}
