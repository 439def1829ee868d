namespace µLeechDotNet
{
    partial class FormBookmarkAddModify
    {
        /// <summary>
        /// Required designer variable.
        /// </summary>
        private System.ComponentModel.IContainer components = null;

        /// <summary>
        /// Clean up any resources being used.
        /// </summary>
        /// <param name="disposing">true if managed resources should be disposed; otherwise, false.</param>
        protected override void Dispose(bool disposing)
        {
            if (disposing && (components != null))
            {
                components.Dispose();
            }
            base.Dispose(disposing);
        }

        #region Windows Form Designer generated code

        /// <summary>
        /// Required method for Designer support - do not modify
        /// the contents of this method with the code editor.
        /// </summary>
        private void InitializeComponent()
        {
            this.radioButtonPersonnal = new System.Windows.Forms.RadioButton();
            this.radioButtonAnonymous = new System.Windows.Forms.RadioButton();
            this.textBoxRemoteDirectory = new System.Windows.Forms.TextBox();
            this.labelRemoteDirectory = new System.Windows.Forms.Label();
            this.textBoxUser = new System.Windows.Forms.TextBox();
            this.textBoxPassword = new System.Windows.Forms.TextBox();
            this.labelPassword = new System.Windows.Forms.Label();
            this.labelUser = new System.Windows.Forms.Label();
            this.textBoxPort = new System.Windows.Forms.TextBox();
            this.labelPort = new System.Windows.Forms.Label();
            this.textBoxHost = new System.Windows.Forms.TextBox();
            this.labelHost = new System.Windows.Forms.Label();
            this.buttonCancel = new System.Windows.Forms.Button();
            this.buttonOK = new System.Windows.Forms.Button();
            this.labelName = new System.Windows.Forms.Label();
            this.textBoxName = new System.Windows.Forms.TextBox();
            this.SuspendLayout();
            // 
            // radioButtonPersonnal
            // 
            this.radioButtonPersonnal.AutoSize = true;
            this.radioButtonPersonnal.Checked = true;
            this.radioButtonPersonnal.Location = new System.Drawing.Point(14, 188);
            this.radioButtonPersonnal.Name = "radioButtonPersonnal";
            this.radioButtonPersonnal.Size = new System.Drawing.Size(85, 17);
            this.radioButtonPersonnal.TabIndex = 6;
            this.radioButtonPersonnal.TabStop = true;
            this.radioButtonPersonnal.Text = "radioButton1";
            this.radioButtonPersonnal.UseVisualStyleBackColor = true;
            this.radioButtonPersonnal.CheckedChanged += new System.EventHandler(this.radioButtonPersonnal_CheckedChanged);
            // 
            // radioButtonAnonymous
            // 
            this.radioButtonAnonymous.AutoSize = true;
            this.radioButtonAnonymous.Location = new System.Drawing.Point(163, 188);
            this.radioButtonAnonymous.Name = "radioButtonAnonymous";
            this.radioButtonAnonymous.Size = new System.Drawing.Size(85, 17);
            this.radioButtonAnonymous.TabIndex = 7;
            this.radioButtonAnonymous.Text = "radioButton1";
            this.radioButtonAnonymous.UseVisualStyleBackColor = true;
            // 
            // textBoxRemoteDirectory
            // 
            this.textBoxRemoteDirectory.Location = new System.Drawing.Point(14, 153);
            this.textBoxRemoteDirectory.Name = "textBoxRemoteDirectory";
            this.textBoxRemoteDirectory.Size = new System.Drawing.Size(301, 20);
            this.textBoxRemoteDirectory.TabIndex = 5;
            // 
            // labelRemoteDirectory
            // 
            this.labelRemoteDirectory.AutoSize = true;
            this.labelRemoteDirectory.Location = new System.Drawing.Point(10, 133);
            this.labelRemoteDirectory.Name = "labelRemoteDirectory";
            this.labelRemoteDirectory.Size = new System.Drawing.Size(35, 13);
            this.labelRemoteDirectory.TabIndex = 15;
            this.labelRemoteDirectory.Text = "label1";
            // 
            // textBoxUser
            // 
            this.textBoxUser.Location = new System.Drawing.Point(13, 110);
            this.textBoxUser.Name = "textBoxUser";
            this.textBoxUser.Size = new System.Drawing.Size(144, 20);
            this.textBoxUser.TabIndex = 3;
            this.textBoxUser.Text = "anonymous";
            // 
            // textBoxPassword
            // 
            this.textBoxPassword.Location = new System.Drawing.Point(163, 110);
            this.textBoxPassword.Name = "textBoxPassword";
            this.textBoxPassword.PasswordChar = '*';
            this.textBoxPassword.Size = new System.Drawing.Size(152, 20);
            this.textBoxPassword.TabIndex = 4;
            this.textBoxPassword.Text = "µLeechFTP@mydomain.com";
            // 
            // labelPassword
            // 
            this.labelPassword.AutoSize = true;
            this.labelPassword.Location = new System.Drawing.Point(160, 94);
            this.labelPassword.Name = "labelPassword";
            this.labelPassword.Size = new System.Drawing.Size(35, 13);
            this.labelPassword.TabIndex = 14;
            this.labelPassword.Text = "label1";
            // 
            // labelUser
            // 
            this.labelUser.AutoSize = true;
            this.labelUser.Location = new System.Drawing.Point(10, 90);
            this.labelUser.Name = "labelUser";
            this.labelUser.Size = new System.Drawing.Size(35, 13);
            this.labelUser.TabIndex = 13;
            this.labelUser.Text = "label1";
            // 
            // textBoxPort
            // 
            this.textBoxPort.Location = new System.Drawing.Point(283, 64);
            this.textBoxPort.MaxLength = 5;
            this.textBoxPort.Name = "textBoxPort";
            this.textBoxPort.Size = new System.Drawing.Size(32, 20);
            this.textBoxPort.TabIndex = 2;
            this.textBoxPort.Text = "21";
            this.textBoxPort.KeyPress += new System.Windows.Forms.KeyPressEventHandler(this.textBoxPort_KeyPress);
            // 
            // labelPort
            // 
            this.labelPort.AutoSize = true;
            this.labelPort.Location = new System.Drawing.Point(280, 48);
            this.labelPort.Name = "labelPort";
            this.labelPort.Size = new System.Drawing.Size(35, 13);
            this.labelPort.TabIndex = 12;
            this.labelPort.Text = "label1";
            // 
            // textBoxHost
            // 
            this.textBoxHost.Location = new System.Drawing.Point(13, 64);
            this.textBoxHost.Name = "textBoxHost";
            this.textBoxHost.Size = new System.Drawing.Size(264, 20);
            this.textBoxHost.TabIndex = 1;
            // 
            // labelHost
            // 
            this.labelHost.AutoSize = true;
            this.labelHost.Location = new System.Drawing.Point(10, 48);
            this.labelHost.Name = "labelHost";
            this.labelHost.Size = new System.Drawing.Size(35, 13);
            this.labelHost.TabIndex = 11;
            this.labelHost.Text = "label1";
            // 
            // buttonCancel
            // 
            this.buttonCancel.DialogResult = System.Windows.Forms.DialogResult.Cancel;
            this.buttonCancel.Location = new System.Drawing.Point(240, 224);
            this.buttonCancel.Name = "buttonCancel";
            this.buttonCancel.Size = new System.Drawing.Size(75, 23);
            this.buttonCancel.TabIndex = 9;
            this.buttonCancel.Text = "button2";
            this.buttonCancel.UseVisualStyleBackColor = true;
            // 
            // buttonOK
            // 
            this.buttonOK.DialogResult = System.Windows.Forms.DialogResult.OK;
            this.buttonOK.Location = new System.Drawing.Point(13, 224);
            this.buttonOK.Name = "buttonOK";
            this.buttonOK.Size = new System.Drawing.Size(75, 23);
            this.buttonOK.TabIndex = 8;
            this.buttonOK.Text = "button1";
            this.buttonOK.UseVisualStyleBackColor = true;
            // 
            // labelName
            // 
            this.labelName.AutoSize = true;
            this.labelName.Location = new System.Drawing.Point(10, 9);
            this.labelName.Name = "labelName";
            this.labelName.Size = new System.Drawing.Size(35, 13);
            this.labelName.TabIndex = 10;
            this.labelName.Text = "label1";
            // 
            // textBoxName
            // 
            this.textBoxName.Location = new System.Drawing.Point(13, 25);
            this.textBoxName.Name = "textBoxName";
            this.textBoxName.Size = new System.Drawing.Size(301, 20);
            this.textBoxName.TabIndex = 0;
            this.textBoxName.KeyPress += new System.Windows.Forms.KeyPressEventHandler(this.textBoxName_KeyPress);
            // 
            // FormBookmarkAddModify
            // 
            this.AutoScaleDimensions = new System.Drawing.SizeF(6F, 13F);
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
            this.ClientSize = new System.Drawing.Size(324, 254);
            this.Controls.Add(this.textBoxName);
            this.Controls.Add(this.labelName);
            this.Controls.Add(this.radioButtonPersonnal);
            this.Controls.Add(this.radioButtonAnonymous);
            this.Controls.Add(this.textBoxRemoteDirectory);
            this.Controls.Add(this.labelRemoteDirectory);
            this.Controls.Add(this.textBoxUser);
            this.Controls.Add(this.textBoxPassword);
            this.Controls.Add(this.labelPassword);
            this.Controls.Add(this.labelUser);
            this.Controls.Add(this.textBoxPort);
            this.Controls.Add(this.labelPort);
            this.Controls.Add(this.textBoxHost);
            this.Controls.Add(this.labelHost);
            this.Controls.Add(this.buttonCancel);
            this.Controls.Add(this.buttonOK);
            this.FormBorderStyle = System.Windows.Forms.FormBorderStyle.FixedDialog;
            this.MaximizeBox = false;
            this.MinimizeBox = false;
            this.Name = "FormBookmarkAddModify";
            this.StartPosition = System.Windows.Forms.FormStartPosition.CenterParent;
            this.Text = "FormBookmarkAddModify";
            this.ResumeLayout(false);
            this.PerformLayout();

        }

        #endregion

        public System.Windows.Forms.RadioButton radioButtonPersonnal;
        public System.Windows.Forms.RadioButton radioButtonAnonymous;
        public System.Windows.Forms.TextBox textBoxRemoteDirectory;
        public System.Windows.Forms.Label labelRemoteDirectory;
        public System.Windows.Forms.TextBox textBoxUser;
        public System.Windows.Forms.TextBox textBoxPassword;
        public System.Windows.Forms.Label labelPassword;
        public System.Windows.Forms.Label labelUser;
        public System.Windows.Forms.TextBox textBoxPort;
        public System.Windows.Forms.Label labelPort;
        public System.Windows.Forms.TextBox textBoxHost;
        public System.Windows.Forms.Label labelHost;
        public System.Windows.Forms.Button buttonCancel;
        public System.Windows.Forms.Button buttonOK;
        public System.Windows.Forms.Label labelName;
        public System.Windows.Forms.TextBox textBoxName;

    }
}
