/*
 * Asks for a hotkey for one named action: the caller sets ActionName and KeyItem, shows the
 * dialog, and reads KeyItem after an OK result. No AcceptButton or CancelButton is assigned, so
 * Enter and Esc are not bound to the buttons.
 */
using System;
using System.Windows.Forms;
using SOLNERIX.UI;

namespace galtanex.QuickAction
{
    /// <summary>
    /// アクションに割り当てるホットキーを入力するダイアログです。
    /// </summary>
    public class HotKeyInputDialog : Form
    {
        public HotKeyInputDialog()
        {
            InitializeComponent();
        }

        //ホットキーを割り当てるアクションの名前
        public string ActionName
        {
            // The label has UseMnemonic off, so an & in a name appears literally, and AutoEllipsis
            // cuts a long name to fit.
            get { return this._LabelActionName.Text; }
            set { this._LabelActionName.Text = value; }
        }

        //入力されたキーの組み合わせ
        public KeyInfo KeyItem
        {
            get { return this._HotKeyInputControl.KeyInfo; }
            // Only the Keys of the given value reach the control, and reading returns the
            // control's KeyInfo.
            set { this._HotKeyInputControl.Keys = value.Keys; }
        }

        private void HotKeyInputDialog_Shown(object sender, EventArgs e)
        {
            // The control shows its placeholder when its handle is created, so the current
            // combination, if any, is shown again once the dialog is on screen.
            if (this._HotKeyInputControl.Keys != Keys.None)
            {
                // Assigning the value to itself is deliberate; removing it as a no-op would leave
                // the placeholder showing.
                this._HotKeyInputControl.Keys = this._HotKeyInputControl.Keys;
            }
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
            this._LabelActionName = new System.Windows.Forms.Label();
            this._LabelHotKey = new System.Windows.Forms.Label();
            this._HotKeyInputControl = new SOLNERIX.UI.HotKeyInputControl();
            this._ButtonOK = new System.Windows.Forms.Button();
            this._ButtonCancel = new System.Windows.Forms.Button();
            this.SuspendLayout();
            // 
            // _LabelAction
            // 
            this._LabelAction.AutoSize = true;
            this._LabelAction.Location = new System.Drawing.Point(12, 15);
            this._LabelAction.Name = "_LabelAction";
            this._LabelAction.Size = new System.Drawing.Size(52, 12);
            this._LabelAction.TabIndex = 0;
            this._LabelAction.Text = "アクション";
            // 
            // _LabelActionName
            // 
            this._LabelActionName.AutoEllipsis = true;
            this._LabelActionName.Location = new System.Drawing.Point(90, 12);
            this._LabelActionName.Name = "_LabelActionName";
            this._LabelActionName.Size = new System.Drawing.Size(230, 18);
            this._LabelActionName.TabIndex = 1;
            this._LabelActionName.UseMnemonic = false;
            // 
            // _LabelHotKey
            // 
            this._LabelHotKey.AutoSize = true;
            this._LabelHotKey.Location = new System.Drawing.Point(12, 42);
            this._LabelHotKey.Name = "_LabelHotKey";
            this._LabelHotKey.Size = new System.Drawing.Size(72, 12);
            this._LabelHotKey.TabIndex = 2;
            this._LabelHotKey.Text = "ホットキー(&K)";
            // 
            // _HotKeyInputControl
            // 
            this._HotKeyInputControl.Location = new System.Drawing.Point(90, 39);
            this._HotKeyInputControl.Name = "_HotKeyInputControl";
            this._HotKeyInputControl.Size = new System.Drawing.Size(230, 19);
            this._HotKeyInputControl.TabIndex = 3;
            // 
            // _ButtonOK
            // 
            this._ButtonOK.DialogResult = System.Windows.Forms.DialogResult.OK;
            this._ButtonOK.Location = new System.Drawing.Point(164, 72);
            this._ButtonOK.Name = "_ButtonOK";
            this._ButtonOK.Size = new System.Drawing.Size(75, 23);
            this._ButtonOK.TabIndex = 4;
            this._ButtonOK.Text = "OK";
            this._ButtonOK.UseVisualStyleBackColor = true;
            // 
            // _ButtonCancel
            // 
            this._ButtonCancel.DialogResult = System.Windows.Forms.DialogResult.Cancel;
            this._ButtonCancel.Location = new System.Drawing.Point(245, 72);
            this._ButtonCancel.Name = "_ButtonCancel";
            this._ButtonCancel.Size = new System.Drawing.Size(75, 23);
            this._ButtonCancel.TabIndex = 5;
            this._ButtonCancel.Text = "キャンセル";
            this._ButtonCancel.UseVisualStyleBackColor = true;
            // 
            // HotKeyInputDialog
            // 
            this.AutoScaleDimensions = new System.Drawing.SizeF(6F, 12F);
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
            this.ClientSize = new System.Drawing.Size(332, 107);
            this.Controls.Add(this._LabelAction);
            this.Controls.Add(this._LabelActionName);
            this.Controls.Add(this._LabelHotKey);
            this.Controls.Add(this._HotKeyInputControl);
            this.Controls.Add(this._ButtonOK);
            this.Controls.Add(this._ButtonCancel);
            this.FormBorderStyle = System.Windows.Forms.FormBorderStyle.FixedDialog;
            this.MaximizeBox = false;
            this.MinimizeBox = false;
            this.Name = "HotKeyInputDialog";
            this.ShowIcon = false;
            this.ShowInTaskbar = false;
            this.StartPosition = System.Windows.Forms.FormStartPosition.CenterParent;
            this.Text = "ホットキーの設定";
            this.Shown += new System.EventHandler(this.HotKeyInputDialog_Shown);
            this.ResumeLayout(false);
            this.PerformLayout();

        }

        #endregion

        private System.Windows.Forms.Label _LabelAction;
        private System.Windows.Forms.Label _LabelActionName;
        private System.Windows.Forms.Label _LabelHotKey;
        private SOLNERIX.UI.HotKeyInputControl _HotKeyInputControl;
        private System.Windows.Forms.Button _ButtonOK;
        private System.Windows.Forms.Button _ButtonCancel;
    }
}
