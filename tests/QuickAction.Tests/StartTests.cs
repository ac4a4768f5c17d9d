/*
 * Tests that start the main window through Ui with prepared settings, and check what it shows,
 * what it saves on close and how it handles the startup shortcut.
 */
using System.IO;
using System.Linq;
using System.Windows.Forms;
using Xunit;

namespace galtanex.QuickAction.Tests
{
    public class StartTests
    {
        [Fact]
        public void StartShowsTheSavedActionsAndViewAndCloseSavesThem()
        {
            Ui.Run(ui =>
            {
                ui.WriteSettings(ui.ProgramAction("A") + ui.ProgramAction("B") + "<Active>B</Active>",
                    view: "<ReverseOpacity>30</ReverseOpacity><ShowTopMost>True</ShowTopMost>",
                    activity: "<Location><X>40</X><Y>50</Y></Location>");
                var form = ui.Start();

                Assert.Equal("B", ui.DropDown.Text);
                Assert.Equal(new[] { "A", "B" }, ui.DropDown.DropDownItems.Cast<ToolStripItem>().Select(i => i.Text));
                Assert.True(form.TopMost);
                // ReverseOpacity 30 gives Opacity 1 - 30/100 = 0.7, compared to two decimal
                // places.
                Assert.Equal(0.7, form.Opacity, 2);

                // Deleting the file first means its presence after Close proves that Close wrote
                // it.
                File.Delete(ui.SettingsPath);
                form.Close();
                Assert.True(File.Exists(ui.SettingsPath));
                var option = new Option();
                new SettingFile(new Activity(), option).LoadContents(ui.SettingsPath);
                Assert.Equal(new[] { "A", "B" }, option.Actions.Cast<Action>().Select(a => a.Name));
                Assert.Equal("B", option.Actions.ActiveAction.Name);
            });
        }

        [Fact]
        public void StartCreatesOrRemovesTheStartupShortcut()
        {
            // The first run must create this shortcut and the second, with the setting left False,
            // must remove it, so their order matters.
            string shortcut = System.Environment.GetFolderPath(System.Environment.SpecialFolder.Startup) + @"\QuickAction.lnk";
            Ui.Run(ui =>
            {
                ui.WriteSettings(ui.ProgramAction("A"), general: "<RunAutomaticallyWhenYouStartWindows>True</RunAutomaticallyWhenYouStartWindows>");
                ui.Start();
                // The shortcut is read as text and must name the running executable as its target.
                Assert.Contains("TargetPath=" + Application.ExecutablePath, File.ReadAllText(shortcut));
            });
            Ui.Run(ui =>
            {
                ui.WriteSettings(ui.ProgramAction("A"));
                ui.Start();
                Assert.False(File.Exists(shortcut));
            });
        }
    }
}
