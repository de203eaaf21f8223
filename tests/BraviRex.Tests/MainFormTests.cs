/*
 * Drives MainForm end to end: building the window from the built-in menu, switching categories,
 * filling the explanation panel on hover, and launching a tile's program on click. The constructor
 * calls TestHost.Ready so that images and server.exe sit beside Application.StartupPath. Dispose
 * deletes the menu XML so the next test falls back to the built-in menu. Raise and LeftClick are
 * shared with the other test classes to fake user input.
 */
using System;
using System.IO;
using System.Linq;
using System.Reflection;
using System.Threading;
using System.Windows.Forms;
using BraviRex;
using BraviRex.Controls;
using Xunit;

public class MainFormTests : IDisposable
{
    public MainFormTests()
    {
        TestHost.Ready();
    }

    public void Dispose()
    {
        File.Delete(MenuItemsTests.XmlPath);
    }

    /// <summary>
    /// Looks up the protected handler on Control and invokes it on the given instance, so overrides
    /// in CommandLink and ccMenuItem run through virtual dispatch as if Windows had sent the event.
    /// </summary>
    internal static void Raise(Control control, string method, EventArgs e)
    {
        typeof(Control).GetMethod(method, BindingFlags.NonPublic | BindingFlags.Instance).Invoke(control, new object[] { e });
    }

    internal static MouseEventArgs LeftClick
    {
        // Each call returns a new single left click at (5, 5) with no wheel delta.
        get { return new MouseEventArgs(MouseButtons.Left, 1, 5, 5, 0); }
    }

    static string[] Tiles(MainForm form)
    {
        return form.toolsPanel.Controls.Cast<CommandLink>().Select(c => c.ActionText).ToArray();
    }

    [Fact]
    public void WindowShowsCategoriesTilesAndExplanation()
    {
        using (MainForm form = new MainForm())
        {
            form.Show();
            Assert.Same(form, MainForm.mainform);
            Assert.Equal("BraviRex: Not Activated", form.Text);
            Assert.Equal(800, form.ClientSize.Width);
            Assert.Contains(form.registrationItem, form.Controls.Cast<Control>());

            var menus = form.menuPanel.Controls.Cast<ccMenuItem>().ToArray();
            Assert.Equal(new[] { "Multimedia", "System tools" }, menus.Select(m => m.Text));
            Assert.Equal(new[] { "Audio Converter", "Photo Viewer" }, Tiles(form));
            Assert.NotNull(((CommandLink)form.toolsPanel.Controls[0]).MyImage);

            // Setting ThisFocused on the second category is enough to replace the tiles; no click
            // is needed.
            menus[1].ThisFocused = true;
            Assert.Equal(new[] { "File Finder", "Disk Cleaner" }, Tiles(form));

            CommandLink tile = (CommandLink)form.toolsPanel.Controls[1];
            Assert.False(tile.IsRegistered);
            Raise(tile, "OnMouseEnter", EventArgs.Empty);
            Assert.Equal("Disk Cleaner", form.explanationPanel.header);
            Assert.Equal("Frees disk space by removing temporary files, caches and logs.", form.explanationPanel.features);
            Assert.Equal(100, form.explanationPanel.mainimage.Width);
        }
    }

    [Fact]
    public void ClickingATileStartsItsPath()
    {
        string name = "tool-" + Guid.NewGuid().ToString("N") + ".sh";
        string program = Path.Combine(Application.StartupPath, name);
        File.WriteAllText(program, "#!/bin/sh\ntouch \"$0.started\"\n");
        File.WriteAllText(MenuItemsTests.XmlPath,
            "<Menu><Item><Name>Tools</Name><Subitem><Name>Tool</Name><Path>" + name + "</Path></Subitem></Item></Menu>");
        // The script must be executable before the form can start it.
        System.Diagnostics.Process.Start("chmod", "+x " + program).WaitForExit();

        using (MainForm form = new MainForm())
        {
            form.Show();
            Raise(form.toolsPanel.Controls[0], "OnMouseClick", LeftClick);
        }

        // The program starts in its own process, so the test polls for its marker file for up to
        // about five seconds (50 × 100 ms).
        for (int i = 0; i < 50 && !File.Exists(program + ".started"); i++)
            Thread.Sleep(100);
        Assert.True(File.Exists(program + ".started"));
        File.Delete(program);
        File.Delete(program + ".started");
    }
}
