/*
 * Checks the main window and the tray icon by invoking their controls and handlers through the Ui
 * helper, with each test starting from its own settings file. Private handlers and WndProc are
 * called by reflection with hand-built messages, so the close and minimize paths run without a
 * user. Results are read from control state, from the output files the launched actions write, and
 * from the settings file written on close or exit.
 */
using System;
using System.IO;
using System.Linq;
using System.Windows.Forms;
using Xunit;

namespace galtanex.QuickAction.Tests
{
    /// <summary>The main window's and the tray menu's jobs, driven as a user drives them.</summary>
    public class MainWindowTests
    {
        [Fact]
        public void ClipboardTextIsShownTrimmedOrHiddenAndNamesTheTrayIcon()
        {
            Ui.Run(ui =>
            {
                // HideClipboardText masks the label only; the tray icon's text still shows the
                // clipboard text.
                ui.WriteSettings(ui.ProgramAction("Search"), clipboard: "<HideClipboardText>True</HideClipboardText>");
                ui.Start();
                var label = Ui.Get<Label>(ui.Form, "_Label_ClipboardText");
                var notifyIcon = Ui.Get<NotifyIcon>(ui.Form, "_NotifyIcon");

                ui.Copy("  secret text  ");
                // "  secret text  " trims to "secret text", 11 characters, which shows as 11
                // asterisks.
                Assert.Equal("***********", label.Text);
                // The tray icon's text is the active action's name, " - ", and the trimmed
                // clipboard text.
                Assert.Equal("Search - secret text", notifyIcon.Text);

                // 100 characters are copied, and the icon's text comes out at exactly 60
                // characters: "Search - " takes 9, leaving 51 of the x's.
                ui.Copy(new string('x', 100));
                Assert.Equal(60, notifyIcon.Text.Length);
                Assert.StartsWith("Search - xxx", notifyIcon.Text);
            });
        }

        [Fact]
        public void RunButtonRunsTheActiveActionOnTheClipboardTextRecordsItAndEmptiesTheClipboard()
        {
            Ui.Run(ui =>
            {
                // The Active element makes B the starting action. ToEmptyClipboardAfterEexecution
                // clears the clipboard once the action has run.
                ui.WriteSettings(ui.ProgramAction("A") + ui.ProgramAction("B") + "<Active>B</Active>",
                    clipboard: "<ToEmptyClipboardAfterEexecution>True</ToEmptyClipboardAfterEexecution>");
                ui.Start();
                ui.Copy("  two words ");

                Ui.Get<ToolStripButton>(ui.Form, "_ToolButton_ExecuteAction").PerformClick();

                // The action receives the trimmed text, and only B runs.
                Assert.Equal("two words", ui.Ran("B"));
                Assert.False(File.Exists(ui.Output("A")));
                Assert.Equal("two words", ui.Activity.RecentlyTexts[0]);
                Assert.Equal(string.Empty, System.Windows.Forms.Clipboard.GetText());
            });
        }

        [Fact]
        public void ChoosingAnActionInTheDropDownMakesItActiveAndRunsIt()
        {
            Ui.Run(ui =>
            {
                ui.WriteSettings(ui.ProgramAction("A") + ui.ProgramAction("B"));
                ui.Start();
                ui.Copy("chosen");

                // One click on the second drop-down item both makes B active and runs it on the
                // clipboard text.
                ui.DropDown.DropDownItems[1].PerformClick();

                Assert.Equal("B", ui.DropDown.Text);
                Assert.Equal("B", ui.Option.Actions.ActiveName);
                Assert.Equal("chosen", ui.Ran("B"));
            });
        }

        [Fact]
        public void TrayMenuListsTheEnabledActionsAndRunsTheOneClicked()
        {
            Ui.Run(ui =>
            {
                // The disabled "Off" action sits between two enabled ones, to show that it is left
                // out of the tray menu.
                ui.WriteSettings(ui.ProgramAction("A") + ui.ProgramAction("Off", enable: false) + ui.ProgramAction("B"));
                ui.Start();
                ui.Copy("from tray");

                // A right click on the icon builds the context menu. The enabled actions come
                // first, then a separator (null text, compared as ""), then the run-active
                // command. The menu holds 9 items in all.
                Ui.Call(ui.Form, "_NotifyIcon_MouseClick", null, new MouseEventArgs(MouseButtons.Right, 1, 0, 0, 0));
                var menu = Ui.Get<ContextMenuStrip>(ui.Form, "_ContextMenu");
                Assert.Equal(new[] { "A", "B", "", "アクティブなアクションを実行する(&E)" }, menu.Items.Cast<ToolStripItem>().Take(4).Select(i => i.Text ?? ""));
                Assert.Equal(9, menu.Items.Count);

                // Items[1] is B, because "Off" was left out of the menu.
                menu.Items[1].PerformClick();
                Assert.Equal("from tray", ui.Ran("B"));
            });
        }

        [Fact]
        public void TopMostButtonTogglesAndTheChoiceIsSaved()
        {
            Ui.Run(ui =>
            {
                ui.WriteSettings(ui.ProgramAction("A"));
                var form = ui.Start();
                var button = Ui.Get<ToolStripButton>(form, "_ToolButton_TopMost");
                Assert.False(form.TopMost);

                // One click makes the form topmost and checks the button. The choice is written to
                // the settings file when the form closes.
                button.PerformClick();
                Assert.True(form.TopMost);
                Assert.True(button.Checked);

                form.Close();
                Assert.Contains("<ShowTopMost>True</ShowTopMost>", File.ReadAllText(ui.SettingsPath));
            });
        }

        [Fact]
        public void CloseButtonHidesToTheTrayOrSavesAndCloses()
        {
            Ui.Run(ui =>
            {
                ui.WriteSettings(ui.ProgramAction("A"));
                var form = ui.Start();
                // With the tray icon shown, the close button only hides the window; the form is
                // not disposed.
                Ui.Get<ToolStripButton>(form, "_ToolButtonClose").PerformClick();
                Assert.False(form.Visible);
                Assert.False(form.IsDisposed);

                //a left click on the tray icon brings it back, and another hides it
                Ui.Call(form, "_NotifyIcon_MouseClick", null, new MouseEventArgs(MouseButtons.Left, 1, 0, 0, 0));
                Assert.True(form.Visible);
                Ui.Call(form, "_NotifyIcon_MouseClick", null, new MouseEventArgs(MouseButtons.Left, 1, 0, 0, 0));
                Assert.False(form.Visible);
            });
            Ui.Run(ui =>
            {
                // With ShowNotifyIcon False there is nowhere to hide the window, so the close
                // button saves the settings and disposes the form.
                ui.WriteSettings(ui.ProgramAction("A"), general: "<ShowNotifyIcon>False</ShowNotifyIcon>");
                var form = ui.Start();
                // The settings file is deleted first, so finding it again proves the close wrote
                // it.
                File.Delete(ui.SettingsPath);
                Ui.Get<ToolStripButton>(form, "_ToolButtonClose").PerformClick();
                Assert.True(form.IsDisposed);
                Assert.True(File.Exists(ui.SettingsPath));
            });
        }

        [Fact]
        public void TrayMenuExitSavesAndEndsTheProgram()
        {
            Ui.Run(ui =>
            {
                ui.WriteSettings(ui.ProgramAction("A"));
                var form = ui.Start();
                // As above, deleting the file first makes its return the proof that Exit saved the
                // settings.
                File.Delete(ui.SettingsPath);
                Ui.Get<ToolStripMenuItem>(form, "_NotifyIcon_AppExit").PerformClick();
                Assert.True(form.IsDisposed);
                Assert.True(File.Exists(ui.SettingsPath));
            });
        }

        /// <summary>
        /// The arguments are closeToMinimize, showNotifyIcon, toNotifyIcon, the expected visibility
        /// and whether the form is expected to close. Visibility is only checked when the form
        /// survives. In the third row the window is minimized to the taskbar and stays Visible.
        /// </summary>
        [Theory]
        [InlineData(false, true, true, false, false)]  //close hides the window to the tray
        [InlineData(true, true, true, false, false)]   //close as minimize, to the tray
        [InlineData(true, true, false, true, false)]   //close as minimize, to the taskbar
        [InlineData(false, false, true, true, true)]   //no tray icon: close ends the program
        public void SystemCloseFollowsTheWindowOptions(bool closeToMinimize, bool showNotifyIcon, bool toNotifyIcon, bool visible, bool closed)
        {
            Ui.Run(ui =>
            {
                ui.WriteSettings(ui.ProgramAction("A"), general: "<CloseWindowToMinimizeOperation>" + closeToMinimize + "</CloseWindowToMinimizeOperation>"
                    + "<ShowNotifyIcon>" + showNotifyIcon + "</ShowNotifyIcon><ToMinimizeWindowToNotifyIcon>" + toNotifyIcon + "</ToMinimizeWindowToNotifyIcon>");
                var form = ui.Start();
                // 0x0112 is WM_SYSCOMMAND and 0xF060 is SC_CLOSE, the message sent when the
                // window's close box is pressed.
                var close = Message.Create(form.Handle, 0x0112, new IntPtr(0xF060), IntPtr.Zero);
                try
                {
                    Ui.Call(form, "WndProc", close);
                }
                catch (System.Reflection.TargetInvocationException e) when (closed && e.InnerException is ObjectDisposedException)
                {
                    //Mono: base.WndProc after Application.Exit meets the closed window
                }
                // Visibility is only meaningful when the form has not been disposed.
                Assert.Equal(closed, form.IsDisposed);
                if (!closed)
                {
                    Assert.Equal(visible, form.Visible);
                }
            });
        }

        [Fact]
        public void SystemMinimizeGoesToTheTrayWhenSet()
        {
            Ui.Run(ui =>
            {
                ui.WriteSettings(ui.ProgramAction("A"));
                var form = ui.Start();
                // 0xF020 is SC_MINIMIZE. With a settings file that sets neither window option,
                // minimizing hides the window.
                Ui.Call(form, "WndProc", Message.Create(form.Handle, 0x0112, new IntPtr(0xF020), IntPtr.Zero));
                Assert.False(form.Visible);
            });
        }

        [Fact]
        public void HelpButtonShowsTheAboutBox()
        {
            Ui.Run(ui =>
            {
                ui.WriteSettings(ui.ProgramAction("A"));
                var form = ui.Start();
                string title = null, product = null;
                // The About box handler reads the title and product name, then closes the box with
                // OK.
                Ui.OnDialog<AboutBox>(about =>
                {
                    title = about.Text;
                    product = Ui.Get<Label>(about, "_LabelProductName").Text;
                    Ui.Get<Button>(about, "_ButtonOK").PerformClick();
                });
                Ui.Get<ToolStripButton>(form, "_toolButtonHelp").PerformClick();
                Assert.Equal("QuickAction について", title);
                Assert.Equal("QuickAction", product);
            });
        }
    }
}
