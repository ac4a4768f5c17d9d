/*
 * Exercises the options dialog, opened from the main window's toolbar. Its helpers open the
 * dialog, select rows in its action list and press buttons by control name, and the other test
 * classes use them too. The tests check that OK applies settings to the form and writes them to
 * the settings file, and that Cancel discards every action change. They also check that enable and
 * order edits reach the drop-down and the saved file, that removed Guids are recorded, and that
 * System actions can be neither edited nor removed.
 */
using System;
using System.IO;
using System.Linq;
using System.Windows.Forms;
using Xunit;

namespace galtanex.QuickAction.Tests
{
    /// <summary>The options dialog's jobs, opened from the main window's toolbar.</summary>
    public class OptionDialogTests
    {
        /// <summary>
        /// The answer is registered before the click, so it is ready when the dialog opens.
        /// </summary>
        internal static void Options(Ui ui, Action<OptionDialog> answer)
        {
            Ui.OnDialog(answer);
            Ui.Get<ToolStripButton>(ui.Form, "_ToolButton_Option").PerformClick();
        }

        /// <summary>
        /// Selecting a ListView row is what enables the dialog's per-row buttons and tells them
        /// which action to act on.
        /// </summary>
        internal static void Select(OptionDialog dialog, int row)
        {
            Ui.Get<ListView>(dialog, "_listViewActions").Items[row].Selected = true;
        }

        internal static void Click(Form dialog, string button)
        {
            Ui.Get<Button>(dialog, button).PerformClick();
        }

        private static string[] DropDownNames(Ui ui)
        {
            return ui.DropDown.DropDownItems.Cast<ToolStripItem>().Select(i => i.Text).ToArray();
        }

        [Fact]
        public void OkAppliesTheSettingsAndSavesThem()
        {
            Ui.Run(ui =>
            {
                ui.WriteSettings(ui.ProgramAction("A"));
                var form = ui.Start();
                ui.Copy("abc");
                Options(ui, dialog =>
                {
                    Ui.Get<CheckBox>(dialog, "_checkShowTopMost").Checked = true;
                    // A ReverseOpacity of 40 means 40% transparent, so the opacity becomes 1 -
                    // 40/100 = 0.6.
                    Ui.Get<NumericUpDown>(dialog, "_NumericUpDown_ReverseOpacity").Value = 40;
                    // With the text turned off, the toolbar buttons show only their images.
                    Ui.Get<CheckBox>(dialog, "_checkViewTextOnToolbarButton").Checked = false;
                    // With the window frame shown, the form becomes sizable.
                    Ui.Get<CheckBox>(dialog, "_checkDoNotShowWindowFrame").Checked = false;
                    // The clipboard holds "abc", so the hidden text shows as three asterisks.
                    Ui.Get<CheckBox>(dialog, "_CheckBox_HideClipboardText").Checked = true;
                    Click(dialog, "_buttonOK");
                });

                Assert.True(form.TopMost);
                Assert.Equal(0.6, form.Opacity, 2);
                Assert.Equal(ToolStripItemDisplayStyle.Image, Ui.Get<ToolStripButton>(form, "_ToolButton_ExecuteAction").DisplayStyle);
                Assert.Equal(FormBorderStyle.Sizable, form.FormBorderStyle);
                Assert.Equal("***", Ui.Get<Label>(form, "_Label_ClipboardText").Text);
                var saved = File.ReadAllText(ui.SettingsPath);
                Assert.Contains("<ReverseOpacity>40</ReverseOpacity>", saved);
                Assert.Contains("<DoNotShowWindowFrame>False</DoNotShowWindowFrame>", saved);
                Assert.Contains("<HideClipboardText>True</HideClipboardText>", saved);
            });
        }

        [Fact]
        public void CancelLeavesTheActionsAsTheyWere()
        {
            Ui.Run(ui =>
            {
                ui.WriteSettings(ui.ProgramAction("A") + ui.ProgramAction("B") + ui.ProgramAction("C"));
                ui.Start();
                Options(ui, dialog =>
                {
                    Ui.OnDialog<EditActionDialog>(edit =>
                    {
                        edit.ActionName = "New";
                        Click(edit, "_ButtonOK");
                    });
                    // The add, remove, move and enable changes below are all made and then thrown
                    // away by Cancel.
                    Click(dialog, "_buttonActionAdd");
                    Select(dialog, 0);
                    Click(dialog, "_buttonActionRemove");
                    Select(dialog, 1);
                    Click(dialog, "_buttonActionDown");
                    Click(dialog, "_ButtonActionEnabled");
                    Click(dialog, "_buttonCancel");
                });

                Assert.Equal(new[] { "A", "B", "C" }, ui.Option.Actions.Cast<Action>().Select(a => a.Name));
                Assert.True(ui.Option.Actions.Cast<Action>().All(a => a.Enable));
                // A removal is recorded in DeletedActions only on OK, so cancelling leaves the
                // list empty.
                Assert.Empty(ui.Activity.DeletedActions);
            });
        }

        [Fact]
        public void EnableAndOrderChangesReachTheDropDownAndTheSavedFile()
        {
            Ui.Run(ui =>
            {
                ui.WriteSettings(ui.ProgramAction("A") + ui.ProgramAction("B") + ui.ProgramAction("C") + ui.ProgramAction("D"));
                ui.Start();
                Options(ui, dialog =>
                {
                    var list = Ui.Get<ListView>(dialog, "_listViewActions");
                    // Unchecking row 1 disables B. Moving row 3 up gives A B D C, and moving row 0
                    // down then gives B A D C. Toggling row 3 disables C, so the enabled actions
                    // are A and D.
                    list.Items[1].Checked = false;
                    Select(dialog, 3);
                    Click(dialog, "_buttonActionUp");
                    Assert.Equal(new[] { "A", "B", "D", "C" }, list.Items.Cast<ListViewItem>().Select(i => i.Text));
                    Select(dialog, 0);
                    Click(dialog, "_buttonActionDown");
                    Select(dialog, 3);
                    Click(dialog, "_ButtonActionEnabled");
                    Click(dialog, "_buttonOK");
                });

                Assert.Equal(new[] { "A", "D" }, DropDownNames(ui));
                var saved = new Option();
                new SettingFile(new Activity(), saved).LoadContents(ui.SettingsPath);
                Assert.Equal(new[] { "B", "A", "D", "C" }, saved.Actions.Cast<Action>().Select(a => a.Name));
                Assert.Equal(new[] { false, true, true, false }, saved.Actions.Cast<Action>().Select(a => a.Enable));
            });
        }

        [Fact]
        public void RemovedActionsGuidIsRecordedOnceOnOkAndHistoryClearEmptiesIt()
        {
            Ui.Run(ui =>
            {
                // The activity already lists {A}, so removing A again must not add a second copy.
                ui.WriteSettings(ui.ProgramAction("A", guid: "{A}") + ui.ProgramAction("B", guid: "{B}"),
                    activity: "<DeletedActions><Item>{A}</Item></DeletedActions>");
                ui.Start();
                Options(ui, dialog =>
                {
                    Select(dialog, 0);
                    Click(dialog, "_buttonActionRemove");
                    // After the first removal, B has moved up to row 0.
                    Select(dialog, 0);
                    Click(dialog, "_buttonActionRemove");
                    // With the list empty and nothing selected, the hot key button is disabled.
                    Assert.False(Ui.Get<Button>(dialog, "_buttonHotKey").Enabled);
                    Click(dialog, "_buttonOK");
                });
                Assert.Equal(new[] { "{A}", "{B}" }, ui.Activity.DeletedActions);

                Options(ui, dialog =>
                {
                    Ui.Get<TabControl>(dialog, "_tabControl").SelectedTab = Ui.Get<TabPage>(dialog, "_pageHistory");
                    // Clearing the deleted actions takes effect at once; the Cancel that follows
                    // does not undo it.
                    Click(dialog, "_ButtonClearDeletedActions");
                    Click(dialog, "_buttonCancel");
                });
                Assert.Empty(ui.Activity.DeletedActions);
            });
        }

        [Fact]
        public void TurningTheTrayIconOffWhileTheWindowIsHiddenSavesAndCloses()
        {
            Ui.Run(ui =>
            {
                // Mono gives the window a new handle after Load, so the stand-in keeps this key taken: no other test uses it.
                ui.WriteSettings(ui.ProgramAction("A", hotKey: (int)(Keys.Control | Keys.Alt | Keys.W)));
                var form = ui.Start();
                // The window is hidden to the tray first. The options are then opened from the
                // tray menu, and the tray icon is turned off.
                Ui.Get<ToolStripButton>(form, "_ToolButtonClose").PerformClick();
                Ui.OnDialog<OptionDialog>(dialog =>
                {
                    Ui.Get<CheckBox>(dialog, "_checkShowNotifyIcon").Checked = false;
                    Click(dialog, "_buttonOK");
                });
                Ui.Get<ToolStripMenuItem>(form, "_NotifyIcon_ShowOption").PerformClick();
                // Once the window is hidden and the tray icon is gone, nothing can show the window
                // again, so the program saves and closes.
                Assert.True(form.IsDisposed);
                Assert.Contains("<ShowNotifyIcon>False</ShowNotifyIcon>", File.ReadAllText(ui.SettingsPath));
            });
        }

        [Fact]
        public void SystemActionsCannotBeEditedOrRemoved()
        {
            Ui.Run(ui =>
            {
                // A System action gets both its Edit and Remove buttons disabled, while a User
                // action gets both enabled.
                ui.WriteSettings(ui.ProgramAction("Sys", type: "System") + ui.ProgramAction("User"));
                ui.Start();
                bool[] system = null, user = null;
                Options(ui, dialog =>
                {
                    Select(dialog, 0);
                    system = new[] { Ui.Get<Button>(dialog, "_buttonActionEdit").Enabled, Ui.Get<Button>(dialog, "_buttonActionRemove").Enabled };
                    Select(dialog, 1);
                    user = new[] { Ui.Get<Button>(dialog, "_buttonActionEdit").Enabled, Ui.Get<Button>(dialog, "_buttonActionRemove").Enabled };
                    Click(dialog, "_buttonCancel");
                });
                Assert.Equal(new[] { false, false }, system);
                Assert.Equal(new[] { true, true }, user);
            });
        }
    }
}
