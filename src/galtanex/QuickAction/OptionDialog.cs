/*
 * A settings dialog that loads values from an Option and an Activity into controls, lets the user
 * edit a cloned action list, and writes everything back only when OK is pressed. On Load,
 * LoadSettingData fills the controls and clones the actions into _CloneActions. Each action button
 * changes that clone and then calls RefleshActionListView, which rebuilds the list view and then
 * calls UpdateActionListViewOperationButton. OK runs SaveSettingData, which swaps in the clone and
 * merges removed GUIDs into the Activity, and then creates or deletes the startup shortcut.
 * List-view row indices are used directly as clone indices, so the two must stay in the same
 * order.
 */
using System;
using System.Collections.Generic;
using System.Windows.Forms;

namespace galtanex.QuickAction
{
    public class OptionDialog : Form
    {
        /// <summary>
        /// Read by LoadSettingData and written by SaveSettingData; its Actions property is replaced
        /// outright by the clone on OK.
        /// </summary>
        private readonly Option _Option;
        /// <summary>
        /// Supplies the recent-text settings and the list of deleted action GUIDs.
        /// </summary>
        private readonly Activity _Activity;
        /// <summary>
        /// GUIDs of actions removed during this dialog session; they reach _Activity.DeletedActions
        /// only through SaveSettingData, so Cancel leaves them out.
        /// </summary>
        private List<string> _DeletedActions { get; set; }


        /// <summary>
        /// Only stores references here; no control is filled until the Load event runs
        /// LoadSettingData.
        /// </summary>
        public OptionDialog(Activity activity, Option option)
        {
            InitializeComponent();
            _Activity = activity;
            _Option = option;
            _DeletedActions = new List<string>();
        }

        /// <summary>
        /// Working copy of the action list, null until LoadSettingData runs. Each list-view row is
        /// built from it in order, so row i of the list view is _CloneActions[i].
        /// </summary>
        Actions _CloneActions;


        private void LoadSettingData()
        {
            var gene = _Option.General;
            _checkToDisplayConfirmationDialogBeforeRunning.Checked = gene.ViewTheEditAndRunFormBeforeEexecution;
            _CheckBox_ExetuteSelectedAction.Checked = gene.ExetuteSelectedAction;

            _checkShowNotifyIcon.Checked = gene.ShowNotifyIcon;
            _checkOnlyShowNotifyIconAtStartup.Checked = gene.OnlyShowNotifyIconAtStartup;
            _checkToMinimizeWindowToNotifyIcon.Checked = gene.ToMinimizeWindowToNotifyIcon;
            _checkCloseWindowToMinimizeOperation.Checked = gene.CloseWindowToMinimizeOperation;
            this._checkRunAutomaticallyWhenYouStartWindows.Checked = gene.RunAutomaticallyWhenYouStartWindows;
            _checkShowVersionUpMessage.Checked = gene.ShowVersionUpMessage;

            // The clone must exist before RefleshActionListView, because that method enumerates
            // _CloneActions.
            _CloneActions = _Option.Actions.Clone();
            RefleshActionListView(false, false);

            var view = _Option.View;
            _checkDoNotShowWindowFrame.Checked = view.DoNotShowWindowFrame;
            _checkShowClipbordControl.Checked = view.ShowClipbordControl;
            _checkShowTopMost.Checked = view.ShowTopMost;
            // NumericUpDown.Value throws ArgumentOutOfRangeException for values outside
            // Minimum..Maximum, which is 0..50 for this control.
            _NumericUpDown_ReverseOpacity.Value = view.ReverseOpacity;
            _checkViewTextOnToolbarButton.Checked = view.ViewTextOnToolbarButton;
            _checkViewTextOnToolbarButtonOnlyAction.Checked = view.ViewTextOnToolbarButtonOnlyAction;

            var clip = _Option.Clipboard;
            // This control accepts 100..5000, so a stored value outside that range throws here.
            this._numUpDownWatchingTime.Value = clip.WatchingTime;
            this._checkToEmptyClipboardAfterEexecution.Checked = clip.ToEmptyClipboardAfterEexecution;
            _CheckBox_HideClipboardText.Checked = clip.HideClipboardText;

            _CheckBox_RecentryString.Checked = _Activity.RecentlyTexts.IsAddRecently;
            // No range is set for this control, so it uses the NumericUpDown defaults of 0..100.
            _numUpDown_RecentryCount.Value = _Activity.RecentlyTexts.MaxCount;



        }

        /// <summary>
        /// Copies control state back into _Option and _Activity; only _btOK_Click calls it.
        /// </summary>
        private void SaveSettingData()
        {
            var gene = this._Option.General;
            gene.ViewTheEditAndRunFormBeforeEexecution = _checkToDisplayConfirmationDialogBeforeRunning.Checked;
            gene.ExetuteSelectedAction = _CheckBox_ExetuteSelectedAction.Checked;

            gene.ShowNotifyIcon = _checkShowNotifyIcon.Checked;
            gene.OnlyShowNotifyIconAtStartup = _checkOnlyShowNotifyIconAtStartup.Checked;
            gene.ToMinimizeWindowToNotifyIcon = this._checkToMinimizeWindowToNotifyIcon.Checked;
            gene.CloseWindowToMinimizeOperation = this._checkCloseWindowToMinimizeOperation.Checked;
            gene.RunAutomaticallyWhenYouStartWindows = this._checkRunAutomaticallyWhenYouStartWindows.Checked;
            gene.ShowVersionUpMessage = this._checkShowVersionUpMessage.Checked;

            // The working copy itself becomes the live action list, so edits made in the dialog
            // take effect only at this point.
            _Option.Actions = _CloneActions;

            var view = _Option.View;
            view.DoNotShowWindowFrame = _checkDoNotShowWindowFrame.Checked;
            view.ShowClipbordControl = _checkShowClipbordControl.Checked;
            view.ShowTopMost = _checkShowTopMost.Checked;
            // The decimal control value is cast to int, dropping any fraction.
            view.ReverseOpacity = (int)_NumericUpDown_ReverseOpacity.Value;
            view.ViewTextOnToolbarButton = _checkViewTextOnToolbarButton.Checked;
            view.ViewTextOnToolbarButtonOnlyAction = _checkViewTextOnToolbarButtonOnlyAction.Checked;

            var clip = _Option.Clipboard;
            clip.WatchingTime = (int)this._numUpDownWatchingTime.Value;
            clip.ToEmptyClipboardAfterEexecution = this._checkToEmptyClipboardAfterEexecution.Checked;
            clip.HideClipboardText = _CheckBox_HideClipboardText.Checked;

            _Activity.RecentlyTexts.IsAddRecently = _CheckBox_RecentryString.Checked;
            _Activity.RecentlyTexts.MaxCount = (int)_numUpDown_RecentryCount.Value;

            // Merges without duplicates: if the Activity already holds {A} and this session
            // removed A and B, the result is {A, B}.
            foreach (var uid in _DeletedActions)
            {
                if (!_Activity.DeletedActions.Contains(uid))
                {
                    _Activity.DeletedActions.Add(uid);
                }
            }

        }

        /// <summary>
        /// Rebuilds every row from _CloneActions and reselects the active action. The flags only
        /// decide which row is scrolled into view. If row 3 was selected: delete scrolls to 2, up
        /// scrolls to 3, and neither flag scrolls to 4.
        /// </summary>
        private void RefleshActionListView(bool up, bool delete)
        {
            try
            {
                // Captured before Items.Clear, because clearing the items drops the selection.
                int sel_index = -1;
                if (this._listViewActions.SelectedIndices.Count > 0)
                {
                    sel_index = this._listViewActions.SelectedIndices[0];
                }
                _listViewActions.Items.Clear();
                foreach (Action action in _CloneActions)
                {
                    var keyInfo = new SOLNERIX.UI.KeyInfo(action.HotKey);
                    // HotKeyString reports through the out flag whether the key combination can be
                    // shown.
                    var hkstring = keyInfo.HotKeyString(out bool invalid);
                    // The hotkey column is blank when HotKeyString reports invalid, and the Uri
                    // column is blank for hidden actions.
                    var lvItem = new ListViewItem(new string[] { action.Name, invalid ? string.Empty : hkstring, action.IsHidden ? "" : action.Uri });
                    // The item Name holds the action name, so the active action can be matched to
                    // its row below.
                    lvItem.Name = action.Name;
                    lvItem.Checked = action.Enable;
                    if (action.IsSystem)
                    {
                        // Tinted rows mark system actions, which
                        // UpdateActionListViewOperationButton keeps from being edited or removed.
                        lvItem.BackColor = System.Drawing.Color.PeachPuff;
                    }
                    this._listViewActions.Items.Add(lvItem);

                    // Selection is restored by name from ActiveAction, not from the index captured
                    // above.
                    if (lvItem.Name == _CloneActions.ActiveAction.Name)
                    {
                        _CloneActions.ActiveName = lvItem.Name;
                        lvItem.Selected = true;
                    }
                }
                // sel_index is used only for scrolling; the selection itself was already set in
                // the loop.
                if (sel_index != -1)
                {
                    if (delete)
                    {
                        sel_index--;
                    }
                    else
                    {
                        sel_index = up ? sel_index : sel_index + 1;
                    }
                    // Bounds check: deleting row 0 gives -1, and nothing is scrolled.
                    if (sel_index >= 0 && sel_index < this._listViewActions.Items.Count)
                    {
                        this._listViewActions.EnsureVisible(sel_index);
                    }
                }


                // Button states depend on the rebuilt selection, so they are updated last.
                UpdateActionListViewOperationButton();
            }
            catch (Exception ex)
            {
                // Errors are shown to the user with their stack trace instead of being passed to
                // the caller.
                MessageBox.Show($"{ex.Message}\n{ex.StackTrace}");
            }
        }

        /// <summary>
        /// Edit, remove, enable, move and hot key need exactly one selected row. After that, edit and remove
        /// are also turned off for system actions, Up on the first row and Down on the last.
        /// </summary>
        private void UpdateActionListViewOperationButton()
        {
            try
            {
                // The list view has MultiSelect off, so this is true exactly when one row is
                // selected.
                bool r = this._listViewActions.SelectedItems.Count == 1;
                _buttonActionEdit.Enabled = r;
                _buttonActionRemove.Enabled = r;
                _ButtonActionEnabled.Enabled = r;
                _buttonActionUp.Enabled = r;
                _buttonActionDown.Enabled = r;
                _buttonHotKey.Enabled = r;
                if (r)
                {
                    System.Diagnostics.Trace.Assert(this._listViewActions.SelectedIndices.Count != 0);
                    int idx = this._listViewActions.SelectedIndices[0];
                    // Relies on row i mapping to _CloneActions[i].
                    var action = _CloneActions[idx];
                    _buttonActionEdit.Enabled = !action.IsSystem;
                    _buttonActionRemove.Enabled = !action.IsSystem;
                    if (idx == 0)
                    {
                        _buttonActionUp.Enabled = false;
                    }
                    // With five rows, index 4 turns Down off; with a single row, both Up and Down
                    // are off.
                    if (idx == (this._listViewActions.Items.Count - 1))
                    {
                        _buttonActionDown.Enabled = false;
                    }
                }
            }
            catch (Exception ex)
            {
                MessageBox.Show($"{ex.Message}\n{ex.StackTrace}");
            }
        }


        /// <summary>
        /// Maps the first selected row to its clone entry. Callers are reached through buttons that
        /// UpdateActionListViewOperationButton enables only when exactly one row is selected.
        /// </summary>
        private Action SelectedCloneAction
        {
            get
            {
                System.Diagnostics.Trace.Assert(this._listViewActions.SelectedIndices.Count != 0);
                int idx = this._listViewActions.SelectedIndices[0];
                var act = _CloneActions[idx];
                System.Diagnostics.Trace.Assert(act != null);
                return act;
            }
        }

        #region Event

        private void OptionDialog_Load(object sender, EventArgs e)
        {
            LoadSettingData();
            // Setting Checked in LoadSettingData raises CheckedChanged only if the value differs
            // from the designer default, so these handlers are called directly to set the
            // dependent Enabled states once. The frame checkbox needs no such call, because its
            // dependent starts disabled and loading true raises the event.
            _checkShowNotifyIcon_CheckedChanged(null, null);
            _checkViewTextOnToolbarButton_CheckedChanged(null, null);
        }

        /// <summary>
        /// The OK button's DialogResult is OK, so the form closes after this handler returns.
        /// </summary>
        private void _btOK_Click(object sender, EventArgs e)
        {
            SaveSettingData();

            // The shortcut sits in the user's Startup folder and points to the running executable.
            // It is created or deleted on every OK, whether or not the setting changed.
            var shortcut = new SOLNERIX.FileSystem.Shortcut(Environment.GetFolderPath(Environment.SpecialFolder.Startup) + "\\QuickAction.lnk", Application.ExecutablePath);
            if (_Option.General.RunAutomaticallyWhenYouStartWindows)
            {
                shortcut.Create();
            }
            else
            {
                shortcut.Delete();
            }
        }

        private void _checkShowNotifyIcon_CheckedChanged(object sender, EventArgs e)
        {
            this._checkOnlyShowNotifyIconAtStartup.Enabled = this._checkShowNotifyIcon.Checked;
            this._checkToMinimizeWindowToNotifyIcon.Enabled = this._checkShowNotifyIcon.Checked;
        }


        /// <summary>
        /// Opens EditActionDialog for a new action; nothing changes if the user cancels.
        /// </summary>
        private void _btActionAdd_Click(object sender, EventArgs e)
        {
            var dlg = new EditActionDialog();
            dlg.Text = "アクションの追加";
            if (dlg.ShowDialog(this) == DialogResult.OK)
            {
                // Names must be unique. On a duplicate, the message is shown and the entered
                // values are discarded.
                if (_CloneActions.Contains(dlg.ActionName))
                {
                    MessageBox.Show(this, "名称が重複しています。異なる名称を付けてください");
                    return;
                }

                // The GUID uses format "B", which gives hex digits in braces with hyphens,
                // converted to upper case.
                Action item = new Action(_Option)
                {
                    Guid = Guid.NewGuid().ToString("B").ToUpper(),
                    Name = dlg.ActionName,
                    Uri = dlg.ActionUri,
                    Arguments = dlg.ActionArguments
                };
                _CloneActions.Add(item);
                RefleshActionListView(true, false);
            }
        }


        /// <summary>
        /// Edits the selected action's name, Uri and arguments through EditActionDialog.
        /// </summary>
        private void _btActionEdit_Click(object sender, EventArgs e)
        {
            var act = this.SelectedCloneAction;
            EditActionDialog dlg = new EditActionDialog
            {
                ActionName = act.Name,
                ActionUri = act.Uri,
                ActionArguments = act.Arguments
            };
            if (dlg.ShowDialog(this) == DialogResult.OK)
            {
                // The uniqueness check runs only when the name changed, so keeping the current
                // name does not collide with the action itself.
                if (act.Name != dlg.ActionName)
                {
                    if (this._CloneActions.Contains(dlg.ActionName))
                    {
                        MessageBox.Show(this, "名称が重複しています。異なる名称を付けてください");
                        return;
                    }
                }
                // Edited is only ever set to true here, and only when at least one of the three
                // fields actually differs.
                if (!act.Edited)
                {
                    if (act.Name != dlg.ActionName || act.Uri != dlg.ActionUri || act.Arguments != dlg.ActionArguments)
                    {
                        act.Edited = true;
                    }
                }
                act.Name = dlg.ActionName;
                act.Uri = dlg.ActionUri;
                act.Arguments = dlg.ActionArguments;
                RefleshActionListView(true, false);
            }
        }

        private void _listViewActions_DoubleClick(object sender, EventArgs e)
        {
        }

        /// <summary>
        /// The clone entry is removed now, and its GUID is recorded for SaveSettingData to merge.
        /// </summary>
        private void _btActionRemove_Click(object sender, EventArgs e)
        {
            var act = this.SelectedCloneAction;
            _CloneActions.Remove(act);
            _DeletedActions.Add(act.Guid);
            RefleshActionListView(false, true);
        }

        private void _ButtonActionEnabled_Click(object sender, EventArgs e)
        {
            var act = SelectedCloneAction;
            // Has the same effect as ticking the row's checkbox, which _listViewActions_ItemCheck
            // handles.
            act.Enable = !act.Enable;
            RefleshActionListView(false, false);
        }

        private void _btActionUp_Click(object sender, EventArgs e)
        {
            ActionUpDown(up: true);
        }

        private void _btActionDown_Click(object sender, EventArgs e)
        {
            ActionUpDown(up: false);
        }

        /// <summary>
        /// Moves the selected action by removing it and inserting it one place up or down. The Up
        /// and Down buttons are disabled at the list ends, which keeps the new index in range.
        /// Moving row 2 up inserts it at 1 and scrolls to 2; moving row 2 down inserts it at 3 and
        /// scrolls to 3.
        /// </summary>
        private void ActionUpDown(bool up)
        {
            System.Diagnostics.Trace.Assert(this._listViewActions.SelectedIndices.Count != 0);
            int idx = this._listViewActions.SelectedIndices[0];
            var act = _CloneActions[idx];
            _CloneActions.Remove(act);
            _CloneActions.Insert(up ? idx - 1 : idx + 1, act);
            // Setting ActiveName makes the refresh reselect the moved row by name.
            _CloneActions.ActiveName = act.Name;
            RefleshActionListView(up, false);
        }


        private void _listViewActions_SelectedIndexChanged(object sender, EventArgs e)
        {
            try
            {
                UpdateActionListViewOperationButton();
            }
            catch (Exception ex)
            {
                MessageBox.Show($"{ex.Message}\n{ex.StackTrace}");
            }
        }

        /// <summary>
        /// ItemCheck is raised before the check state changes, so NewValue holds the state the row
        /// is about to have.
        /// </summary>
        private void _listViewActions_ItemCheck(object sender, ItemCheckEventArgs e)
        {
            try
            {
                _CloneActions[e.Index].Enable = e.NewValue == CheckState.Checked;
            }
            catch (Exception ex)
            {
                MessageBox.Show($"{ex.Message}\n{ex.StackTrace}");
            }
        }

        private void _listViewActions_ItemSelectionChanged(object sender, ListViewItemSelectionChangedEventArgs e)
        {
            // Guards against selection events while the list is empty.
            if (_CloneActions.Count == 0) { return; }
            int idx = -1;
            if (this._listViewActions.SelectedIndices.Count > 0)
            {
                idx = this._listViewActions.SelectedIndices[0];
            }
            if (idx == -1) { return; }
            var select_action = _CloneActions[idx];
            System.Diagnostics.Trace.Assert(select_action != null);
            // Only enabled actions become active; selecting a disabled row leaves ActiveName
            // unchanged.
            if (select_action.Enable)
            {
                _CloneActions.ActiveName = select_action.Name;
            }
            // Returns focus to the list view.
            this._listViewActions.Select();
        }

        private void _buttonHotKey_Click(object sender, EventArgs e)
        {
            var act = SelectedCloneAction;
            var dlg = new HotKeyInputDialog();
            dlg.ActionName = act.Name;
            // The dialog is seeded with the current key, and its Keys value is stored only on OK.
            dlg.KeyItem = new SOLNERIX.UI.KeyInfo(act.HotKey);
            if (dlg.ShowDialog(this) == DialogResult.OK)
            {
                act.HotKey = dlg.KeyItem.Keys;
                RefleshActionListView(false, false);
            }
        }

        private void _ButtonClearDeletedActions_Click(object sender, EventArgs e)
        {
            // Clears the Activity's list immediately, so the clear stands even if the dialog is
            // then cancelled. GUIDs removed in this session are still merged later on OK.
            _Activity.DeletedActions.Clear();
        }


        private void _checkViewTextOnToolbarButton_CheckedChanged(object sender, EventArgs e)
        {
            _checkViewTextOnToolbarButtonOnlyAction.Enabled = this._checkViewTextOnToolbarButton.Checked;
        }

        private void _checkShowWindowFrame_CheckedChanged(object sender, EventArgs e)
        {
            // The clipboard-frame option is available only while the window frame is hidden.
            _checkShowClipbordControl.Enabled = _checkDoNotShowWindowFrame.Checked;
        }



        #endregion

        #region DESIGNER



        /// <summary>
        /// 使用されているリソースに後処理を実行します。
        /// </summary>
        /// <param name="disposing">マネージ リソースを破棄する場合は true を指定し、その他の場合は false を指定します。</param>
        protected override void Dispose(bool disposing)
        {
            if (disposing && (components != null))
            {
                components.Dispose();
            }
            base.Dispose(disposing);
        }

        #region Windows フォーム デザイナで生成されたコード

        /// <summary>
        /// デザイナ サポートに必要なメソッドです。このメソッドの内容を
        /// コード エディタで変更しないでください。
        /// </summary>
        private void InitializeComponent()
        {
            System.ComponentModel.ComponentResourceManager resources = new System.ComponentModel.ComponentResourceManager(typeof(OptionDialog));
            this._buttonOK = new System.Windows.Forms.Button();
            this._buttonCancel = new System.Windows.Forms.Button();
            this._tabControl = new System.Windows.Forms.TabControl();
            this._pageAction = new System.Windows.Forms.TabPage();
            this._buttonHotKey = new System.Windows.Forms.Button();
            this.label7 = new System.Windows.Forms.Label();
            this._ButtonActionEnabled = new System.Windows.Forms.Button();
            this._buttonActionUp = new System.Windows.Forms.Button();
            this._buttonActionDown = new System.Windows.Forms.Button();
            this._buttonActionRemove = new System.Windows.Forms.Button();
            this._buttonActionEdit = new System.Windows.Forms.Button();
            this._buttonActionAdd = new System.Windows.Forms.Button();
            this._listViewActions = new System.Windows.Forms.ListView();
            this._chActionName = new System.Windows.Forms.ColumnHeader();
            this._chHotKey = new System.Windows.Forms.ColumnHeader();
            this._chActionString = new System.Windows.Forms.ColumnHeader();
            this._pageGeneral = new System.Windows.Forms.TabPage();
            this._checkShowVersionUpMessage = new System.Windows.Forms.CheckBox();
            this._checkRunAutomaticallyWhenYouStartWindows = new System.Windows.Forms.CheckBox();
            this._CheckBox_ExetuteSelectedAction = new System.Windows.Forms.CheckBox();
            this._groupBoxWindow = new System.Windows.Forms.GroupBox();
            this._checkShowNotifyIcon = new System.Windows.Forms.CheckBox();
            this._checkCloseWindowToMinimizeOperation = new System.Windows.Forms.CheckBox();
            this._checkOnlyShowNotifyIconAtStartup = new System.Windows.Forms.CheckBox();
            this._checkToMinimizeWindowToNotifyIcon = new System.Windows.Forms.CheckBox();
            this._checkToDisplayConfirmationDialogBeforeRunning = new System.Windows.Forms.CheckBox();
            this._pageView = new System.Windows.Forms.TabPage();
            this.groupBox1 = new System.Windows.Forms.GroupBox();
            this._checkShowTopMost = new System.Windows.Forms.CheckBox();
            this.label3 = new System.Windows.Forms.Label();
            this._NumericUpDown_ReverseOpacity = new System.Windows.Forms.NumericUpDown();
            this._checkViewTextOnToolbarButtonOnlyAction = new System.Windows.Forms.CheckBox();
            this.label4 = new System.Windows.Forms.Label();
            this._checkViewTextOnToolbarButton = new System.Windows.Forms.CheckBox();
            this._checkShowClipbordControl = new System.Windows.Forms.CheckBox();
            this._checkDoNotShowWindowFrame = new System.Windows.Forms.CheckBox();
            this._pageClipBoard = new System.Windows.Forms.TabPage();
            this._CheckBox_HideClipboardText = new System.Windows.Forms.CheckBox();
            this._checkToEmptyClipboardAfterEexecution = new System.Windows.Forms.CheckBox();
            this._numUpDownWatchingTime = new System.Windows.Forms.NumericUpDown();
            this.label2 = new System.Windows.Forms.Label();
            this.label1 = new System.Windows.Forms.Label();
            this._pageHistory = new System.Windows.Forms.TabPage();
            this._ButtonClearDeletedActions = new System.Windows.Forms.Button();
            this.label6 = new System.Windows.Forms.Label();
            this._numUpDown_RecentryCount = new System.Windows.Forms.NumericUpDown();
            this.label5 = new System.Windows.Forms.Label();
            this._CheckBox_RecentryString = new System.Windows.Forms.CheckBox();
            this._panelClient = new System.Windows.Forms.Panel();
            this._tabControl.SuspendLayout();
            this._pageAction.SuspendLayout();
            this._pageGeneral.SuspendLayout();
            this._groupBoxWindow.SuspendLayout();
            this._pageView.SuspendLayout();
            this.groupBox1.SuspendLayout();
            ((System.ComponentModel.ISupportInitialize)(this._NumericUpDown_ReverseOpacity)).BeginInit();
            this._pageClipBoard.SuspendLayout();
            ((System.ComponentModel.ISupportInitialize)(this._numUpDownWatchingTime)).BeginInit();
            this._pageHistory.SuspendLayout();
            ((System.ComponentModel.ISupportInitialize)(this._numUpDown_RecentryCount)).BeginInit();
            this._panelClient.SuspendLayout();
            this.SuspendLayout();
            // 
            // _buttonOK
            // 
            this._buttonOK.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Bottom | System.Windows.Forms.AnchorStyles.Right)));
            this._buttonOK.DialogResult = System.Windows.Forms.DialogResult.OK;
            this._buttonOK.Location = new System.Drawing.Point(474, 364);
            this._buttonOK.Name = "_buttonOK";
            this._buttonOK.Size = new System.Drawing.Size(75, 23);
            this._buttonOK.TabIndex = 0;
            this._buttonOK.Text = "OK";
            this._buttonOK.UseVisualStyleBackColor = true;
            this._buttonOK.Click += new System.EventHandler(this._btOK_Click);
            // 
            // _buttonCancel
            // 
            this._buttonCancel.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Bottom | System.Windows.Forms.AnchorStyles.Right)));
            this._buttonCancel.DialogResult = System.Windows.Forms.DialogResult.Cancel;
            this._buttonCancel.Location = new System.Drawing.Point(555, 364);
            this._buttonCancel.Name = "_buttonCancel";
            this._buttonCancel.Size = new System.Drawing.Size(75, 23);
            this._buttonCancel.TabIndex = 1;
            this._buttonCancel.Text = "キャンセル";
            this._buttonCancel.UseVisualStyleBackColor = true;
            // 
            // _tabControl
            // 
            this._tabControl.Controls.Add(this._pageAction);
            this._tabControl.Controls.Add(this._pageGeneral);
            this._tabControl.Controls.Add(this._pageView);
            this._tabControl.Controls.Add(this._pageClipBoard);
            this._tabControl.Controls.Add(this._pageHistory);
            this._tabControl.Dock = System.Windows.Forms.DockStyle.Fill;
            this._tabControl.Location = new System.Drawing.Point(0, 0);
            this._tabControl.Name = "_tabControl";
            this._tabControl.SelectedIndex = 0;
            this._tabControl.Size = new System.Drawing.Size(633, 354);
            this._tabControl.TabIndex = 0;
            // 
            // _pageAction
            // 
            this._pageAction.Controls.Add(this._buttonHotKey);
            this._pageAction.Controls.Add(this.label7);
            this._pageAction.Controls.Add(this._ButtonActionEnabled);
            this._pageAction.Controls.Add(this._buttonActionUp);
            this._pageAction.Controls.Add(this._buttonActionDown);
            this._pageAction.Controls.Add(this._buttonActionRemove);
            this._pageAction.Controls.Add(this._buttonActionEdit);
            this._pageAction.Controls.Add(this._buttonActionAdd);
            this._pageAction.Controls.Add(this._listViewActions);
            this._pageAction.Location = new System.Drawing.Point(4, 22);
            this._pageAction.Name = "_pageAction";
            this._pageAction.Padding = new System.Windows.Forms.Padding(3);
            this._pageAction.Size = new System.Drawing.Size(625, 328);
            this._pageAction.TabIndex = 1;
            this._pageAction.Text = "アクション一覧";
            this._pageAction.UseVisualStyleBackColor = true;
            // 
            // _buttonHotKey
            // 
            this._buttonHotKey.Location = new System.Drawing.Point(551, 181);
            this._buttonHotKey.Name = "_buttonHotKey";
            this._buttonHotKey.Size = new System.Drawing.Size(68, 23);
            this._buttonHotKey.TabIndex = 8;
            this._buttonHotKey.Text = "ホットキー(&H)";
            this._buttonHotKey.UseVisualStyleBackColor = true;
            this._buttonHotKey.Click += new System.EventHandler(this._buttonHotKey_Click);
            // 
            // label7
            // 
            this.label7.AutoSize = true;
            this.label7.Location = new System.Drawing.Point(6, 313);
            this.label7.Name = "label7";
            this.label7.Size = new System.Drawing.Size(431, 12);
            this.label7.TabIndex = 7;
            this.label7.Text = "システムアクション(色付き)は編集できません。ホットキーはすべてのアクションに指定できま" +
    "す。";
            // 
            // _ButtonActionEnabled
            // 
            this._ButtonActionEnabled.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Right)));
            this._ButtonActionEnabled.Location = new System.Drawing.Point(551, 64);
            this._ButtonActionEnabled.Name = "_ButtonActionEnabled";
            this._ButtonActionEnabled.Size = new System.Drawing.Size(68, 23);
            this._ButtonActionEnabled.TabIndex = 3;
            this._ButtonActionEnabled.Text = "有効/無効";
            this._ButtonActionEnabled.UseVisualStyleBackColor = true;
            this._ButtonActionEnabled.Click += new System.EventHandler(this._ButtonActionEnabled_Click);
            // 
            // _buttonActionUp
            // 
            this._buttonActionUp.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Right)));
            this._buttonActionUp.Location = new System.Drawing.Point(551, 122);
            this._buttonActionUp.Name = "_buttonActionUp";
            this._buttonActionUp.Size = new System.Drawing.Size(68, 23);
            this._buttonActionUp.TabIndex = 5;
            this._buttonActionUp.Text = "↑(&U)";
            this._buttonActionUp.UseVisualStyleBackColor = true;
            this._buttonActionUp.Click += new System.EventHandler(this._btActionUp_Click);
            // 
            // _buttonActionDown
            // 
            this._buttonActionDown.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Right)));
            this._buttonActionDown.Location = new System.Drawing.Point(551, 151);
            this._buttonActionDown.Name = "_buttonActionDown";
            this._buttonActionDown.Size = new System.Drawing.Size(68, 23);
            this._buttonActionDown.TabIndex = 6;
            this._buttonActionDown.Text = "↓(&D)";
            this._buttonActionDown.UseVisualStyleBackColor = true;
            this._buttonActionDown.Click += new System.EventHandler(this._btActionDown_Click);
            // 
            // _buttonActionRemove
            // 
            this._buttonActionRemove.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Right)));
            this._buttonActionRemove.Location = new System.Drawing.Point(551, 93);
            this._buttonActionRemove.Name = "_buttonActionRemove";
            this._buttonActionRemove.Size = new System.Drawing.Size(68, 23);
            this._buttonActionRemove.TabIndex = 4;
            this._buttonActionRemove.Text = "削除(&R)";
            this._buttonActionRemove.UseVisualStyleBackColor = true;
            this._buttonActionRemove.Click += new System.EventHandler(this._btActionRemove_Click);
            // 
            // _buttonActionEdit
            // 
            this._buttonActionEdit.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Right)));
            this._buttonActionEdit.Location = new System.Drawing.Point(551, 35);
            this._buttonActionEdit.Name = "_buttonActionEdit";
            this._buttonActionEdit.Size = new System.Drawing.Size(68, 23);
            this._buttonActionEdit.TabIndex = 2;
            this._buttonActionEdit.Text = "編集(&E)...";
            this._buttonActionEdit.UseVisualStyleBackColor = true;
            this._buttonActionEdit.Click += new System.EventHandler(this._btActionEdit_Click);
            // 
            // _buttonActionAdd
            // 
            this._buttonActionAdd.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Right)));
            this._buttonActionAdd.Location = new System.Drawing.Point(551, 6);
            this._buttonActionAdd.Name = "_buttonActionAdd";
            this._buttonActionAdd.Size = new System.Drawing.Size(68, 23);
            this._buttonActionAdd.TabIndex = 1;
            this._buttonActionAdd.Text = "追加(&A)...";
            this._buttonActionAdd.UseVisualStyleBackColor = true;
            this._buttonActionAdd.Click += new System.EventHandler(this._btActionAdd_Click);
            // 
            // _listViewActions
            // 
            this._listViewActions.Anchor = ((System.Windows.Forms.AnchorStyles)((((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Bottom)
                        | System.Windows.Forms.AnchorStyles.Left)
                        | System.Windows.Forms.AnchorStyles.Right)));
            this._listViewActions.CheckBoxes = true;
            this._listViewActions.Columns.AddRange(new System.Windows.Forms.ColumnHeader[] {
            this._chActionName,
            this._chHotKey,
            this._chActionString});
            this._listViewActions.FullRowSelect = true;
            this._listViewActions.GridLines = true;
            this._listViewActions.HeaderStyle = System.Windows.Forms.ColumnHeaderStyle.Nonclickable;
            this._listViewActions.HideSelection = false;
            this._listViewActions.Location = new System.Drawing.Point(6, 6);
            this._listViewActions.MultiSelect = false;
            this._listViewActions.Name = "_listViewActions";
            this._listViewActions.Size = new System.Drawing.Size(539, 304);
            this._listViewActions.TabIndex = 0;
            this._listViewActions.UseCompatibleStateImageBehavior = false;
            this._listViewActions.View = System.Windows.Forms.View.Details;
            this._listViewActions.ItemCheck += new System.Windows.Forms.ItemCheckEventHandler(this._listViewActions_ItemCheck);
            this._listViewActions.ItemSelectionChanged += new System.Windows.Forms.ListViewItemSelectionChangedEventHandler(this._listViewActions_ItemSelectionChanged);
            this._listViewActions.SelectedIndexChanged += new System.EventHandler(this._listViewActions_SelectedIndexChanged);
            this._listViewActions.DoubleClick += new System.EventHandler(this._listViewActions_DoubleClick);
            // 
            // _chActionName
            // 
            this._chActionName.Text = "アクション名";
            this._chActionName.Width = 133;
            // 
            // _chHotKey
            // 
            this._chHotKey.Text = "ホットキー";
            this._chHotKey.Width = 110;
            // 
            // _chActionString
            // 
            this._chActionString.Text = "アクション文字列";
            this._chActionString.Width = 275;
            // 
            // _pageGeneral
            // 
            this._pageGeneral.Controls.Add(this._checkShowVersionUpMessage);
            this._pageGeneral.Controls.Add(this._checkRunAutomaticallyWhenYouStartWindows);
            this._pageGeneral.Controls.Add(this._CheckBox_ExetuteSelectedAction);
            this._pageGeneral.Controls.Add(this._groupBoxWindow);
            this._pageGeneral.Controls.Add(this._checkToDisplayConfirmationDialogBeforeRunning);
            this._pageGeneral.Location = new System.Drawing.Point(4, 22);
            this._pageGeneral.Name = "_pageGeneral";
            this._pageGeneral.Padding = new System.Windows.Forms.Padding(3);
            this._pageGeneral.Size = new System.Drawing.Size(625, 328);
            this._pageGeneral.TabIndex = 0;
            this._pageGeneral.Text = "全般";
            this._pageGeneral.UseVisualStyleBackColor = true;
            // 
            // _checkShowVersionUpMessage
            // 
            this._checkShowVersionUpMessage.AutoSize = true;
            this._checkShowVersionUpMessage.Location = new System.Drawing.Point(12, 284);
            this._checkShowVersionUpMessage.Name = "_checkShowVersionUpMessage";
            this._checkShowVersionUpMessage.Size = new System.Drawing.Size(259, 16);
            this._checkShowVersionUpMessage.TabIndex = 3;
            this._checkShowVersionUpMessage.Text = "バージョンアップを通知するダイアログを表示する(&N)";
            this._checkShowVersionUpMessage.UseVisualStyleBackColor = true;
            // 
            // _checkRunAutomaticallyWhenYouStartWindows
            // 
            this._checkRunAutomaticallyWhenYouStartWindows.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Bottom | System.Windows.Forms.AnchorStyles.Left)));
            this._checkRunAutomaticallyWhenYouStartWindows.AutoSize = true;
            this._checkRunAutomaticallyWhenYouStartWindows.Location = new System.Drawing.Point(12, 306);
            this._checkRunAutomaticallyWhenYouStartWindows.Name = "_checkRunAutomaticallyWhenYouStartWindows";
            this._checkRunAutomaticallyWhenYouStartWindows.Size = new System.Drawing.Size(206, 16);
            this._checkRunAutomaticallyWhenYouStartWindows.TabIndex = 4;
            this._checkRunAutomaticallyWhenYouStartWindows.Text = "Windowsの起動時に自動実行する(&A)";
            this._checkRunAutomaticallyWhenYouStartWindows.UseVisualStyleBackColor = true;
            // 
            // _CheckBox_ExetuteSelectedAction
            // 
            this._CheckBox_ExetuteSelectedAction.AutoSize = true;
            this._CheckBox_ExetuteSelectedAction.Location = new System.Drawing.Point(12, 6);
            this._CheckBox_ExetuteSelectedAction.Name = "_CheckBox_ExetuteSelectedAction";
            this._CheckBox_ExetuteSelectedAction.Size = new System.Drawing.Size(309, 16);
            this._CheckBox_ExetuteSelectedAction.TabIndex = 0;
            this._CheckBox_ExetuteSelectedAction.Text = "アクションの選択を変更した際に、そのアクションを実行する(&R)";
            this._CheckBox_ExetuteSelectedAction.UseVisualStyleBackColor = true;
            // 
            // _groupBoxWindow
            // 
            this._groupBoxWindow.Controls.Add(this._checkShowNotifyIcon);
            this._groupBoxWindow.Controls.Add(this._checkCloseWindowToMinimizeOperation);
            this._groupBoxWindow.Controls.Add(this._checkOnlyShowNotifyIconAtStartup);
            this._groupBoxWindow.Controls.Add(this._checkToMinimizeWindowToNotifyIcon);
            this._groupBoxWindow.Location = new System.Drawing.Point(6, 56);
            this._groupBoxWindow.Name = "_groupBoxWindow";
            this._groupBoxWindow.Size = new System.Drawing.Size(315, 115);
            this._groupBoxWindow.TabIndex = 2;
            this._groupBoxWindow.TabStop = false;
            this._groupBoxWindow.Text = "システムトレイ";
            // 
            // _checkShowNotifyIcon
            // 
            this._checkShowNotifyIcon.AutoSize = true;
            this._checkShowNotifyIcon.Location = new System.Drawing.Point(6, 18);
            this._checkShowNotifyIcon.Name = "_checkShowNotifyIcon";
            this._checkShowNotifyIcon.Size = new System.Drawing.Size(199, 16);
            this._checkShowNotifyIcon.TabIndex = 0;
            this._checkShowNotifyIcon.Text = "システムトレイにアイコンを表示する(&T)";
            this._checkShowNotifyIcon.UseVisualStyleBackColor = true;
            this._checkShowNotifyIcon.CheckedChanged += new System.EventHandler(this._checkShowNotifyIcon_CheckedChanged);
            // 
            // _checkCloseWindowToMinimizeOperation
            // 
            this._checkCloseWindowToMinimizeOperation.AutoSize = true;
            this._checkCloseWindowToMinimizeOperation.Location = new System.Drawing.Point(6, 84);
            this._checkCloseWindowToMinimizeOperation.Name = "_checkCloseWindowToMinimizeOperation";
            this._checkCloseWindowToMinimizeOperation.Size = new System.Drawing.Size(212, 16);
            this._checkCloseWindowToMinimizeOperation.TabIndex = 3;
            this._checkCloseWindowToMinimizeOperation.Text = "ウィンドウを閉じる操作で最小化する(&W)";
            this._checkCloseWindowToMinimizeOperation.UseVisualStyleBackColor = true;
            // 
            // _checkOnlyShowNotifyIconAtStartup
            // 
            this._checkOnlyShowNotifyIconAtStartup.AutoSize = true;
            this._checkOnlyShowNotifyIconAtStartup.Location = new System.Drawing.Point(22, 40);
            this._checkOnlyShowNotifyIconAtStartup.Name = "_checkOnlyShowNotifyIconAtStartup";
            this._checkOnlyShowNotifyIconAtStartup.Size = new System.Drawing.Size(210, 16);
            this._checkOnlyShowNotifyIconAtStartup.TabIndex = 1;
            this._checkOnlyShowNotifyIconAtStartup.Text = "起動時にトレイアイコンのみ表示する(&A)";
            this._checkOnlyShowNotifyIconAtStartup.UseVisualStyleBackColor = true;
            // 
            // _checkToMinimizeWindowToNotifyIcon
            // 
            this._checkToMinimizeWindowToNotifyIcon.AutoSize = true;
            this._checkToMinimizeWindowToNotifyIcon.Location = new System.Drawing.Point(22, 62);
            this._checkToMinimizeWindowToNotifyIcon.Name = "_checkToMinimizeWindowToNotifyIcon";
            this._checkToMinimizeWindowToNotifyIcon.Size = new System.Drawing.Size(218, 16);
            this._checkToMinimizeWindowToNotifyIcon.TabIndex = 2;
            this._checkToMinimizeWindowToNotifyIcon.Text = "ウィンドウをトレイアイコンに最小化する(&M)";
            this._checkToMinimizeWindowToNotifyIcon.UseVisualStyleBackColor = true;
            // 
            // _checkToDisplayConfirmationDialogBeforeRunning
            // 
            this._checkToDisplayConfirmationDialogBeforeRunning.AutoSize = true;
            this._checkToDisplayConfirmationDialogBeforeRunning.Location = new System.Drawing.Point(12, 28);
            this._checkToDisplayConfirmationDialogBeforeRunning.Name = "_checkToDisplayConfirmationDialogBeforeRunning";
            this._checkToDisplayConfirmationDialogBeforeRunning.Size = new System.Drawing.Size(245, 16);
            this._checkToDisplayConfirmationDialogBeforeRunning.TabIndex = 1;
            this._checkToDisplayConfirmationDialogBeforeRunning.Text = "実行前にアクションの編集と実行を表示する(&C)";
            this._checkToDisplayConfirmationDialogBeforeRunning.UseVisualStyleBackColor = true;
            // 
            // _pageView
            // 
            this._pageView.Controls.Add(this.groupBox1);
            this._pageView.Controls.Add(this._checkShowClipbordControl);
            this._pageView.Controls.Add(this._checkDoNotShowWindowFrame);
            this._pageView.Location = new System.Drawing.Point(4, 22);
            this._pageView.Name = "_pageView";
            this._pageView.Padding = new System.Windows.Forms.Padding(3);
            this._pageView.Size = new System.Drawing.Size(625, 328);
            this._pageView.TabIndex = 4;
            this._pageView.Text = "表示";
            this._pageView.UseVisualStyleBackColor = true;
            // 
            // groupBox1
            // 
            this.groupBox1.Controls.Add(this._checkShowTopMost);
            this.groupBox1.Controls.Add(this.label3);
            this.groupBox1.Controls.Add(this._NumericUpDown_ReverseOpacity);
            this.groupBox1.Controls.Add(this._checkViewTextOnToolbarButtonOnlyAction);
            this.groupBox1.Controls.Add(this.label4);
            this.groupBox1.Controls.Add(this._checkViewTextOnToolbarButton);
            this.groupBox1.Location = new System.Drawing.Point(15, 50);
            this.groupBox1.Name = "groupBox1";
            this.groupBox1.Size = new System.Drawing.Size(276, 119);
            this.groupBox1.TabIndex = 2;
            this.groupBox1.TabStop = false;
            this.groupBox1.Text = "ウィンドウ";
            // 
            // _checkShowTopMost
            // 
            this._checkShowTopMost.AutoSize = true;
            this._checkShowTopMost.Location = new System.Drawing.Point(6, 18);
            this._checkShowTopMost.Name = "_checkShowTopMost";
            this._checkShowTopMost.Size = new System.Drawing.Size(188, 16);
            this._checkShowTopMost.TabIndex = 0;
            this._checkShowTopMost.Text = "ウィンドウを常に前面に表示する(&Z)";
            this._checkShowTopMost.UseVisualStyleBackColor = true;
            // 
            // label3
            // 
            this.label3.AutoSize = true;
            this.label3.Location = new System.Drawing.Point(6, 42);
            this.label3.Name = "label3";
            this.label3.Size = new System.Drawing.Size(110, 12);
            this.label3.TabIndex = 1;
            this.label3.Text = "ウィンドウの透明度(&O)";
            // 
            // _NumericUpDown_ReverseOpacity
            // 
            this._NumericUpDown_ReverseOpacity.AutoSize = true;
            this._NumericUpDown_ReverseOpacity.Location = new System.Drawing.Point(127, 40);
            this._NumericUpDown_ReverseOpacity.Maximum = new decimal(new int[] {
            50,
            0,
            0,
            0});
            this._NumericUpDown_ReverseOpacity.Name = "_NumericUpDown_ReverseOpacity";
            this._NumericUpDown_ReverseOpacity.Size = new System.Drawing.Size(54, 19);
            this._NumericUpDown_ReverseOpacity.TabIndex = 2;
            this._NumericUpDown_ReverseOpacity.TextAlign = System.Windows.Forms.HorizontalAlignment.Right;
            this._NumericUpDown_ReverseOpacity.Value = new decimal(new int[] {
            50,
            0,
            0,
            0});
            // 
            // _checkViewTextOnToolbarButtonOnlyAction
            // 
            this._checkViewTextOnToolbarButtonOnlyAction.AutoSize = true;
            this._checkViewTextOnToolbarButtonOnlyAction.Location = new System.Drawing.Point(21, 87);
            this._checkViewTextOnToolbarButtonOnlyAction.Name = "_checkViewTextOnToolbarButtonOnlyAction";
            this._checkViewTextOnToolbarButtonOnlyAction.Size = new System.Drawing.Size(182, 16);
            this._checkViewTextOnToolbarButtonOnlyAction.TabIndex = 5;
            this._checkViewTextOnToolbarButtonOnlyAction.Text = "［アクション実行］のみ表示する(&U)";
            this._checkViewTextOnToolbarButtonOnlyAction.UseVisualStyleBackColor = true;
            // 
            // label4
            // 
            this.label4.AutoSize = true;
            this.label4.Location = new System.Drawing.Point(187, 42);
            this.label4.Name = "label4";
            this.label4.Size = new System.Drawing.Size(11, 12);
            this.label4.TabIndex = 3;
            this.label4.Text = "%";
            // 
            // _checkViewTextOnToolbarButton
            // 
            this._checkViewTextOnToolbarButton.AutoSize = true;
            this._checkViewTextOnToolbarButton.Location = new System.Drawing.Point(6, 65);
            this._checkViewTextOnToolbarButton.Name = "_checkViewTextOnToolbarButton";
            this._checkViewTextOnToolbarButton.Size = new System.Drawing.Size(213, 16);
            this._checkViewTextOnToolbarButton.TabIndex = 4;
            this._checkViewTextOnToolbarButton.Text = "ツールバーボタンにテキストを表示する(&V)";
            this._checkViewTextOnToolbarButton.UseVisualStyleBackColor = true;
            this._checkViewTextOnToolbarButton.CheckedChanged += new System.EventHandler(this._checkViewTextOnToolbarButton_CheckedChanged);
            // 
            // _checkShowClipbordControl
            // 
            this._checkShowClipbordControl.AutoSize = true;
            this._checkShowClipbordControl.Enabled = false;
            this._checkShowClipbordControl.Location = new System.Drawing.Point(23, 28);
            this._checkShowClipbordControl.Name = "_checkShowClipbordControl";
            this._checkShowClipbordControl.Size = new System.Drawing.Size(200, 16);
            this._checkShowClipbordControl.TabIndex = 1;
            this._checkShowClipbordControl.Text = "クリップボード文字列枠を表示する(&C)";
            this._checkShowClipbordControl.UseVisualStyleBackColor = true;
            // 
            // _checkDoNotShowWindowFrame
            // 
            this._checkDoNotShowWindowFrame.AutoSize = true;
            this._checkDoNotShowWindowFrame.Location = new System.Drawing.Point(15, 6);
            this._checkDoNotShowWindowFrame.Name = "_checkDoNotShowWindowFrame";
            this._checkDoNotShowWindowFrame.Size = new System.Drawing.Size(156, 16);
            this._checkDoNotShowWindowFrame.TabIndex = 0;
            this._checkDoNotShowWindowFrame.Text = "ウィンドウ枠を表示しない(&F)";
            this._checkDoNotShowWindowFrame.UseVisualStyleBackColor = true;
            this._checkDoNotShowWindowFrame.CheckedChanged += new System.EventHandler(this._checkShowWindowFrame_CheckedChanged);
            // 
            // _pageClipBoard
            // 
            this._pageClipBoard.Controls.Add(this._CheckBox_HideClipboardText);
            this._pageClipBoard.Controls.Add(this._checkToEmptyClipboardAfterEexecution);
            this._pageClipBoard.Controls.Add(this._numUpDownWatchingTime);
            this._pageClipBoard.Controls.Add(this.label2);
            this._pageClipBoard.Controls.Add(this.label1);
            this._pageClipBoard.Location = new System.Drawing.Point(4, 22);
            this._pageClipBoard.Name = "_pageClipBoard";
            this._pageClipBoard.Padding = new System.Windows.Forms.Padding(3);
            this._pageClipBoard.Size = new System.Drawing.Size(625, 328);
            this._pageClipBoard.TabIndex = 2;
            this._pageClipBoard.Text = "クリップボード";
            this._pageClipBoard.UseVisualStyleBackColor = true;
            // 
            // _CheckBox_HideClipboardText
            // 
            this._CheckBox_HideClipboardText.AutoSize = true;
            this._CheckBox_HideClipboardText.Location = new System.Drawing.Point(8, 69);
            this._CheckBox_HideClipboardText.Name = "_CheckBox_HideClipboardText";
            this._CheckBox_HideClipboardText.Size = new System.Drawing.Size(267, 16);
            this._CheckBox_HideClipboardText.TabIndex = 4;
            this._CheckBox_HideClipboardText.Text = "クリップボードの文字列をメイン画面に表示しない(&N)";
            this._CheckBox_HideClipboardText.UseVisualStyleBackColor = true;
            // 
            // _checkToEmptyClipboardAfterEexecution
            // 
            this._checkToEmptyClipboardAfterEexecution.AutoSize = true;
            this._checkToEmptyClipboardAfterEexecution.Location = new System.Drawing.Point(8, 47);
            this._checkToEmptyClipboardAfterEexecution.Name = "_checkToEmptyClipboardAfterEexecution";
            this._checkToEmptyClipboardAfterEexecution.Size = new System.Drawing.Size(235, 16);
            this._checkToEmptyClipboardAfterEexecution.TabIndex = 3;
            this._checkToEmptyClipboardAfterEexecution.Text = "アクション実行後にクリップボードを空にする(&E)";
            this._checkToEmptyClipboardAfterEexecution.UseVisualStyleBackColor = true;
            // 
            // _numUpDownWatchingTime
            // 
            this._numUpDownWatchingTime.Increment = new decimal(new int[] {
            10,
            0,
            0,
            0});
            this._numUpDownWatchingTime.Location = new System.Drawing.Point(150, 11);
            this._numUpDownWatchingTime.Maximum = new decimal(new int[] {
            5000,
            0,
            0,
            0});
            this._numUpDownWatchingTime.Minimum = new decimal(new int[] {
            100,
            0,
            0,
            0});
            this._numUpDownWatchingTime.Name = "_numUpDownWatchingTime";
            this._numUpDownWatchingTime.Size = new System.Drawing.Size(56, 19);
            this._numUpDownWatchingTime.TabIndex = 1;
            this._numUpDownWatchingTime.TextAlign = System.Windows.Forms.HorizontalAlignment.Right;
            this._numUpDownWatchingTime.Value = new decimal(new int[] {
            500,
            0,
            0,
            0});
            // 
            // label2
            // 
            this.label2.AutoSize = true;
            this.label2.Location = new System.Drawing.Point(212, 13);
            this.label2.Name = "label2";
            this.label2.Size = new System.Drawing.Size(31, 12);
            this.label2.TabIndex = 2;
            this.label2.Text = "ミリ秒";
            // 
            // label1
            // 
            this.label1.AutoSize = true;
            this.label1.Location = new System.Drawing.Point(6, 13);
            this.label1.Name = "label1";
            this.label1.Size = new System.Drawing.Size(138, 12);
            this.label1.TabIndex = 0;
            this.label1.Text = "クリップボードの監視間隔(&S)";
            // 
            // _pageHistory
            // 
            this._pageHistory.Controls.Add(this._ButtonClearDeletedActions);
            this._pageHistory.Controls.Add(this.label6);
            this._pageHistory.Controls.Add(this._numUpDown_RecentryCount);
            this._pageHistory.Controls.Add(this.label5);
            this._pageHistory.Controls.Add(this._CheckBox_RecentryString);
            this._pageHistory.Location = new System.Drawing.Point(4, 22);
            this._pageHistory.Name = "_pageHistory";
            this._pageHistory.Padding = new System.Windows.Forms.Padding(3);
            this._pageHistory.Size = new System.Drawing.Size(625, 328);
            this._pageHistory.TabIndex = 3;
            this._pageHistory.Text = "履歴";
            this._pageHistory.UseVisualStyleBackColor = true;
            // 
            // _ButtonClearDeletedActions
            // 
            this._ButtonClearDeletedActions.Location = new System.Drawing.Point(181, 82);
            this._ButtonClearDeletedActions.Name = "_ButtonClearDeletedActions";
            this._ButtonClearDeletedActions.Size = new System.Drawing.Size(75, 23);
            this._ButtonClearDeletedActions.TabIndex = 4;
            this._ButtonClearDeletedActions.Text = "クリア(&C)";
            this._ButtonClearDeletedActions.UseVisualStyleBackColor = true;
            this._ButtonClearDeletedActions.Click += new System.EventHandler(this._ButtonClearDeletedActions_Click);
            // 
            // label6
            // 
            this.label6.AutoSize = true;
            this.label6.Location = new System.Drawing.Point(10, 87);
            this.label6.Name = "label6";
            this.label6.Size = new System.Drawing.Size(165, 12);
            this.label6.TabIndex = 3;
            this.label6.Text = "削除したアクション履歴をクリアする";
            // 
            // _numUpDown_RecentryCount
            // 
            this._numUpDown_RecentryCount.Location = new System.Drawing.Point(83, 36);
            this._numUpDown_RecentryCount.Name = "_numUpDown_RecentryCount";
            this._numUpDown_RecentryCount.Size = new System.Drawing.Size(48, 19);
            this._numUpDown_RecentryCount.TabIndex = 2;
            this._numUpDown_RecentryCount.TextAlign = System.Windows.Forms.HorizontalAlignment.Right;
            // 
            // label5
            // 
            this.label5.AutoSize = true;
            this.label5.Location = new System.Drawing.Point(10, 38);
            this.label5.Name = "label5";
            this.label5.Size = new System.Drawing.Size(67, 12);
            this.label5.TabIndex = 1;
            this.label5.Text = "履歴個数(&L)";
            // 
            // _CheckBox_RecentryString
            // 
            this._CheckBox_RecentryString.AutoSize = true;
            this._CheckBox_RecentryString.Location = new System.Drawing.Point(12, 12);
            this._CheckBox_RecentryString.Name = "_CheckBox_RecentryString";
            this._CheckBox_RecentryString.Size = new System.Drawing.Size(190, 16);
            this._CheckBox_RecentryString.TabIndex = 0;
            this._CheckBox_RecentryString.Text = "アクションパラメータの履歴を取る(&R)";
            this._CheckBox_RecentryString.UseVisualStyleBackColor = true;
            // 
            // _panelClient
            // 
            this._panelClient.Anchor = ((System.Windows.Forms.AnchorStyles)((((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Bottom)
                        | System.Windows.Forms.AnchorStyles.Left)
                        | System.Windows.Forms.AnchorStyles.Right)));
            this._panelClient.Controls.Add(this._tabControl);
            this._panelClient.Location = new System.Drawing.Point(5, 4);
            this._panelClient.Name = "_panelClient";
            this._panelClient.Size = new System.Drawing.Size(633, 354);
            this._panelClient.TabIndex = 9;
            // 
            // OptionDialog
            // 
            this.AcceptButton = this._buttonOK;
            this.AutoScaleDimensions = new System.Drawing.SizeF(6F, 12F);
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
            this.CancelButton = this._buttonCancel;
            this.ClientSize = new System.Drawing.Size(642, 396);
            this.Controls.Add(this._panelClient);
            this.Controls.Add(this._buttonCancel);
            this.Controls.Add(this._buttonOK);
            this.Icon = ((System.Drawing.Icon)(resources.GetObject("$this.Icon")));
            this.MaximizeBox = false;
            this.MinimizeBox = false;
            this.Name = "OptionDialog";
            this.StartPosition = System.Windows.Forms.FormStartPosition.CenterScreen;
            this.Text = "設定";
            this.Load += new System.EventHandler(this.OptionDialog_Load);
            this._tabControl.ResumeLayout(false);
            this._pageAction.ResumeLayout(false);
            this._pageAction.PerformLayout();
            this._pageGeneral.ResumeLayout(false);
            this._pageGeneral.PerformLayout();
            this._groupBoxWindow.ResumeLayout(false);
            this._groupBoxWindow.PerformLayout();
            this._pageView.ResumeLayout(false);
            this._pageView.PerformLayout();
            this.groupBox1.ResumeLayout(false);
            this.groupBox1.PerformLayout();
            ((System.ComponentModel.ISupportInitialize)(this._NumericUpDown_ReverseOpacity)).EndInit();
            this._pageClipBoard.ResumeLayout(false);
            this._pageClipBoard.PerformLayout();
            ((System.ComponentModel.ISupportInitialize)(this._numUpDownWatchingTime)).EndInit();
            this._pageHistory.ResumeLayout(false);
            this._pageHistory.PerformLayout();
            ((System.ComponentModel.ISupportInitialize)(this._numUpDown_RecentryCount)).EndInit();
            this._panelClient.ResumeLayout(false);
            this.ResumeLayout(false);

        }

        #endregion

        private System.ComponentModel.IContainer components;

        private System.Windows.Forms.Button _buttonOK;
        private System.Windows.Forms.Button _buttonCancel;
        private System.Windows.Forms.TabControl _tabControl;
        private System.Windows.Forms.TabPage _pageGeneral;
        private System.Windows.Forms.TabPage _pageAction;
        private System.Windows.Forms.Panel _panelClient;
        private System.Windows.Forms.ListView _listViewActions;
        private System.Windows.Forms.ColumnHeader _chActionName;
        private System.Windows.Forms.ColumnHeader _chActionString;
        private System.Windows.Forms.Button _buttonActionRemove;
        private System.Windows.Forms.Button _buttonActionEdit;
        private System.Windows.Forms.Button _buttonActionAdd;
        private System.Windows.Forms.Button _buttonActionUp;
        private System.Windows.Forms.Button _buttonActionDown;
        private System.Windows.Forms.TabPage _pageClipBoard;
        private System.Windows.Forms.CheckBox _checkToEmptyClipboardAfterEexecution;
        private System.Windows.Forms.Label label2;
        private System.Windows.Forms.Label label1;
        private System.Windows.Forms.CheckBox _checkCloseWindowToMinimizeOperation;
        private System.Windows.Forms.CheckBox _checkToMinimizeWindowToNotifyIcon;
        private System.Windows.Forms.CheckBox _checkOnlyShowNotifyIconAtStartup;
        private System.Windows.Forms.CheckBox _checkShowNotifyIcon;
        private System.Windows.Forms.CheckBox _checkToDisplayConfirmationDialogBeforeRunning;
        private System.Windows.Forms.NumericUpDown _numUpDownWatchingTime;
        private System.Windows.Forms.GroupBox _groupBoxWindow;
        private System.Windows.Forms.CheckBox _CheckBox_ExetuteSelectedAction;
        private System.Windows.Forms.CheckBox _CheckBox_HideClipboardText;
        private System.Windows.Forms.Button _ButtonActionEnabled;
        private System.Windows.Forms.ColumnHeader _chHotKey;
        private System.Windows.Forms.CheckBox _checkRunAutomaticallyWhenYouStartWindows;
        private System.Windows.Forms.TabPage _pageHistory;
        private System.Windows.Forms.Button _ButtonClearDeletedActions;
        private System.Windows.Forms.Label label6;
        private System.Windows.Forms.NumericUpDown _numUpDown_RecentryCount;
        private System.Windows.Forms.Label label5;
        private System.Windows.Forms.CheckBox _CheckBox_RecentryString;
        private System.Windows.Forms.CheckBox _checkShowVersionUpMessage;
        private System.Windows.Forms.TabPage _pageView;
        private System.Windows.Forms.CheckBox _checkShowClipbordControl;
        private System.Windows.Forms.CheckBox _checkDoNotShowWindowFrame;
        private System.Windows.Forms.CheckBox _checkViewTextOnToolbarButtonOnlyAction;
        private System.Windows.Forms.CheckBox _checkViewTextOnToolbarButton;
        private System.Windows.Forms.Label label4;
        private System.Windows.Forms.CheckBox _checkShowTopMost;
        private System.Windows.Forms.NumericUpDown _NumericUpDown_ReverseOpacity;
        private System.Windows.Forms.Label label3;
        private System.Windows.Forms.GroupBox groupBox1;
        private System.Windows.Forms.Label label7;
        private System.Windows.Forms.Button _buttonHotKey;

        #endregion
    }
}
