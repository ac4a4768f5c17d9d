/*
 * Shows product details in a fixed modal dialog: the constructor builds the designer controls,
 * then replaces their placeholder texts with values read from Application and from attributes of
 * the running assembly.
 */
using System;
using System.Reflection;
using System.Windows.Forms;

namespace galtanex.QuickAction
{
    /// <summary>
    /// QuickAction について のダイアログです。アセンブリの属性から製品情報を表示します。
    /// </summary>
    public class AboutBox : Form
    {
        public AboutBox()
        {
            // Must run first, since every label field is null until the designer code creates it.
            InitializeComponent();

            Assembly assembly = Assembly.GetExecutingAssembly();
            this.Text = string.Format("{0} について", Application.ProductName);
            this._LabelProductName.Text = Application.ProductName;
            this._LabelVersion.Text = string.Format("バージョン {0}", Application.ProductVersion);
            this._LabelCopyright.Text = ((AssemblyCopyrightAttribute)Attribute.GetCustomAttribute(assembly, typeof(AssemblyCopyrightAttribute))).Copyright;
            this._LabelCompanyName.Text = Application.CompanyName;
            this._TextBoxDescription.Text = ((AssemblyDescriptionAttribute)Attribute.GetCustomAttribute(assembly, typeof(AssemblyDescriptionAttribute))).Description;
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
            this._LabelProductName = new System.Windows.Forms.Label();
            this._LabelVersion = new System.Windows.Forms.Label();
            this._LabelCopyright = new System.Windows.Forms.Label();
            this._LabelCompanyName = new System.Windows.Forms.Label();
            this._TextBoxDescription = new System.Windows.Forms.TextBox();
            this._ButtonOK = new System.Windows.Forms.Button();
            this.SuspendLayout();
            // 
            // _LabelProductName
            // 
            this._LabelProductName.Location = new System.Drawing.Point(12, 12);
            this._LabelProductName.Name = "_LabelProductName";
            this._LabelProductName.Size = new System.Drawing.Size(320, 17);
            this._LabelProductName.TabIndex = 0;
            this._LabelProductName.Text = "製品名";
            // 
            // _LabelVersion
            // 
            this._LabelVersion.Location = new System.Drawing.Point(12, 35);
            this._LabelVersion.Name = "_LabelVersion";
            this._LabelVersion.Size = new System.Drawing.Size(320, 17);
            this._LabelVersion.TabIndex = 1;
            this._LabelVersion.Text = "バージョン";
            // 
            // _LabelCopyright
            // 
            this._LabelCopyright.Location = new System.Drawing.Point(12, 58);
            this._LabelCopyright.Name = "_LabelCopyright";
            this._LabelCopyright.Size = new System.Drawing.Size(320, 17);
            this._LabelCopyright.TabIndex = 2;
            this._LabelCopyright.Text = "著作権";
            // 
            // _LabelCompanyName
            // 
            this._LabelCompanyName.Location = new System.Drawing.Point(12, 81);
            this._LabelCompanyName.Name = "_LabelCompanyName";
            this._LabelCompanyName.Size = new System.Drawing.Size(320, 17);
            this._LabelCompanyName.TabIndex = 3;
            this._LabelCompanyName.Text = "会社名";
            // 
            // _TextBoxDescription
            // 
            this._TextBoxDescription.Location = new System.Drawing.Point(12, 104);
            this._TextBoxDescription.Multiline = true;
            this._TextBoxDescription.Name = "_TextBoxDescription";
            this._TextBoxDescription.ReadOnly = true;
            this._TextBoxDescription.ScrollBars = System.Windows.Forms.ScrollBars.Both;
            this._TextBoxDescription.Size = new System.Drawing.Size(320, 80);
            this._TextBoxDescription.TabIndex = 4;
            this._TextBoxDescription.TabStop = false;
            this._TextBoxDescription.Text = "説明";
            // 
            // _ButtonOK
            // 
            this._ButtonOK.DialogResult = System.Windows.Forms.DialogResult.Cancel;
            this._ButtonOK.Location = new System.Drawing.Point(257, 194);
            this._ButtonOK.Name = "_ButtonOK";
            this._ButtonOK.Size = new System.Drawing.Size(75, 23);
            this._ButtonOK.TabIndex = 5;
            this._ButtonOK.Text = "OK";
            this._ButtonOK.UseVisualStyleBackColor = true;
            // 
            // AboutBox
            // 
            this.AcceptButton = this._ButtonOK;
            this.AutoScaleDimensions = new System.Drawing.SizeF(6F, 12F);
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
            this.CancelButton = this._ButtonOK;
            this.ClientSize = new System.Drawing.Size(344, 229);
            this.Controls.Add(this._LabelProductName);
            this.Controls.Add(this._LabelVersion);
            this.Controls.Add(this._LabelCopyright);
            this.Controls.Add(this._LabelCompanyName);
            this.Controls.Add(this._TextBoxDescription);
            this.Controls.Add(this._ButtonOK);
            this.FormBorderStyle = System.Windows.Forms.FormBorderStyle.FixedDialog;
            this.MaximizeBox = false;
            this.MinimizeBox = false;
            this.Name = "AboutBox";
            this.ShowIcon = false;
            this.ShowInTaskbar = false;
            this.StartPosition = System.Windows.Forms.FormStartPosition.CenterParent;
            this.Text = "AboutBox";
            this.ResumeLayout(false);
            this.PerformLayout();

        }

        #endregion

        private System.Windows.Forms.Label _LabelProductName;
        private System.Windows.Forms.Label _LabelVersion;
        private System.Windows.Forms.Label _LabelCopyright;
        private System.Windows.Forms.Label _LabelCompanyName;
        private System.Windows.Forms.TextBox _TextBoxDescription;
        /// <summary>
        /// Its DialogResult is Cancel and it is both AcceptButton and CancelButton, so Enter, Esc
        /// and a click all close the dialog the same way.
        /// </summary>
        private System.Windows.Forms.Button _ButtonOK;
    }
}
