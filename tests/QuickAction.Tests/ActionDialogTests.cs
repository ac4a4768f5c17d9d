/*
 * Drives the action dialogs end to end through the Ui helper. Each test writes a settings file and
 * starts the main window. It then registers a handler with Ui.OnDialog before clicking the button
 * that opens the dialog, so the handler is in place when the dialog appears. Afterwards the test
 * checks the form, the saved file or the runtime objects. The tests cover adding and editing
 * actions, giving actions hot keys and firing one through a hand-built WM_HOTKEY message, and
 * running or cancelling the edit-and-run dialog.
 */
using System;
using System.IO;
using System.Linq;
using System.Windows.Forms;
using SOLNERIX.UI;
using Xunit;

namespace galtanex.QuickAction.Tests
{
    /// <summary>The dialogs that edit actions, that edit and run them, and that give them hot keys.</summary>
    public class ActionDialogTests
    {
        [Fact]
        public void AddedActionReachesTheDropDownAndTheFileAndADuplicateNameIsRefused()
        {
            Ui.Run(ui =>
            {
                ui.WriteSettings(ui.ProgramAction("A"));
                ui.Start();
                // These are filled inside the dialog handlers and asserted only after the options
                // dialog has closed.
                string refused = null, title = null;
                int rows = 0;
                OptionDialogTests.Options(ui, dialog =>
                {
                    // The first add gives a new name, a program path and a "{0}" argument, and is
                    // accepted.
                    Ui.OnDialog<EditActionDialog>(edit =>
                    {
                        title = edit.Text;
                        edit.ActionName = "New";
                        edit.ActionUri = "/bin/echo";
                        // "{0}" is taken as the action's argument text as it stands.
                        edit.ActionArguments = "{0}";
                        OptionDialogTests.Click(edit, "_ButtonOK");
                    });
                    OptionDialogTests.Click(dialog, "_buttonActionAdd");

                    // The second add reuses the existing name "A". The message box handler is
                    // queued inside this dialog handler so it catches the refusal shown when OK is
                    // pressed.
                    Ui.OnDialog<EditActionDialog>(edit =>
                    {
                        Ui.OnMessageBox(text => refused = text);
                        edit.ActionName = "A";
                        OptionDialogTests.Click(edit, "_ButtonOK");
                    });
                    OptionDialogTests.Click(dialog, "_buttonActionAdd");
                    // The rows are counted while the dialog is still open. A count of 2 is "A"
                    // plus "New", so the refused duplicate never joined the list.
                    rows = Ui.Get<ListView>(dialog, "_listViewActions").Items.Count;
                    OptionDialogTests.Click(dialog, "_buttonOK");
                });

                // The dialog's title shows that it was opened in add mode rather than edit mode.
                Assert.Equal("アクションの追加", title);
                Assert.Equal(2, rows);

                Assert.Equal("名称が重複しています。異なる名称を付けてください", refused);
                // The new action is appended after the existing one, and the drop-down follows the
                // list order.
                Assert.Equal(new[] { "A", "New" }, ui.DropDown.DropDownItems.Cast<ToolStripItem>().Select(i => i.Text));
                // Loading the file into a fresh Option proves the addition was written to disk,
                // not only held in memory. Index 1 is the added action.
                var saved = new Option();
                new SettingFile(new Activity(), saved).LoadContents(ui.SettingsPath);
                Assert.Equal("/bin/echo", saved.Actions[1].Uri);
            });
        }

        [Fact]
        public void EditingAnActionMarksItEdited()
        {
            Ui.Run(ui =>
            {
                ui.WriteSettings(ui.ProgramAction("A"));
                ui.Start();
                string title = null, uri = null;
                OptionDialogTests.Options(ui, dialog =>
                {
                    // A row must be selected first, because the Edit button acts on the selected
                    // row.
                    OptionDialogTests.Select(dialog, 0);
                    Ui.OnDialog<EditActionDialog>(edit =>
                    {
                        title = edit.Text;
                        // The dialog is prefilled from the selected action. This test expects
                        // "/bin/sh" as the Uri of a ProgramAction.
                        uri = edit.ActionUri;
                        edit.ActionName = "A2";
                        OptionDialogTests.Click(edit, "_ButtonOK");
                    });
                    OptionDialogTests.Click(dialog, "_buttonActionEdit");
                    OptionDialogTests.Click(dialog, "_buttonOK");
                });
                Assert.Equal("アクションの編集", title);
                Assert.Equal("/bin/sh", uri);
                Assert.Equal("A2", ui.Option.Actions[0].Name);
                // Edited is the flag that the template merge in NowActionsTests relies on to keep
                // the user's version of an action.
                Assert.True(ui.Option.Actions[0].Edited);
            });
        }

        /// <summary>
        /// Simulates one key press on the hot key control by calling its protected OnKeyDown and
        /// then OnKeyUp by reflection, then confirms the dialog with OK.
        /// </summary>
        private static void PressKeys(HotKeyInputDialog dialog, Keys keys)
        {
            var input = Ui.Get<HotKeyInputControl>(dialog, "_HotKeyInputControl");
            Ui.Call(input, "OnKeyDown", new KeyEventArgs(keys));
            Ui.Call(input, "OnKeyUp", new KeyEventArgs(keys));
            OptionDialogTests.Click(dialog, "_ButtonOK");
        }

        [Fact]
        public void HotKeyGivenInTheOptionsRunsItsActionAndATakenKeyIsNotRegistered()
        {
            Ui.Run(ui =>
            {
                ui.WriteSettings(ui.ProgramAction("A") + ui.ProgramAction("B"));
                ui.Start();
                string shown = null;
                OptionDialogTests.Options(ui, dialog =>
                {
                    // Both rows are given the same Ctrl+Alt+Q combination, so the second
                    // assignment meets a key that is already taken.
                    foreach (var row in new[] { 0, 1 })
                    {
                        OptionDialogTests.Select(dialog, row);
                        Ui.OnDialog<HotKeyInputDialog>(input => PressKeys(input, Keys.Control | Keys.Alt | Keys.Q));
                        OptionDialogTests.Click(dialog, "_buttonHotKey");
                    }
                    // Column 1 of the list shows the key as text. Row 0, the first to take the
                    // key, shows "Ctrl+Alt+Q".
                    Assert.Equal("Ctrl+Alt+Q", Ui.Get<ListView>(dialog, "_listViewActions").Items[0].SubItems[1].Text);

                    OptionDialogTests.Select(dialog, 0);
                    // The dialog is reopened on row 0 to check that it starts from the key already
                    // assigned. The 100 ms pump lets the control fill in its text before it is
                    // read.
                    Ui.OnDialog<HotKeyInputDialog>(input =>
                    {
                        Ui.Pump(() => false, 100);
                        shown = Ui.Get<HotKeyInputControl>(input, "_HotKeyInputControl").Text;
                        OptionDialogTests.Click(input, "_ButtonCancel");
                    });
                    OptionDialogTests.Click(dialog, "_buttonHotKey");
                    OptionDialogTests.Click(dialog, "_buttonOK");
                });
                Assert.Equal("Ctrl+Alt+Q", shown);

                // Exactly one hot key is registered, and its Parameter is action A, so the
                // repeated key on B was not registered.
                var hotKeys = HotKeyManeger.Instance.HotKeys;
                Assert.Single(hotKeys);
                Assert.Same(ui.Option.Actions[0], hotKeys[0].Parameter);

                // Text is put on the clipboard so the action fired by the hot key has input.
                ui.Copy("by hot key");
                // 0x0312 is WM_HOTKEY, and wParam carries the registered id. Feeding it straight
                // to the manager's message filter must return true, meaning the manager handled
                // it.
                var message = Message.Create(ui.Form.Handle, 0x0312, new IntPtr(hotKeys[0].UniqueId), IntPtr.Zero);
                Assert.True(((IMessageFilter)HotKeyManeger.Instance).PreFilterMessage(ref message));
                Assert.Equal("by hot key", ui.Ran("A"));
                // B has no output file because B never got a working hot key.
                Assert.False(File.Exists(ui.Output("B")));
            });
        }

        [Fact]
        public void EditAndRunDialogRunsTheChosenActionOnTheEditedText()
        {
            Ui.Run(ui =>
            {
                // With ViewTheEditAndRunFormBeforeEexecution set to True, the Execute button opens
                // the edit-and-run dialog instead of running at once. The activity section seeds
                // one history entry, "earlier".
                ui.WriteSettings(ui.ProgramAction("A") + ui.ProgramAction("B"),
                    general: "<ViewTheEditAndRunFormBeforeEexecution>True</ViewTheEditAndRunFormBeforeEexecution>",
                    activity: "<RecentlyTexts><Item>earlier</Item></RecentlyTexts>");
                ui.Start();
                // The spaces around the text show that the dialog starts from the trimmed
                // clipboard text, "copied".
                System.Windows.Forms.Clipboard.SetText("  copied ");
                object[] history = null;
                string startText = null, startAction = null;
                Ui.OnDialog<EditActionExecutorDialog>(dialog =>
                {
                    var text = Ui.Get<ComboBox>(dialog, "_ComboBoxText");
                    var action = Ui.Get<ComboBox>(dialog, "_ComboBoxAction");
                    startAction = (string)action.SelectedItem;
                    startText = text.Text;
                    // The history holds only the seeded "earlier"; the current clipboard text is
                    // not yet recorded.
                    history = text.Items.Cast<object>().ToArray();
                    action.SelectedItem = "B";
                    text.Text = "edited text";
                    OptionDialogTests.Click(dialog, "_ButtonRun");
                });
                Ui.Get<ToolStripButton>(ui.Form, "_ToolButton_ExecuteAction").PerformClick();

                Assert.Equal("A", startAction);
                Assert.Equal("copied", startText);
                Assert.Equal(new object[] { "earlier" }, history);
                // Running from the dialog uses both the chosen action B and the edited text. B
                // also becomes the active action, and the edited text is recorded first in the
                // recent texts.
                Assert.Equal("edited text", ui.Ran("B"));
                Assert.Equal("B", ui.DropDown.Text);
                Assert.Equal("edited text", ui.Activity.RecentlyTexts[0]);
            });
        }

        [Fact]
        public void CancelInTheEditAndRunDialogRunsNothing()
        {
            Ui.Run(ui =>
            {
                ui.WriteSettings(ui.ProgramAction("A") + ui.ProgramAction("B"));
                ui.Start();
                Ui.OnDialog<EditActionExecutorDialog>(dialog =>
                {
                    Ui.Get<ComboBox>(dialog, "_ComboBoxAction").SelectedItem = "B";
                    OptionDialogTests.Click(dialog, "_ButtonCancel");
                });
                // The edit-form button opens the dialog even though no setting asks for it.
                Ui.Get<ToolStripButton>(ui.Form, "_ToolButton_EditForm").PerformClick();

                // The condition never becomes true, so this pumps messages for the full 500 ms to
                // give any wrongly launched action time to write its output.
                Ui.Pump(() => false, 500);
                Assert.False(File.Exists(ui.Output("A")) || File.Exists(ui.Output("B")));
                // Choosing B and then cancelling leaves A active.
                Assert.Equal("A", ui.DropDown.Text);
            });
        }
    }
}
