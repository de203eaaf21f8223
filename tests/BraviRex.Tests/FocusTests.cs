/*
 * Checks that clicking a CommandLink or ccMenuItem inside a Panel focuses it and clears the focus
 * of its siblings. Clicks are simulated through MainFormTests.Raise, which calls the protected
 * OnMouseClick with a left-button event, so no real window or message loop is needed.
 */
using System.Windows.Forms;
using BraviRex.Controls;
using Xunit;

public class FocusTests
{
    [Fact]
    public void ClickingATileClearsTheFocusOfItsSiblings()
    {
        Panel panel = new Panel();
        CommandLink a = new CommandLink(), b = new CommandLink();
        panel.Controls.AddRange(new Control[] { a, b });
        b.IsFocused = true;
        MainFormTests.Raise(a, "OnMouseClick", MainFormTests.LeftClick);
        Assert.True(a.IsFocused);
        Assert.False(b.IsFocused);

        // only a plain Panel takes part in the exclusivity
        FlowLayoutPanel flow = new FlowLayoutPanel();
        CommandLink c = new CommandLink(), d = new CommandLink();
        flow.Controls.AddRange(new Control[] { c, d });
        d.IsFocused = true;
        MainFormTests.Raise(c, "OnMouseClick", MainFormTests.LeftClick);
        // After clicking c, d is still focused, because the FlowLayoutPanel does not clear the
        // focus of its children.
        Assert.True(d.IsFocused);
    }

    [Fact]
    public void ClickingAMenuItemClearsTheFocusOfItsSiblings()
    {
        Panel panel = new Panel();
        ccMenuItem a = new ccMenuItem(), b = new ccMenuItem();
        panel.Controls.AddRange(new Control[] { a, b });
        int clicks = 0;
        a.Click += delegate { clicks++; };
        b.ThisFocused = true;

        MainFormTests.Raise(a, "OnMouseClick", MainFormTests.LeftClick);
        Assert.True(a.ThisFocused);
        Assert.False(b.ThisFocused);
        // The Click event fires exactly once, so the focus handling neither swallows nor repeats
        // the click.
        Assert.Equal(1, clicks);
    }
}
