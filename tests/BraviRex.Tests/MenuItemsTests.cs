/*
 * Checks MenuItems.CreateMenu in two cases. When the menu XML sits beside Application.StartupPath,
 * the menu is read from it. When the file is absent, a built-in menu of two categories is
 * returned, and each tool in it has its picture and screen image on disk. Dispose deletes the XML
 * after every test so that its presence never carries over to the next one. Parallel runs are
 * disabled for the assembly because tests in several classes write this same file.
 */
using System;
using System.IO;
using System.Windows.Forms;
using BraviRex.Classes;
using Xunit;

[assembly: CollectionBehavior(DisableTestParallelization = true)]

public class MenuItemsTests : IDisposable
{
    /// <summary>
    /// MainFormTests also uses this path to write and delete the menu file.
    /// </summary>
    internal static readonly string XmlPath = Path.Combine(Application.StartupPath, Settings.XmlName);

    public MenuItemsTests()
    {
        TestHost.Ready();
    }

    public void Dispose()
    {
        File.Delete(XmlPath);
    }

    [Fact]
    public void MenuFromBraviRexXml()
    {
        File.WriteAllText(XmlPath,
            "<Menu><Item><Name>First</Name><Type>a</Type>" +
            "<Subitem><Name>One</Name><Features>a  b    c</Features><AdministratorPermission>1</AdministratorPermission><Path>one.exe</Path></Subitem>" +
            "<Subitem><Name>Two</Name><ProductCode>abcd</ProductCode><AdministratorPermission>true</AdministratorPermission></Subitem>" +
            "</Item><Other/><Item><Name>Second</Name></Item></Menu>");

        var menu = new MenuItems().CreateMenu();

        // Items come back in the reverse of their XML order, and the unknown <Other/> element is
        // ignored.
        Assert.Equal(new[] { "Second", "First" }, menu.ConvertAll(m => m.Name));
        Assert.Empty(menu[0].Submenu);
        var tools = menu[1].Submenu;
        Assert.Equal(new[] { "Two", "One" }, tools.ConvertAll(t => t.Name));
        // Each double space becomes a single one, so two spaces turn into one and four turn into
        // two.
        Assert.Equal("a b  c", tools[1].Features);
        Assert.True(tools[1].AdministratorStartPermission);
        Assert.Equal("one.exe", tools[1].StartupPath);
        // Only "1" grants administrator start; "true" does not. The product code comes back
        // upper-cased.
        Assert.False(tools[0].AdministratorStartPermission);
        Assert.Equal("ABCD", tools[0].ProductCode);
        Assert.False(tools[0].IsActive);
        Assert.False(tools[1].IsActive);
    }

    [Fact]
    public void BuiltInMenuWithoutTheFile()
    {
        var menu = new MenuItems().CreateMenu();

        Assert.Equal(new[] { "Multimedia", "System tools" }, menu.ConvertAll(m => m.Name));
        Assert.Equal(new[] { "Audio Converter", "Photo Viewer" }, menu[0].Submenu.ConvertAll(t => t.Name));
        Assert.Equal(new[] { "File Finder", "Disk Cleaner" }, menu[1].Submenu.ConvertAll(t => t.Name));
        foreach (BraviRex.Classes.MenuItem item in menu)
            foreach (SubItemMenu tool in item.Submenu)
            {
                Assert.False(tool.IsActive);
                Assert.True(File.Exists(Path.Combine(Application.StartupPath, "Images", tool.Picture)));
                Assert.True(File.Exists(Path.Combine(Application.StartupPath, "Images", tool.Screen)));
            }
    }
}
