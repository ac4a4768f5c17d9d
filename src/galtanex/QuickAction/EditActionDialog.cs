/*
 * Edits one action through a modal form whose three properties read and write text boxes directly,
 * so a caller sets them before ShowDialog and reads them back after an OK result; nothing is
 * validated or trimmed.
 */
using System.Windows.Forms;

namespace galtanex.QuickAction
{
    /// <summary>
    /// アクションの名前、アクション文字列、引数を編集するダイアログです。
    /// </summary>
    public class EditActionDialog : Form
    {
        public EditActionDialog()
        {
            InitializeComponent();
        }

        //アクション名
        public string ActionName
        {
            // Set before showing to prefill the box, and read after the dialog closes to get the
            // edited value.
            get { return this._TextBoxName.Text; }
            set { this._TextBoxName.Text = value; }
        }

        //アクション文字列（{0} にテキストが入る）
        public string ActionUri
        {
            get { return this._TextBoxUri.Text; }
            set { this._TextBoxUri.Text = value; }
        }

        //引数
        public string ActionArguments
        {
            get { return this._TextBoxArguments.Text; }
            set { this._TextBoxArguments.Text = value; }
        }

        #region Windows フォーム デザイナで生成されたコード

        private System.ComponentModel.IContainer components = null;

        /// <summary>
        /// components stays null because the designer code adds nothing to it, so only the base
        /// disposal runs.
        /// </summary>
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
            this._LabelName = new System.Windows.Forms.Label();
            this._TextBoxName = new System.Windows.Forms.TextBox();
            this._LabelUri = new System.Windows.Forms.Label();
            this._TextBoxUri = new System.Windows.Forms.TextBox();
            this._LabelArguments = new System.Windows.Forms.Label();
            this._TextBoxArguments = new System.Windows.Forms.TextBox();
            this._LabelHint = new System.Windows.Forms.Label();
            this._ButtonOK = new System.Windows.Forms.Button();
            this._ButtonCancel = new System.Windows.Forms.Button();
            this.SuspendLayout();
            // 
            // _LabelName
            // 
            this._LabelName.AutoSize = true;
            this._LabelName.Location = new System.Drawing.Point(12, 15);
            this._LabelName.Name = "_LabelName";
            this._LabelName.Size = new System.Drawing.Size(83, 12);
            this._LabelName.TabIndex = 0;
            this._LabelName.Text = "アクション名(&N)";
            // 
            // _TextBoxName
            // 
            this._TextBoxName.Location = new System.Drawing.Point(130, 12);
            this._TextBoxName.Name = "_TextBoxName";
            this._TextBoxName.Size = new System.Drawing.Size(330, 19);
            this._TextBoxName.TabIndex = 1;
            // 
            // _LabelUri
            // 
            this._LabelUri.AutoSize = true;
            this._LabelUri.Location = new System.Drawing.Point(12, 40);
            this._LabelUri.Name = "_LabelUri";
            this._LabelUri.Size = new System.Drawing.Size(107, 12);
            this._LabelUri.TabIndex = 2;
            this._LabelUri.Text = "アクション文字列(&U)";
            // 
            // _TextBoxUri
            // 
            this._TextBoxUri.Location = new System.Drawing.Point(130, 37);
            this._TextBoxUri.Name = "_TextBoxUri";
            this._TextBoxUri.Size = new System.Drawing.Size(330, 19);
            this._TextBoxUri.TabIndex = 3;
            // 
            // _LabelArguments
            // 
            this._LabelArguments.AutoSize = true;
            this._LabelArguments.Location = new System.Drawing.Point(12, 65);
            this._LabelArguments.Name = "_LabelArguments";
            this._LabelArguments.Size = new System.Drawing.Size(47, 12);
            this._LabelArguments.TabIndex = 4;
            this._LabelArguments.Text = "引数(&A)";
            // 
            // _TextBoxArguments
            // 
            this._TextBoxArguments.Location = new System.Drawing.Point(130, 62);
            this._TextBoxArguments.Name = "_TextBoxArguments";
            this._TextBoxArguments.Size = new System.Drawing.Size(330, 19);
            this._TextBoxArguments.TabIndex = 5;
            // 
            // _LabelHint
            // 
            this._LabelHint.AutoSize = true;
            this._LabelHint.Location = new System.Drawing.Point(128, 88);
            this._LabelHint.Name = "_LabelHint";
            this._LabelHint.Size = new System.Drawing.Size(257, 12);
            this._LabelHint.TabIndex = 8;
            this._LabelHint.Text = "{0} はクリップボードのテキストに置き換えられます。";
            // 
            // _ButtonOK
            // 
            this._ButtonOK.DialogResult = System.Windows.Forms.DialogResult.OK;
            this._ButtonOK.Location = new System.Drawing.Point(304, 108);
            this._ButtonOK.Name = "_ButtonOK";
            this._ButtonOK.Size = new System.Drawing.Size(75, 23);
            this._ButtonOK.TabIndex = 6;
            this._ButtonOK.Text = "OK";
            this._ButtonOK.UseVisualStyleBackColor = true;
            // 
            // _ButtonCancel
            // 
            this._ButtonCancel.DialogResult = System.Windows.Forms.DialogResult.Cancel;
            this._ButtonCancel.Location = new System.Drawing.Point(385, 108);
            this._ButtonCancel.Name = "_ButtonCancel";
            this._ButtonCancel.Size = new System.Drawing.Size(75, 23);
            this._ButtonCancel.TabIndex = 7;
            this._ButtonCancel.Text = "キャンセル";
            this._ButtonCancel.UseVisualStyleBackColor = true;
            // 
            // EditActionDialog
            // 
            this.AcceptButton = this._ButtonOK;
            this.AutoScaleDimensions = new System.Drawing.SizeF(6F, 12F);
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
            this.CancelButton = this._ButtonCancel;
            this.ClientSize = new System.Drawing.Size(472, 143);
            this.Controls.Add(this._LabelName);
            this.Controls.Add(this._TextBoxName);
            this.Controls.Add(this._LabelUri);
            this.Controls.Add(this._TextBoxUri);
            this.Controls.Add(this._LabelArguments);
            this.Controls.Add(this._TextBoxArguments);
            this.Controls.Add(this._LabelHint);
            this.Controls.Add(this._ButtonOK);
            this.Controls.Add(this._ButtonCancel);
            this.FormBorderStyle = System.Windows.Forms.FormBorderStyle.FixedDialog;
            this.MaximizeBox = false;
            this.MinimizeBox = false;
            this.Name = "EditActionDialog";
            this.ShowIcon = false;
            this.ShowInTaskbar = false;
            this.StartPosition = System.Windows.Forms.FormStartPosition.CenterParent;
            this.Text = "アクションの編集";
            this.ResumeLayout(false);
            this.PerformLayout();

        }

        #endregion

        private System.Windows.Forms.Label _LabelName;
        private System.Windows.Forms.TextBox _TextBoxName;
        private System.Windows.Forms.Label _LabelUri;
        private System.Windows.Forms.TextBox _TextBoxUri;
        private System.Windows.Forms.Label _LabelArguments;
        private System.Windows.Forms.TextBox _TextBoxArguments;
        private System.Windows.Forms.Label _LabelHint;
        private System.Windows.Forms.Button _ButtonOK;
        /// <summary>
        /// OK and Cancel close the form through their DialogResult values, and Enter and Esc reach
        /// them through AcceptButton and CancelButton.
        /// </summary>
        private System.Windows.Forms.Button _ButtonCancel;
    }
}
