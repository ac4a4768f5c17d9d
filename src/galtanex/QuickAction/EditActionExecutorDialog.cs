/*
 * Lets the user pick one of the enabled actions and a text, then runs that action on the text. The
 * constructor fills the action list from the shared Option, fills the text list from the Activity
 * history, and prefills the text from the clipboard. The Run click stores the chosen name as the
 * active action and hands the action and text to a new ActionExecutor.
 */
using System;
using System.Windows.Forms;

namespace galtanex.QuickAction
{
    /// <summary>
    /// アクションの編集と実行のダイアログです。テキストを編集し、選んだアクションで実行します。
    /// </summary>
    public class EditActionExecutorDialog : Form
    {
        /// <summary>
        /// Kept for the Run handler, which writes the chosen action name into this Option and
        /// passes both objects to the executor.
        /// </summary>
        private readonly Activity _Activity;
        private readonly Option _Option;

        public EditActionExecutorDialog(Activity activity, Option option)
        {
            InitializeComponent();
            this.Icon = Properties.Resources.QuickAction;

            this._Activity = activity;
            this._Option = option;

            //使用可能なアクションを並べ、アクティブなアクションを選ぶ
            foreach (Action action in this._Option.Actions)
            {
                // Only names go into the list, so a name is how the selection is matched back to
                // an action.
                if (action.Enable)
                {
                    this._ComboBoxAction.Items.Add(action.Name);
                }
            }
            if (this._Option.Actions.ActiveAction != null)
            {
                this._ComboBoxAction.SelectedItem = this._Option.Actions.ActiveAction.Name;
            }

            //履歴を候補にする
            foreach (string text in this._Activity.RecentlyTexts)
            {
                this._ComboBoxText.Items.Add(text);
                // Also added to AutoCompleteCustomSource, because the text box completes only from
                // that custom source.
                this._ComboBoxText.AutoCompleteCustomSource.Add(text);
            }

            try
            {
                // Surrounding whitespace and line breaks are trimmed from the clipboard text.
                this._ComboBoxText.Text = System.Windows.Forms.Clipboard.GetText().Trim();
            }
            catch (Exception)
            {
                //クリップボードが読めないときは空のまま
            }
        }

        private void _ButtonRun_Click(object sender, EventArgs e)
        {
            // With nothing selected no action runs, but the button's DialogResult of OK still
            // closes the dialog.
            if (this._ComboBoxAction.SelectedItem == null)
            {
                return;
            }

            this._Option.Actions.ActiveName = (string)this._ComboBoxAction.SelectedItem;

            ActionExecutor executor = new ActionExecutor(this._Activity, this._Option);
            // The text goes to Run as typed; only the clipboard prefill is trimmed.
            executor.Run(this._Option.Actions.ActiveAction, this._ComboBoxText.Text);
        }

        #region Windows フォーム デザイナで生成されたコード

        private System.ComponentModel.IContainer components = null;

        protected override void Dispose(bool disposing)
        {
            if (disposing && (components != null))
            {
                components.Dispose();
            }
            base.Dispose(disposing);
        }

        /// <summary>
        /// デザイナ サポートに必要なメソッドです。このメソッドの内容を
        /// コード エディタで変更しないでください。
        /// </summary>
        private void InitializeComponent()
        {
            this._LabelAction = new System.Windows.Forms.Label();
            this._ComboBoxAction = new System.Windows.Forms.ComboBox();
            this._LabelText = new System.Windows.Forms.Label();
            this._ComboBoxText = new System.Windows.Forms.ComboBox();
            this._ButtonRun = new System.Windows.Forms.Button();
            this._ButtonCancel = new System.Windows.Forms.Button();
            this.SuspendLayout();
            // 
            // _LabelAction
            // 
            this._LabelAction.AutoSize = true;
            this._LabelAction.Location = new System.Drawing.Point(12, 15);
            this._LabelAction.Name = "_LabelAction";
            this._LabelAction.Size = new System.Drawing.Size(70, 12);
            this._LabelAction.TabIndex = 0;
            this._LabelAction.Text = "アクション(&A)";
            // 
            // _ComboBoxAction
            // 
            this._ComboBoxAction.DropDownStyle = System.Windows.Forms.ComboBoxStyle.DropDownList;
            this._ComboBoxAction.Location = new System.Drawing.Point(90, 12);
            this._ComboBoxAction.Name = "_ComboBoxAction";
            this._ComboBoxAction.Size = new System.Drawing.Size(370, 20);
            this._ComboBoxAction.TabIndex = 1;
            // 
            // _LabelText
            // 
            this._LabelText.AutoSize = true;
            this._LabelText.Location = new System.Drawing.Point(12, 43);
            this._LabelText.Name = "_LabelText";
            this._LabelText.Size = new System.Drawing.Size(64, 12);
            this._LabelText.TabIndex = 2;
            this._LabelText.Text = "テキスト(&T)";
            // 
            // _ComboBoxText
            // 
            this._ComboBoxText.AutoCompleteMode = System.Windows.Forms.AutoCompleteMode.SuggestAppend;
            this._ComboBoxText.AutoCompleteSource = System.Windows.Forms.AutoCompleteSource.CustomSource;
            this._ComboBoxText.Location = new System.Drawing.Point(90, 40);
            this._ComboBoxText.Name = "_ComboBoxText";
            this._ComboBoxText.Size = new System.Drawing.Size(370, 20);
            this._ComboBoxText.TabIndex = 3;
            // 
            // _ButtonRun
            // 
            this._ButtonRun.DialogResult = System.Windows.Forms.DialogResult.OK;
            this._ButtonRun.Location = new System.Drawing.Point(304, 74);
            this._ButtonRun.Name = "_ButtonRun";
            this._ButtonRun.Size = new System.Drawing.Size(75, 23);
            this._ButtonRun.TabIndex = 4;
            this._ButtonRun.Text = "実行";
            this._ButtonRun.UseVisualStyleBackColor = true;
            this._ButtonRun.Click += new System.EventHandler(this._ButtonRun_Click);
            // 
            // _ButtonCancel
            // 
            this._ButtonCancel.DialogResult = System.Windows.Forms.DialogResult.Cancel;
            this._ButtonCancel.Location = new System.Drawing.Point(385, 74);
            this._ButtonCancel.Name = "_ButtonCancel";
            this._ButtonCancel.Size = new System.Drawing.Size(75, 23);
            this._ButtonCancel.TabIndex = 5;
            this._ButtonCancel.Text = "キャンセル";
            this._ButtonCancel.UseVisualStyleBackColor = true;
            // 
            // EditActionExecutorDialog
            // 
            this.AcceptButton = this._ButtonRun;
            this.AutoScaleDimensions = new System.Drawing.SizeF(6F, 12F);
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
            this.CancelButton = this._ButtonCancel;
            this.ClientSize = new System.Drawing.Size(472, 109);
            this.Controls.Add(this._LabelAction);
            this.Controls.Add(this._ComboBoxAction);
            this.Controls.Add(this._LabelText);
            this.Controls.Add(this._ComboBoxText);
            this.Controls.Add(this._ButtonRun);
            this.Controls.Add(this._ButtonCancel);
            this.FormBorderStyle = System.Windows.Forms.FormBorderStyle.FixedDialog;
            this.MaximizeBox = false;
            this.MinimizeBox = false;
            this.Name = "EditActionExecutorDialog";
            this.ShowInTaskbar = false;
            this.StartPosition = System.Windows.Forms.FormStartPosition.CenterScreen;
            this.Text = "アクションの編集と実行";
            this.ResumeLayout(false);
            this.PerformLayout();

        }

        #endregion

        private System.Windows.Forms.Label _LabelAction;
        private System.Windows.Forms.ComboBox _ComboBoxAction;
        private System.Windows.Forms.Label _LabelText;
        private System.Windows.Forms.ComboBox _ComboBoxText;
        private System.Windows.Forms.Button _ButtonRun;
        private System.Windows.Forms.Button _ButtonCancel;
    }
}
