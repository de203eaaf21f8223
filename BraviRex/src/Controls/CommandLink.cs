/*
 * A clickable tile 78 pixels high that shows a bold title, a wrapped explanation, an optional icon
 * and a two-line separator over a gradient background. The background is chosen by pressed,
 * hovered and registered state. Mouse handlers and property setters change that state, set
 * NeedUpdate and trigger a repaint. OnPaint then renders the tile into an offscreen bitmap once
 * per change and keeps a copy in Cashe, which later paints reuse until the next change. Clicking
 * marks the tile focused and, when its parent is a Panel, clears the focus of the sibling tiles.
 */
using System;
using System.Drawing;
using System.Drawing.Drawing2D;
using System.Windows.Forms;

using System.Xml.Serialization;


namespace BraviRex.Controls
{
    public partial class CommandLink : UserControl
    {
        public CommandLink()
        {
            InitializeComponent();
            this.Cursor = Cursors.Hand;
            this.DoubleBuffered = true;
            this.IsMouseEnter = false;
            // Enter and leave repaint through Invalidate, while press, release and click reach
            // Refresh through the property setters.
            this.MouseEnter += new EventHandler(CommandLink_MouseEnter);
            this.MouseLeave += new EventHandler(CommandLink_MouseLeave);
            this.MouseClick += new MouseEventHandler(CommandLink_MouseClick);
            this.MouseDown += new MouseEventHandler(CommandLink_MouseDown);
            this.MouseUp += new MouseEventHandler(CommandLink_MouseUp);
            // Sets the height to the 78 pixels the drawing code assumes, replacing the designer's
            // 87.
            this.Height = thisheight;
        }

        #region Events

        void CommandLink_MouseUp(object sender, MouseEventArgs e)
        {
            this.IsPressed = false;
        }

        void CommandLink_MouseDown(object sender, MouseEventArgs e)
        {
            this.IsPressed = true;
        }

        void CommandLink_MouseClick(object sender, MouseEventArgs e)
        {
            // Focus is set even when the tile has no Panel parent; only the clearing of siblings
            // depends on the parent.
            this.IsFocused = true;

            if (this.Parent == null)
                return;

            // The check is for the exact Panel type, so a parent whose class derives from Panel
            // skips the sibling loop.
            if (this.Parent.GetType() != typeof(Panel))
                return;
            
            foreach (CommandLink cmd in this.Parent.Controls)
            {
                if (cmd != this)
                {
                    cmd.IsFocused = false;
                }
            }
        }

        void CommandLink_MouseLeave(object sender, EventArgs e)
        {
            this.IsMouseEnter = false;
            // IsMouseEnter is an auto-property with no repaint of its own, so the handler has to
            // mark the cache stale and invalidate here.
            this.NeedUpdate = true;
            this.Invalidate();
        }

        void CommandLink_MouseEnter(object sender, EventArgs e)
        {
            this.IsMouseEnter = true;
            this.NeedUpdate = true;
            this.Invalidate();
        }

        #endregion

        #region Private fields
        /// <summary>
        /// Height in pixels of the drawn tile; the background fill, the separator rows and the
        /// explanation rectangle are all computed from it.
        /// </summary>
        int thisheight = 78;

        bool ispressed = false;

        bool focused = false;

        Image image = null;

        /// <summary>
        /// These colours and brushes are read from Settings once, when the control is constructed.
        /// </summary>
        public Color ActiveItem = Settings.ActiveItem;
        public Color NormalText = Settings.NormalItem;
        LinearGradientBrush ActiveBackBrush = Settings.ActiveBackBrush;
        LinearGradientBrush NormalBackBrush = Settings.NormalBackBrush;
        LinearGradientBrush PresedBackBrush = Settings.PresedBackBrush;

        /// <summary>
        /// The last rendered tile, rebuilt only when NeedUpdate is set and drawn as-is on every
        /// other paint.
        /// </summary>
        Bitmap Cashe = null;

        string actiontext = "ActionText";
        string explanationtext = "ExplanationText";

        #endregion

        #region Public Properties

        private bool IsPressed
        {
            get { return ispressed; }
            set
            {
                ispressed = value;
                NeedUpdate = true;
                // Refresh paints synchronously rather than waiting for a queued paint message.
                this.Refresh();
            }
        }

        public bool IsRegistered { get; set; }

        public bool IsFocused
        {
            get { return focused; }
            set
            {
                focused = value;
                NeedUpdate = true;
                this.Refresh();
            }
        }

        public bool IsMouseEnter
        {
            get;
            set;
        }

        public String ActionText
        {
            get { return actiontext; }
            set
            {
                actiontext = value;
                NeedUpdate = true;
                this.Refresh();
            }
        }

        public String ExplanationText
        {
            get { return explanationtext; }
            set
            {
                explanationtext = value;
                NeedUpdate = true;
                this.Refresh();
            }
        }

        /// <summary>
        /// Set by every state change and cleared by OnPaint after it rebuilds Cashe; while it is
        /// false, a paint only copies Cashe to the screen.
        /// </summary>
        bool NeedUpdate = true;

        public Image MyImage
        {
            get { return image; }
            set
            {
                image = value;
                NeedUpdate = true;
                this.Refresh();
            }
        }

        #endregion

        // Paint
        protected override void OnPaint(PaintEventArgs e)
        {
            Bitmap temp = new Bitmap(e.ClipRectangle.Width, thisheight);

            Graphics g = Graphics.FromImage(temp);

            g.PixelOffsetMode = PixelOffsetMode.Half;
            g.CompositingMode = CompositingMode.SourceOver;
            g.InterpolationMode = InterpolationMode.HighQualityBilinear;

            if (NeedUpdate)
            {
                DrawBackground(g);
                // The replaced cache is released.
                if (Cashe != null) Cashe.Dispose();
                // new Bitmap(temp) copies the pixels, which lets temp be disposed just below while
                // the cache keeps the image.
                Cashe = new Bitmap(temp);
                NeedUpdate = false;
            }
            g.Dispose();
            temp.Dispose();

            // The cache is drawn at the control origin whatever the clip rectangle is.
            e.Graphics.DrawImage(Cashe, new Point(0, 0));
        }

        #region Drawing

        public Graphics DrawBackground(Graphics g)
        {
            Rectangle fullrect = new Rectangle(0, 0, this.Width, thisheight - 2);

            // Pressed takes precedence over hover, and both hover and normal states switch to the
            // NotReg brushes for unregistered tiles; the fill covers rows 0 to 75, leaving the
            // last two rows to DrawSeparator.
            if (IsPressed)
                g.FillRectangle(PresedBackBrush, fullrect);

            else if (this.IsMouseEnter == true)
            {
                if (!IsRegistered)
                    g.FillRectangle(Settings.ANotRegBackBrush, fullrect);
                else
                    g.FillRectangle(ActiveBackBrush, fullrect);
            }
            else
            {
                if (!IsRegistered)
                    g.FillRectangle(Settings.NotRegBackBrush, fullrect);
                else
                    g.FillRectangle(NormalBackBrush, fullrect);
            }
            DrawPath(g);
            return g;
        }

        public Graphics DrawPath(Graphics g)
        {
            // Text is drawn first, then the icon, and the separator lines last over the bottom two
            // rows.
            DrawActionText(g);
            DrawExplText(g);
            DrawIcon(g);
            DrawSeparator(g);
            DrawTrial(g);
            return g;
        }

        public void DrawTrial(Graphics g)
        {
            
        }

        public void DrawActionText(Graphics g)
        {
            // The title colour follows hover only; registration and pressed state do not change
            // it, and x = 68 keeps it clear of the icon drawn at x = 10.
            using (Font font = new Font(this.Font.FontFamily, 10, FontStyle.Bold))
            using (SolidBrush brush = new SolidBrush(this.IsMouseEnter ? Settings.ActiveTitle : Settings.NormalTitle))
                g.DrawString(this.ActionText, font, brush, new Point(68, 5));
        }

        public void DrawExplText(Graphics g)
        {
            // This hint stays set on the graphics for DrawIcon and DrawSeparator, which run after
            // this method.
            g.TextRenderingHint = System.Drawing.Text.TextRenderingHint.SingleBitPerPixelGridFit;
            // The wrap box starts 68 pixels in, beside the icon column, and leaves 10 pixels on
            // the right and 7 at the bottom; with thisheight 78 it is 78 - 30 - 7 = 41 pixels tall
            // and Width - 78 wide.
            Rectangle cutrect = new Rectangle(68, 30, this.Width - 68 - 10, thisheight - 30 - 7);

            using (SolidBrush brush = new SolidBrush(this.IsMouseEnter ? Settings.ActiveExplaration : Settings.NormalExplaration))
                g.DrawString(this.ExplanationText, this.Font, brush, cutrect);
        }

        public void DrawIcon(Graphics g)
        {
            // The icon is drawn at its own pixel size at (10, 7), without scaling it to the tile.
            if (MyImage != null)
                g.DrawImage(MyImage, 10, 7);
        }

        public void DrawSeparator(Graphics g)
        {
            // Unregistered tiles use the NotReg colours only while they are not hovered. The two
            // lines take the last two rows, 76 and 77, of the 78-row bitmap.
            using (Pen black = new Pen(IsRegistered || IsMouseEnter ? Settings.LinkBlackLine : Settings.NotRegLinkBlackLine))
                g.DrawLine(black, new Point(0, thisheight - 2), new Point(this.Width, thisheight - 2));
            using (Pen white = new Pen(IsRegistered || IsMouseEnter ? Settings.LinkWhiteLine : Settings.NotRegLinkWhiteLine))
                g.DrawLine(white, new Point(0, thisheight - 1), new Point(this.Width, thisheight - 1));
        }

        #endregion
    }

}
