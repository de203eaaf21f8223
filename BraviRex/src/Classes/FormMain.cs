/*
 * Holds the program's shared static settings (names, colors, brushes, registration state, menu
 * file name), the data class for one submenu entry, a version-text helper, and two custom Label
 * controls for the menu UI. BottomButton and ccMenuItem both draw themselves the same way. They
 * pick BackColor and ForeColor from their pressed, hover or focused flags and then let Label
 * paint, so each change of state is followed by Refresh or Invalidate. ccMenuItem items that share
 * a Panel parent act as a single-selection group: clicking one raises its Click and clears the
 * focused flag on the others.
 */
using System;
using System.Drawing;
using System.Drawing.Drawing2D;
using System.IO;
using System.Windows.Forms;

using BraviRex.Classes;
using BraviRex.Controls;
using BraviRex.Registration;

/// <summary>
/// Process-wide values read by the controls and the menu loader; all are public mutable static
/// fields, so a change made at runtime is seen by every later reader, for example IsRegistered
/// becomes the starting activation state of each submenu entry when the menu is built.
/// </summary>
internal class Settings
{
    /// <summary>
    /// Название программы, как она называется
    /// </summary>
    public static string ProgrammName = "BraviRex";

    /// <summary>
    /// Название бренда в прежних программах
    /// </summary>
    public static string OnlineProgrammName = "BraviRex";

    /// <summary>
    /// Домашняя страница
    /// </summary>
    public static string HomePage = "product-home.example";

    /// <summary>
    /// Адрес поддержки
    /// </summary>
    public static string Support = "product-home.example/support/";

    /// <summary>
    /// Цвет названия
    /// </summary>
    public static Color MyTitleColor = Color.White;

    /// <summary>
    /// Фон 
    /// </summary>
    public static Bitmap MyBackground = BraviRex.Properties.Resources._800x600;

    /// <summary>
    /// Зарегистрировано ли приложение.
    /// </summary>
    /// 
    public static Boolean IsRegistered = false;
    /// <summary>
    /// Имя зарегистрированного пользовалеля
    /// </summary>
    public static string RName = "Not Activated";
    public static int Quantity = 0;

    /// <summary>
    /// Путь к файлу меню
    /// </summary>
    public static string XmlName = "bravirex.xml";

    /// <summary>
    /// Папка иконок
    /// </summary>
    public static string ImagesPath = "\\Images\\";

    #region Цвета
    /// <summary>
    /// Черная линия
    /// </summary>
    public static Color BlackLine = Color.FromArgb(200, Color.Black);

    /// <summary>
    /// Белая линия
    /// </summary>
    public static Color WhiteLine = Color.FromArgb(60, Color.Silver);

    /// <summary>
    /// Объект меню в фокусе и нажатый
    /// </summary>
    public static Color ActiveItem = Color.FromArgb(255, Color.DarkOrange);

    /// <summary>
    /// Объект меню не в фокусе
    /// </summary>
    public static Color NormalItem = Color.FromArgb(255, Color.White);

    /// <summary>
    /// "Занавес"
    /// </summary>
    public static Color color_dark = Color.FromArgb(255, 10, 10, 10);

    public static int header_dark = 40;
    public static int menu_dark = 100;
    public static int footer_dark = 40;
    public static int content_dark = 0;

    /// <summary>
    /// Vertical gradient from y 0 to y 76, going from alpha 140 to alpha 190; outside that span a
    /// LinearGradientBrush repeats its gradient by default, so areas taller than 76 pixels show it
    /// tiled.
    /// </summary>
    public static LinearGradientBrush ActiveBackBrush = new LinearGradientBrush(new Point(0, 0), new Point(0, 76),
                                                                                Color.FromArgb(140, Color.Black),
                                                                                Color.FromArgb(190, Color.Black));

    /// <summary>
    /// Start and end colors are equal, so this brush paints flat black at alpha 100 even though it
    /// is a gradient brush; the same holds for PresedBackBrush and NotRegBackBrush below.
    /// </summary>
    public static LinearGradientBrush NormalBackBrush = new LinearGradientBrush(new Point(0, 0), new Point(0, 76),
                                                                                Color.FromArgb(100, Color.Black),
                                                                                Color.FromArgb(100, Color.Black));

    public static LinearGradientBrush PresedBackBrush = new LinearGradientBrush(new Point(0, 0), new Point(0, 76),
                                                                                Color.FromArgb(200, Color.Gray),
                                                                                Color.FromArgb(200, Color.Gray));

    public static LinearGradientBrush NotRegBackBrush = new LinearGradientBrush(new Point(0, 0), new Point(0, 76),
                                                                                Color.FromArgb(150, Color.DimGray),
                                                                                Color.FromArgb(150, Color.DimGray));

    /// <summary>
    /// Unlike NotRegBackBrush, this one darkens downward from alpha 170 to alpha 200.
    /// </summary>
    public static LinearGradientBrush ANotRegBackBrush = new LinearGradientBrush(new Point(0, 0), new Point(0, 76),
                                                                                Color.FromArgb(170, Color.DimGray),
                                                                                Color.FromArgb(200, Color.DimGray));

    /// <summary>
    /// Color is a value type, so these four copy the colors at static initialization, and a later
    /// change to ActiveItem or NormalItem does not reach them. They depend on ActiveItem and
    /// NormalItem being declared earlier in the class, because static fields initialize in textual
    /// order.
    /// </summary>
    public static Color ActiveTitle = ActiveItem;
    public static Color NormalTitle = NormalItem;
    public static Color ActiveExplaration = NormalItem;
    public static Color NormalExplaration = NormalItem;

    public static Color LinkBlackLine = Color.FromArgb(240, Color.Black);
    public static Color LinkWhiteLine = Color.FromArgb(200, 114, 114, 114);

    public static Color NotRegLinkBlackLine = Color.FromArgb(240, Color.Black);
    public static Color NotRegLinkWhiteLine = Color.FromArgb(200, 114, 114, 114);
    #endregion
}

#region Класы форм
namespace BraviRex.Classes
{
    /// <summary>
    /// Элементы подменю
    /// </summary>
    class SubItemMenu
    {
        /// <summary>
        /// Название подменю
        /// </summary>
        public string Name { get; set; }
        /// <summary>
        /// Описание подменю
        /// </summary>
        public string Description { get; set; }
        /// <summary>
        /// Версия
        /// </summary>
        public string Version { get; set; }
        /// <summary>
        /// Имя картинки 
        /// </summary>
        public string Picture { get; set; }
        /// <summary>
        /// Filled from the Screen element of a Subitem in the menu XML.
        /// </summary>
        public string Screen { get; set; }
        /// <summary>
        /// Заголовок правой части
        /// </summary>
        public string Header { get; set; }
        /// <summary>
        /// Описание правой части
        /// </summary>
        public string Features { get; set; }
        /// <summary>
        /// Код продукта к программе
        /// </summary>
        public string ProductCode { get; set; }
        /// <summary>
        /// Путь к программе
        /// </summary>
        public string StartupPath { get; set; }
        /// <summary>
        /// Активирована ли программа
        /// </summary>
        public Boolean IsActive { get; set; }
        /// <summary>
        /// Имя пользователя
        /// </summary>
        public string RegName { get; set; }
        public Int32 Quantity { get; set; }
        /// <summary>
        /// True only when the entry's AdministratorPermission element text is exactly 1.
        /// </summary>
        public Boolean AdministratorStartPermission { get; set; }
    }
}
#endregion

/// <summary>
/// Вспомогательные методы
/// </summary>
internal class Utils
{
    public static string GetVersionLang()
    {
        Version version = new Version(Application.ProductVersion);
        FileInfo exeInfo = new FileInfo(Application.ExecutablePath);
        // The date comes from the file's modification time on disk, not from a build stamp, and
        // only its date part is kept.
        string releaseDate = exeInfo.LastWriteTime.Date.ToShortDateString();

        return String.Format("Version: {0:d}.{1:d} (Build {2:d}), released on {3:s}",
                             version.Major, version.Minor, version.Build, releaseDate);
    }
}

namespace BraviRex.Controls
{
    #region Кнопка
    /// <summary>
    /// Label made to act as a button. It tracks pressed and hover flags, recolors itself in OnPaint
    /// from them, and raises its own Click event from MouseUp.
    /// </summary>
    public class BottomButton : Label
    {
        /// <summary>
        /// Declared here, separate from the inherited Click; its listeners are called only by the
        /// bounds test in the MouseUp handler.
        /// </summary>
        public event EventHandler Click;
        bool IsPresed;
        bool IsMouseEnter;
        /// <summary>
        /// Sets the layout and the default white-on-dark look; the later MiddleCenter alignment
        /// replaces the MiddleLeft set just above.
        /// </summary>
        public BottomButton()
        {
            this.InitializeComponent();
            this.TextAlign = ContentAlignment.MiddleLeft;
            this.Padding = new Padding(10, 3, 10, 3);
            this.BorderStyle = BorderStyle.FixedSingle;
            this.ForeColor = Color.FromArgb(255, Color.White);

            this.TextAlign = ContentAlignment.MiddleCenter;
            this.AutoSize = false;
            this.MouseDown += new MouseEventHandler(BottomButton_MouseDown);
            this.MouseUp += new MouseEventHandler(BottomButton_MouseUp);
            this.Cursor = Cursors.Hand;
        }

        /// <summary>
        /// Clears the pressed flag first, so the repaint at the end shows the hover or normal look
        /// rather than the pressed one.
        /// </summary>
        void BottomButton_MouseUp(object sender, MouseEventArgs e)
        {
            IsPresed = false;
            // Click fires only if the mouse is released inside the button, so dragging off cancels
            // the press. The top and left edge pixels (X or Y equal to 0) are inside.
            if ((e.X >= 0 && e.Y >= 0) && (e.X < this.Width && e.Y < this.Height) && (Click != null))
            {
                Click(this, new EventArgs());
            }
            this.Refresh();
        }



        /// <summary>
        /// Marks the button pressed and repaints at once, so the gray pressed look shows while the
        /// mouse button is held.
        /// </summary>
        void BottomButton_MouseDown(object sender, MouseEventArgs e)
        {
            IsPresed = true;
            this.Refresh();
        }

        /// <summary>
        /// Sets colors from the flags before Label draws. Pressed is opaque gray with ActiveItem
        /// text; hover is black at alpha 250 with ActiveItem text; otherwise black at alpha 200
        /// with white text. Pressed wins over hover.
        /// </summary>
        protected override void OnPaint(PaintEventArgs pe)
        {
            if (IsPresed)
            {
                this.BackColor = Color.FromArgb(255, Color.Gray);
                this.ForeColor = Settings.ActiveItem;
            }
            else
            {
                if (IsMouseEnter)
                {
                    this.BackColor = Color.FromArgb(250, Color.Black);
                    this.ForeColor = Settings.ActiveItem;
                }
                else
                {
                    this.BackColor = Color.FromArgb(200, Color.Black);
                    this.ForeColor = Color.FromArgb(255, Color.White);
                }
            }
            base.OnPaint(pe);
        }

        /// <summary>
        /// Refresh is needed because changing the flag alone does not trigger a repaint.
        /// </summary>
        protected override void OnMouseEnter(EventArgs e)
        {
            this.IsMouseEnter = true;
            this.Refresh();
            base.OnMouseEnter(e);
        }

        protected override void OnMouseLeave(EventArgs e)
        {
            this.IsMouseEnter = false;
            this.Refresh();
            base.OnMouseLeave(e);
        }
        #region Component Designer generated code


        /// <summary> 
        /// Required designer variable.
        /// </summary>
        private System.ComponentModel.IContainer components = null;

        /// <summary> 
        /// Clean up any resources being used.
        /// </summary>
        protected override void Dispose(bool disposing)
        {
            if (disposing && (components != null))
            {
                components.Dispose();
            }
            base.Dispose(disposing);
        }

        private void InitializeComponent()
        {
            this.components = new System.ComponentModel.Container();
        }

        #endregion
    }
    #endregion

    #region Пункт верхнего меню
    /// <summary>
    /// Пункт верхнего меню
    /// </summary>
    public class ccMenuItem : Label
    {
        /// <summary>
        /// Raised from the ThisFocused setter each time it is set to true, including a click on an
        /// item that is already focused.
        /// </summary>
        public event EventHandler Click;

        public ccMenuItem()
            : base()
        {
            InitializeComponent();

            this.TextAlign = ContentAlignment.MiddleLeft;
            this.Padding = new Padding(10, 3, 10, 3);
            this.Height = 25;

        }

        protected override void OnPaint(PaintEventArgs pe)
        {
            base.OnPaint(pe);
        }

        #region ColorPaint
        /// <summary>
        /// When true, the text color is reset on mouse leave even if the item is focused.
        /// </summary>
        public bool LostFocus { get; set; }
        /// <summary>
        /// Setting true raises Click before the backing flag is stored, so handlers still read the
        /// previous value. Setting false raises nothing and does not repaint.
        /// </summary>
        public bool ThisFocused
        {
            get
            {

                return thisfocused;

            }
            set
            {
                if (value)
                {
                    if (Click != null)
                    {
                        Click(this, new EventArgs());
                    }
                }
                thisfocused = value;
            }
        }

        /// <summary>
        /// Sets the backing property directly, so no Click is raised, and repaints at once.
        /// CreateFocus below instead raises Click and sets the active text color, but leaves
        /// repainting to the caller.
        /// </summary>
        public void CreateFocused()
        {
            this.thisfocused = true;
            this.Refresh();
        }

        /// <summary>
        /// Объект в фокусе
        /// </summary>
        private Boolean thisfocused { set; get; }

        protected override void OnMouseEnter(EventArgs e)
        {
            IsMouseEnter = true;
            Button_MouseEnter();
            base.OnMouseEnter(e);
        }

        protected override void OnMouseLeave(EventArgs e)
        {
            IsMouseEnter = false;
            Button_MouseLeave();
            base.OnMouseLeave(e);
        }

        /// <summary>
        /// Selects this item, raising Click, then clears the focus and text color of every other
        /// ccMenuItem in the same Panel. The type test is exact, so subclasses are not reset. If
        /// the parent is not a Panel, the method returns before the repaint and the base click
        /// handling.
        /// </summary>
        protected override void OnMouseClick(MouseEventArgs e)
        {
            ThisFocused = true;
            Panel pnl = this.Parent as Panel;
            if (pnl == null) return;

            foreach (Object cont in pnl.Controls)
            {
                if ((cont != this) && (cont.GetType() == typeof(ccMenuItem)))
                {
                    ((ccMenuItem)cont).ForeColor = Settings.NormalItem;
                    ((ccMenuItem)cont).ThisFocused = false;
                    ((ccMenuItem)cont).Invalidate();
                }
            }
            this.Invalidate();
            base.OnMouseClick(e);
        }

        public void CreateFocus()
        {
            ThisFocused = true;
            this.ForeColor = Settings.ActiveItem;
        }

        /// <summary>
        /// Picks the background before Label paints it. Focused items get ActiveItem text over
        /// black at alpha 150; others get silver at alpha 80 while hovered, or a transparent
        /// background. Text color is forced here only for focused items; the click and mouse-leave
        /// handlers set it for the rest.
        /// </summary>
        protected override void OnPaintBackground(PaintEventArgs pevent)
        {
            if (this.thisfocused)
            {
                this.ForeColor = Settings.ActiveItem;
                this.BackColor = Color.FromArgb(150, System.Drawing.Color.Black);

            }
            else
            {
                if (this.IsMouseEnter)
                    this.BackColor = Color.FromArgb(80, Color.Silver);
                else
                    this.BackColor = Color.Transparent;
            }
            base.OnPaintBackground(pevent);
        }

        private Boolean IsMouseEnter { get; set; }

        private void Button_MouseEnter()
        {
            Invalidate();
        }

        /// <summary>
        /// A focused item keeps the active text color after the mouse leaves, unless LostFocus is
        /// set.
        /// </summary>
        private void Button_MouseLeave()
        {
            if (LostFocus || !ThisFocused)
            {
                this.ForeColor = Settings.NormalItem;
            }
            Invalidate();
        }

        #endregion


        #region Component Designer generated code


        /// <summary> 
        /// Required designer variable.
        /// </summary>
        private System.ComponentModel.IContainer components = null;

        /// <summary> 
        /// Clean up any resources being used.
        /// </summary>
        protected override void Dispose(bool disposing)
        {
            if (disposing && (components != null))
            {
                components.Dispose();
            }
            base.Dispose(disposing);
        }

        private void InitializeComponent()
        {
            this.components = new System.ComponentModel.Container();
        }

        #endregion
    }
    #endregion
}
