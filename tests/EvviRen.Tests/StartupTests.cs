/*
 * Starts the program and checks the first tab control's five ribbon tab captions in order, a
 * document not marked dirty, and the bare window title.
 */
using System.Linq;
using System.Windows.Forms;
using Xunit;

namespace EvviRen.Tests
{
    public class StartupTests
    {
        [Fact]
        public void The_program_starts_with_its_ribbon_tabs_and_an_unchanged_document()
        {
            using (var app = new App())
            {
                // First throws if no TabControl is among the widgets.
                TabControl tabs = app.Widgets().OfType<TabControl>().First();
                Assert.Equal(new[] { "Home", "Insert", "Page Layout", "Mailings", "View" },
                    tabs.TabPages.Cast<TabPage>().Select(p => p.Text).ToArray());
                Assert.False(app.Dirty);
                Assert.Equal("EvviRen", app.Form.Text);
            }
        }
    }
}
