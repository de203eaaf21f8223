/*
 * A full-dock overlay that fades and slides its content in and out: a translucent black backdrop,
 * an image, a bold header and wrapped feature text. ThisVisible records the wanted state and
 * starts one of two BackgroundWorkers. The worker steps the shared alpha field from its current
 * value toward 100 or 0 and marshals a repaint to the UI thread after each step. OnPaint redraws
 * the content shifted left by 100 - alpha pixels, and MakeAlpha draws it with its opacity scaled
 * to alpha percent.
 */
using System;
using System.ComponentModel;
using System.Drawing;
using System.Drawing.Drawing2D;
using System.Threading;
using System.Windows.Forms;
using System.Drawing.Imaging;
using System.Xml.Serialization;

namespace BraviRex.Controls
{
    public partial class ucExplanationPanel : UserControl
    {
        public delegate void delegateThisRefresh();

        public ucExplanationPanel()
        {
            InitializeComponent();
            myDelegate = new delegateThisRefresh(ThisRefresh);
            this.Dock = DockStyle.Fill;
            this.DoubleBuffered = true;

            topworker = new BackgroundWorker();
            topworker.WorkerSupportsCancellation = true;
            topworker.DoWork += new DoWorkEventHandler(topworker_DoWork);

            downworker = new BackgroundWorker();
            downworker.WorkerSupportsCancellation = true;
            downworker.DoWork += new DoWorkEventHandler(downworker_DoWork);
        }

        #region Fields

        /// <summary>
        /// Opacity in percent, from 0 to 100, written by the workers and read by OnPaint on the UI
        /// thread; it also drives the horizontal offset.
        /// </summary>
        int alpha = 0;

        BackgroundWorker topworker;
        BackgroundWorker downworker;

        /// <summary>
        /// Fade-in moves 20 per 5 ms step and fade-out moves 10, so from an end value showing
        /// paints six steps and hiding paints eleven.
        /// </summary>
        int topmyalphastep = 20;
        int downmyalphastep = 10;

        public delegateThisRefresh myDelegate;

        bool thisvisible = false;

        public Image mainimage = new Bitmap(1,1);
        public string header = ""; 
        public string features = "";

        Bitmap bitmap = null;
        ImageAttributes ia = null;

        #endregion

        public void ThisVisible(bool v)
        {
            thisvisible = v;
            // Any exception from starting a worker is swallowed here.
            try
            {
                SetVisibleStatus(thisvisible);
            }
            catch
            {
            } 
        }

        private void SetVisibleStatus(bool v)
        {
            // Reads the field, which ThisVisible has just set to the parameter's value. A request
            // whose worker is still running is ignored, while the worker for the opposite
            // direction notices the changed flag and stops.
            if (thisvisible == true)
            {
                if (!topworker.IsBusy)
                    topworker.RunWorkerAsync();
            }
            else
                if (!downworker.IsBusy)
                    downworker.RunWorkerAsync();
        }

        public void ThisRefresh()
        {            
            this.Invalidate();
        }

        #region WORKERS

        void topworker_DoWork(object sender, DoWorkEventArgs e)
        {
            int temp = alpha;
            // Starts from the current alpha, so a reversed fade continues from where it was. From
            // 0 it paints 0, 20, …, 100, then the loop ends at 120 and alpha is clamped to 100.
            while (temp <= 100)
            {
                // Leaves alpha at its last step when hiding is requested mid-fade, so the fade-out
                // resumes from that value.
                if (!thisvisible) return;
                // Invoke waits until ThisRefresh has run on the UI thread, which queues one
                // repaint per step.
                alpha = temp; this.Invoke(myDelegate);
                Thread.Sleep(5);
                temp += topmyalphastep;
            }
            alpha = 100;
            this.Invoke(myDelegate);
        }

        void downworker_DoWork(object sender, DoWorkEventArgs e)
        {
            int temp = alpha;
            // From 100 it paints 100, 90, …, 0 and stops at -10, after which alpha is set to
            // exactly 0.
            while (temp >= 0)
            {
                if (thisvisible) return;
                alpha = temp; this.Invoke(myDelegate);
                Thread.Sleep(5);
                temp -= downmyalphastep;
            }
            alpha = 0;
            this.Invoke(myDelegate);
        }

        #endregion

        private void ucPreviewBlock_Load(object sender, EventArgs e)
        {
            
        }

        protected override void OnPaint(PaintEventArgs e)
        {            
            // With even steps starting from 0, alpha stays even, so each step rebuilds the bitmap;
            // for an odd value the previous bitmap is drawn again at the new opacity.
            if (alpha % 2 == 0)
            {
                // The bitmap of the previous paint is released before it is replaced.
                if (bitmap != null) bitmap.Dispose();
                bitmap = new Bitmap(this.Width, this.Height);
                Graphics g = Graphics.FromImage(bitmap);

                // The content slides in from the left: at alpha 0 it sits 100 pixels left of its
                // rest position, at 40 it sits 60 left, and at 100 it is in place.
                int x = -100 + alpha;
                int y = 0;

                g.PixelOffsetMode = PixelOffsetMode.Half;
                g.CompositingMode = CompositingMode.SourceOver;
                g.InterpolationMode = InterpolationMode.HighQualityBilinear;

                // The backdrop starts with an alpha of 100 out of 255, before MakeAlpha scales it
                // further.
                using (SolidBrush back = new SolidBrush(Color.FromArgb(100, Color.Black)))
                    g.FillRectangle(back, g.ClipBounds);

                g.DrawImage(mainimage, x + 25, y + 25);

                g.TextRenderingHint = System.Drawing.Text.TextRenderingHint.SingleBitPerPixelGridFit;
                using (Font headerFont = new Font(this.Font.FontFamily, 10, FontStyle.Bold))
                using (SolidBrush headerBrush = new SolidBrush(Settings.NormalItem))
                    g.DrawString(header, headerFont, headerBrush, x + 135, y + 25);
                // The feature text wraps in a box 10 pixels right of the header and 45 below the
                // top, with a width of Width - 160 and a height of Height - 70 taken from the
                // control size.
                Rectangle cutrect = new Rectangle(x + 145, y + 45, this.Width - 135 - 25, this.Height - 45 - 25);
                using (SolidBrush featuresBrush = new SolidBrush(Settings.NormalExplaration))
                    g.DrawString(features, this.Font, featuresBrush, cutrect);
                g.Dispose();
            }
            MakeAlpha(e.Graphics, bitmap);
        }

        private void MakeAlpha(Graphics e, Bitmap bitmap)
        {
            ColorMatrix cm = new ColorMatrix();

            cm.Matrix00 = cm.Matrix11 = cm.Matrix22 = cm.Matrix44 =1;
            // Only the alpha channel is scaled: alpha 40 gives a factor of 0.4, so the backdrop's
            // 100 becomes 40 and fully opaque text pixels become 102.
            cm.Matrix33 = (float)alpha / 100;

            ImageAttributes ia = new ImageAttributes();
            ia.SetColorMatrix(cm);
            e.DrawImage(bitmap, new Rectangle(0, 0, bitmap.Width, bitmap.Height), 0, 0, bitmap.Width, bitmap.Height, GraphicsUnit.Pixel, ia);
            ia.Dispose();
        }
    }
}
