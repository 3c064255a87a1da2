/*
 * Runs Program.Main while a Dialogs answer catches the frmMain window, records it and its first
 * menu's item texts, then closes it so Main returns. The assertions check that Main sets
 * Program.MainForm to that MDI window and loads settings naming the selvaza database and company
 * 1.
 */
using System.Windows.Forms;
using Xunit;

namespace SelvaZa.Tests
{
    public class StartTests
    {
        [Fact]
        public void MainReadsTheSettingsAndRunsTheMdiMainWindow()
        {
            Form shown = null;
            string menu = null;
            using (new Dialogs().Answer<frmMain>(f =>
            {
                shown = f;
                ToolStripMenuItem lists = (ToolStripMenuItem)f.MainMenuStrip.Items[0];
                menu = lists.DropDownItems[0].Text + "|" + lists.DropDownItems[3].Text;
                f.Close();
            }))
            {
                Program.Main();
            }
            Assert.Same(Program.MainForm, shown);
            Assert.True(shown.IsMdiContainer);
            Assert.Equal("Expense &Groups|&Payment Terms", menu);
            Assert.Contains("Database=selvaza;", ProgSettings.connection);
            Assert.Equal(1, ProgSettings.compid);
        }
    }
}
