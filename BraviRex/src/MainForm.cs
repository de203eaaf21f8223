/*
 * Builds an 800x600 launcher window by hand, with a row of categories across the top, a scrolling
 * list of program links on the left, a description panel on the right, and a bottom strip with
 * version text and three buttons. OnLoad sets the registration status and then fills the category
 * row from MenuItems. Clicking a category rebuilds the link list from that item's Submenu.
 * Hovering a link fills and shows the description panel, and clicking it starts the program. The
 * constructor stores the window in the static mainform field, and the public
 * RemoveRegistrationItem takes the Enter key button off the strip.
 */
using System;
using System.Collections.Generic;
using System.Drawing;
using System.IO;
using System.Windows.Forms;

using CommonLibrary;
using BraviRex.Classes;
using BraviRex.Controls;
using BraviRex.Registration;
using MenuItem = BraviRex.Classes.MenuItem;

namespace BraviRex
{
    /// <summary>
    /// Главное окно: категории, программы категории, описание программы и нижняя панель
    /// </summary>
    public class MainForm : Form
    {
        /// <summary>
        /// Экземпляр главного окна
        /// </summary>
        public static MainForm mainform;

        /// <summary>
        /// Category row whose children are ccMenuItem controls; each one's Tag holds the MenuItem
        /// it shows, and Menu_Click reads it back from there.
        /// </summary>
        internal FlowLayoutPanel menuPanel;
        /// <summary>
        /// Left list of CommandLink controls for the chosen category; AutoScroll lets a list longer
        /// than its 440 pixel height scroll.
        /// </summary>
        internal Panel toolsPanel;
        /// <summary>
        /// Right-hand description, filled on mouse enter and hidden again on mouse leave.
        /// </summary>
        internal ucExplanationPanel explanationPanel;
        /// <summary>
        /// Kept so that RemoveRegistrationItem can take this one button off the form.
        /// </summary>
        internal BottomButton registrationItem;

        public MainForm()
        {
            // Assigned on every construction, so the field refers to the most recently created
            // window.
            mainform = this;

            this.Text = Settings.ProgrammName;
            this.ClientSize = new Size(800, 600);
            // A fixed border and no maximize box keep the client area at 800x600, which every
            // absolute bounds rectangle below assumes.
            this.FormBorderStyle = FormBorderStyle.FixedSingle;
            this.MaximizeBox = false;
            this.StartPosition = FormStartPosition.CenterScreen;
            this.BackgroundImage = Settings.MyBackground;
            this.ForeColor = Settings.NormalItem;

            menuPanel = new FlowLayoutPanel();
            menuPanel.Bounds = new Rectangle(0, 40, 800, 30);
            menuPanel.BackColor = Color.Transparent;

            toolsPanel = new Panel();
            toolsPanel.Bounds = new Rectangle(20, 90, 420, 440);
            toolsPanel.AutoScroll = true;
            toolsPanel.BackColor = Color.Transparent;

            // The description panel sits inside a host panel that fixes its place and size; the
            // ucExplanationPanel itself gets no bounds here.
            Panel explanationHost = new Panel();
            explanationHost.Bounds = new Rectangle(450, 90, 330, 440);
            explanationHost.BackColor = Color.Transparent;
            explanationPanel = new ucExplanationPanel();
            explanationHost.Controls.Add(explanationPanel);

            Label version = new Label();
            version.Bounds = new Rectangle(20, 560, 380, 25);
            version.TextAlign = ContentAlignment.MiddleLeft;
            version.BackColor = Color.Transparent;
            version.Text = Utils.GetVersionLang();

            // Buttons are 110 pixels wide at x = 420, 540 and 660, leaving 10 pixel gaps, and the
            // last ends at 770. Only this first one is kept in a field.
            registrationItem = AddBottomButton("Enter key", 420, RegistrationItem_Click);
            AddBottomButton("Home page", 540, delegate { SafeProcStart.Start("http://" + Settings.HomePage); });
            AddBottomButton("Support", 660, delegate { SafeProcStart.Start("http://" + Settings.Support); });

            this.Controls.Add(menuPanel);
            this.Controls.Add(toolsPanel);
            this.Controls.Add(explanationHost);
            this.Controls.Add(version);
        }

        /// <summary>
        /// Creates one bottom-strip button at the given x, wires the handler and adds it to the
        /// form straight away; it is returned so the caller can keep it.
        /// </summary>
        private BottomButton AddBottomButton(string text, int left, EventHandler click)
        {
            BottomButton button = new BottomButton();
            button.Text = text;
            button.Bounds = new Rectangle(left, 560, 110, 25);
            button.Click += click;
            this.Controls.Add(button);
            return button;
        }

        protected override void OnLoad(EventArgs e)
        {
            // Runs before the menu is built, so the status is already set when CreateMenu runs.
            new RegVerify().SetRegStatus();

            // One ccMenuItem per category, in the order CreateMenu returns them; the MenuItem goes
            // into Tag so Menu_Click needs no lookup.
            foreach (MenuItem item in new MenuItems().CreateMenu())
            {
                ccMenuItem menu = new ccMenuItem();
                menu.Text = item.Name;
                // Outside code cannot assign an event with =, so LostFocus here is a ccMenuItem
                // member that receives the item's value, not an event subscription.
                menu.LostFocus = item.LostFocus;
                menu.AutoSize = true;
                menu.ForeColor = Settings.NormalItem;
                menu.Tag = item;
                menu.Click += Menu_Click;
                menuPanel.Controls.Add(menu);
            }

            // With an empty menu no item takes focus; otherwise the first category does.
            if (menuPanel.Controls.Count > 0)
                ((ccMenuItem)menuPanel.Controls[0]).CreateFocus();

            base.OnLoad(e);
        }

        /// <summary>
        /// Показывает программы выбранной категории
        /// </summary>
        void Menu_Click(object sender, EventArgs e)
        {
            // Drops the previous category's links before the new ones are stacked from the top.
            toolsPanel.Controls.Clear();
            int top = 0;
            foreach (SubItemMenu sub in ((MenuItem)((ccMenuItem)sender).Tag).Submenu)
            {
                CommandLink link = new CommandLink();
                // Each link is as wide as the panel less a vertical scrollbar, so the width stays
                // the same when AutoScroll shows the bar; the height is CommandLink's own default.
                link.Bounds = new Rectangle(0, top, toolsPanel.Width - SystemInformation.VerticalScrollBarWidth, link.Height);
                link.ActionText = sub.Name;
                link.ExplanationText = sub.Description;
                link.MyImage = LoadImage(sub.Picture);
                link.IsRegistered = sub.IsActive;
                link.Tag = sub;
                link.MouseEnter += Link_MouseEnter;
                link.MouseLeave += Link_MouseLeave;
                link.MouseClick += Link_MouseClick;
                toolsPanel.Controls.Add(link);
                // Links are stacked by their own height: three links 60 pixels high get tops 0, 60
                // and 120.
                top += link.Height;
            }
        }

        void Link_MouseEnter(object sender, EventArgs e)
        {
            SubItemMenu sub = (SubItemMenu)((CommandLink)sender).Tag;
            // A missing screenshot becomes a 1x1 bitmap, so the panel never receives a null image.
            explanationPanel.mainimage = LoadImage(sub.Screen) ?? new Bitmap(1, 1);
            explanationPanel.header = sub.Header;
            explanationPanel.features = sub.Features;
            explanationPanel.ThisVisible(true);
        }

        void Link_MouseLeave(object sender, EventArgs e)
        {
            explanationPanel.ThisVisible(false);
        }

        /// <summary>
        /// Запускает программу; относительный путь берётся от папки лаунчера
        /// </summary>
        void Link_MouseClick(object sender, MouseEventArgs e)
        {
            // An empty path starts nothing, and a rooted path is used as it is; for example,
            // tools\x.exe becomes that path under Application.StartupPath.
            string path = ((SubItemMenu)((CommandLink)sender).Tag).StartupPath;
            if (string.IsNullOrEmpty(path))
                return;

            if (!Path.IsPathRooted(path))
                path = Path.Combine(Application.StartupPath, path);

            SafeProcStart.Start(path);
        }

        /// <summary>
        /// Картинка из папки Images; читается через File, чтобы путь с "\" находился под Mono
        /// </summary>
        static Image LoadImage(string name)
        {
            // The parts are joined by plain concatenation, so Settings.ImagesPath has to carry the
            // separators on both sides of the folder name.
            string path = Application.StartupPath + Settings.ImagesPath + name;
            // A missing name or file gives null. Menu_Click passes null on to the link, and
            // Link_MouseEnter swaps in a bitmap.
            if (string.IsNullOrEmpty(name) || !File.Exists(path))
                return null;

            // The whole file is read into memory, and the image is decoded from that stream rather
            // than from the path.
            return Image.FromStream(new MemoryStream(File.ReadAllBytes(path)));
        }

        void RegistrationItem_Click(object sender, EventArgs e)
        {
            // Null means the dialog was not confirmed; in that case no key is entered and the
            // status is not refreshed.
            string key = AskKey();
            if (key == null)
                return;

            new KeyVerify().EnterKey(key);
            // The status is set again after the key is entered, so the window follows the result.
            new RegVerify().SetRegStatus();
        }

        /// <summary>
        /// Диалог ввода ключа; null, если пользователь отказался
        /// </summary>
        private string AskKey()
        {
            // The dialog is disposed when the using block ends; the key text is read before that
            // happens.
            using (Form dialog = new Form())
            {
                dialog.Text = "Enter key";
                dialog.ClientSize = new Size(320, 80);
                dialog.FormBorderStyle = FormBorderStyle.FixedDialog;
                dialog.StartPosition = FormStartPosition.CenterParent;
                dialog.MinimizeBox = dialog.MaximizeBox = false;

                TextBox keyBox = new TextBox();
                keyBox.Bounds = new Rectangle(10, 10, 300, 20);
                Button ok = new Button();
                ok.Text = "OK";
                ok.DialogResult = DialogResult.OK;
                ok.Bounds = new Rectangle(150, 45, 75, 25);
                Button cancel = new Button();
                cancel.Text = "Cancel";
                cancel.DialogResult = DialogResult.Cancel;
                cancel.Bounds = new Rectangle(235, 45, 75, 25);

                dialog.Controls.AddRange(new Control[] { keyBox, ok, cancel });
                // Enter and Esc press these buttons, and their DialogResult closes the dialog with
                // OK or Cancel.
                dialog.AcceptButton = ok;
                dialog.CancelButton = cancel;

                // Any result other than OK, including closing by the title bar, returns null.
                return dialog.ShowDialog(this) == DialogResult.OK ? keyBox.Text : null;
            }
        }

        /// <summary>
        /// Убирает пункт регистрации после активации
        /// </summary>
        public void RemoveRegistrationItem()
        {
            this.Controls.Remove(registrationItem);
        }
    }
}
