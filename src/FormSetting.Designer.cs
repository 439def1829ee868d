namespace µLeechDotNet
{
    partial class FormSetting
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

        private void InitializeComponent()
        {
            this.tabControl1 = new System.Windows.Forms.TabControl();
            this.tabPageGeneral = new System.Windows.Forms.TabPage();
            this.buttonBrowse = new System.Windows.Forms.Button();
            this.textBoxEditor = new System.Windows.Forms.TextBox();
            this.labelEditor = new System.Windows.Forms.Label();
            this.checkBoxAffichertextSousBouton = new System.Windows.Forms.CheckBox();
            this.checkBoxAMPM = new System.Windows.Forms.CheckBox();
            this.button3 = new System.Windows.Forms.Button();
            this.textBoxServer = new System.Windows.Forms.TextBox();
            this.labelServeur = new System.Windows.Forms.Label();
            this.button2 = new System.Windows.Forms.Button();
            this.textBoxClient = new System.Windows.Forms.TextBox();
            this.labelClient = new System.Windows.Forms.Label();
            this.button1 = new System.Windows.Forms.Button();
            this.textBoxError = new System.Windows.Forms.TextBox();
            this.labelError = new System.Windows.Forms.Label();
            this.buttonText = new System.Windows.Forms.Button();
            this.textBoxNormal = new System.Windows.Forms.TextBox();
            this.labelText = new System.Windows.Forms.Label();
            this.buttonLogFont = new System.Windows.Forms.Button();
            this.tabPageConnection = new System.Windows.Forms.TabPage();
            this.goupboxCaseOfFileName = new System.Windows.Forms.GroupBox();
            this.comboBoxCaseOfFileName = new System.Windows.Forms.ComboBox();
            this.textBoxConnectionTimeOut = new System.Windows.Forms.TextBox();
            this.labelConnectionTimeOut = new System.Windows.Forms.Label();
            this.textBoxIdleTimeOut = new System.Windows.Forms.TextBox();
            this.labelIdleTimeOut = new System.Windows.Forms.Label();
            this.tabPageFileType = new System.Windows.Forms.TabPage();
            this.groupBoxFileType = new System.Windows.Forms.GroupBox();
            this.labelFileType = new System.Windows.Forms.Label();
            this.textBoxFileType = new System.Windows.Forms.TextBox();
            this.tabPageProxy = new System.Windows.Forms.TabPage();
            this.radioButtonREmoteIDFireIDRemoteHost = new System.Windows.Forms.RadioButton();
            this.radioButtonRemoteIDRemoteHostFireID = new System.Windows.Forms.RadioButton();
            this.radioButtonFireIDRemoteHost = new System.Windows.Forms.RadioButton();
            this.radioButtonRemoteIDRemoteHost = new System.Windows.Forms.RadioButton();
            this.radioButtonProxyOpen = new System.Windows.Forms.RadioButton();
            this.radioButtonUserAfterLogon = new System.Windows.Forms.RadioButton();
            this.radioButtonSite = new System.Windows.Forms.RadioButton();
            this.radioButtonTransparent = new System.Windows.Forms.RadioButton();
            this.radioButtonnoProxy = new System.Windows.Forms.RadioButton();
            this.textBoxProxyUser = new System.Windows.Forms.TextBox();
            this.textBoxProxyPassword = new System.Windows.Forms.TextBox();
            this.labelPassword = new System.Windows.Forms.Label();
            this.labelUser = new System.Windows.Forms.Label();
            this.textBoxProxyPort = new System.Windows.Forms.TextBox();
            this.labelPort = new System.Windows.Forms.Label();
            this.textBoxProxyHost = new System.Windows.Forms.TextBox();
            this.labelHost = new System.Windows.Forms.Label();
            this.buttonOK = new System.Windows.Forms.Button();
            this.buttonCancel = new System.Windows.Forms.Button();
            this.fontDialog1 = new System.Windows.Forms.FontDialog();
            this.colorDialog1 = new System.Windows.Forms.ColorDialog();
            this.openFileDialog1 = new System.Windows.Forms.OpenFileDialog();
            this.groupBoxWaitingTime = new System.Windows.Forms.GroupBox();
            this.labelWaitingTimeDescritpion = new System.Windows.Forms.Label();
            this.textBoxWaitingTime = new System.Windows.Forms.TextBox();
            this.tabControl1.SuspendLayout();
            this.tabPageGeneral.SuspendLayout();
            this.tabPageConnection.SuspendLayout();
            this.goupboxCaseOfFileName.SuspendLayout();
            this.tabPageFileType.SuspendLayout();
            this.groupBoxFileType.SuspendLayout();
            this.tabPageProxy.SuspendLayout();
            this.groupBoxWaitingTime.SuspendLayout();
            this.SuspendLayout();
            // 
            // tabControl1
            // 
            this.tabControl1.Controls.Add(this.tabPageGeneral);
            this.tabControl1.Controls.Add(this.tabPageConnection);
            this.tabControl1.Controls.Add(this.tabPageFileType);
            this.tabControl1.Controls.Add(this.tabPageProxy);
            this.tabControl1.Location = new System.Drawing.Point(12, 13);
            this.tabControl1.Name = "tabControl1";
            this.tabControl1.SelectedIndex = 0;
            this.tabControl1.Size = new System.Drawing.Size(330, 337);
            this.tabControl1.TabIndex = 0;
            // 
            // tabPageGeneral
            // 
            this.tabPageGeneral.Controls.Add(this.buttonBrowse);
            this.tabPageGeneral.Controls.Add(this.textBoxEditor);
            this.tabPageGeneral.Controls.Add(this.labelEditor);
            this.tabPageGeneral.Controls.Add(this.checkBoxAffichertextSousBouton);
            this.tabPageGeneral.Controls.Add(this.checkBoxAMPM);
            this.tabPageGeneral.Controls.Add(this.button3);
            this.tabPageGeneral.Controls.Add(this.textBoxServer);
            this.tabPageGeneral.Controls.Add(this.labelServeur);
            this.tabPageGeneral.Controls.Add(this.button2);
            this.tabPageGeneral.Controls.Add(this.textBoxClient);
            this.tabPageGeneral.Controls.Add(this.labelClient);
            this.tabPageGeneral.Controls.Add(this.button1);
            this.tabPageGeneral.Controls.Add(this.textBoxError);
            this.tabPageGeneral.Controls.Add(this.labelError);
            this.tabPageGeneral.Controls.Add(this.buttonText);
            this.tabPageGeneral.Controls.Add(this.textBoxNormal);
            this.tabPageGeneral.Controls.Add(this.labelText);
            this.tabPageGeneral.Controls.Add(this.buttonLogFont);
            this.tabPageGeneral.Location = new System.Drawing.Point(4, 22);
            this.tabPageGeneral.Name = "tabPageGeneral";
            this.tabPageGeneral.Padding = new System.Windows.Forms.Padding(3);
            this.tabPageGeneral.Size = new System.Drawing.Size(322, 311);
            this.tabPageGeneral.TabIndex = 0;
            this.tabPageGeneral.Text = "tabPage1";
            this.tabPageGeneral.UseVisualStyleBackColor = true;
            // 
            // buttonBrowse
            // 
            this.buttonBrowse.Location = new System.Drawing.Point(280, 268);
            this.buttonBrowse.Name = "buttonBrowse";
            this.buttonBrowse.Size = new System.Drawing.Size(28, 23);
            this.buttonBrowse.TabIndex = 16;
            this.buttonBrowse.Text = "...";
            this.buttonBrowse.UseVisualStyleBackColor = true;
            this.buttonBrowse.Click += new System.EventHandler(this.buttonBrowse_Click);
            // 
            // textBoxEditor
            // 
            this.textBoxEditor.Location = new System.Drawing.Point(6, 270);
            this.textBoxEditor.Name = "textBoxEditor";
            this.textBoxEditor.Size = new System.Drawing.Size(268, 20);
            this.textBoxEditor.TabIndex = 15;
            // 
            // labelEditor
            // 
            this.labelEditor.AutoSize = true;
            this.labelEditor.Location = new System.Drawing.Point(2, 248);
            this.labelEditor.Name = "labelEditor";
            this.labelEditor.Size = new System.Drawing.Size(35, 13);
            this.labelEditor.TabIndex = 14;
            this.labelEditor.Text = "label1";
            // 
            // checkBoxAffichertextSousBouton
            // 
            this.checkBoxAffichertextSousBouton.AutoSize = true;
            this.checkBoxAffichertextSousBouton.Location = new System.Drawing.Point(10, 199);
            this.checkBoxAffichertextSousBouton.Name = "checkBoxAffichertextSousBouton";
            this.checkBoxAffichertextSousBouton.Size = new System.Drawing.Size(80, 17);
            this.checkBoxAffichertextSousBouton.TabIndex = 13;
            this.checkBoxAffichertextSousBouton.Text = "checkBox1";
            this.checkBoxAffichertextSousBouton.UseVisualStyleBackColor = true;
            // 
            // checkBoxAMPM
            // 
            this.checkBoxAMPM.AutoSize = true;
            this.checkBoxAMPM.Location = new System.Drawing.Point(9, 175);
            this.checkBoxAMPM.Name = "checkBoxAMPM";
            this.checkBoxAMPM.Size = new System.Drawing.Size(80, 17);
            this.checkBoxAMPM.TabIndex = 12;
            this.checkBoxAMPM.Text = "checkBox1";
            this.checkBoxAMPM.UseVisualStyleBackColor = true;
            // 
            // button3
            // 
            this.button3.Image = global::µLeechDotNet.Properties.Resources.colorize;
            this.button3.Location = new System.Drawing.Point(263, 88);
            this.button3.Name = "button3";
            this.button3.Size = new System.Drawing.Size(28, 23);
            this.button3.TabIndex = 12;
            this.button3.UseVisualStyleBackColor = true;
            this.button3.Click += new System.EventHandler(this.button3_Click);
            // 
            // textBoxServer
            // 
            this.textBoxServer.Location = new System.Drawing.Point(225, 90);
            this.textBoxServer.Name = "textBoxServer";
            this.textBoxServer.ReadOnly = true;
            this.textBoxServer.Size = new System.Drawing.Size(32, 20);
            this.textBoxServer.TabIndex = 11;
            // 
            // labelServeur
            // 
            this.labelServeur.AutoSize = true;
            this.labelServeur.Location = new System.Drawing.Point(222, 74);
            this.labelServeur.Name = "labelServeur";
            this.labelServeur.Size = new System.Drawing.Size(35, 13);
            this.labelServeur.TabIndex = 10;
            this.labelServeur.Text = "label1";
            // 
            // button2
            // 
            this.button2.Image = global::µLeechDotNet.Properties.Resources.colorize;
            this.button2.Location = new System.Drawing.Point(191, 87);
            this.button2.Name = "button2";
            this.button2.Size = new System.Drawing.Size(28, 23);
            this.button2.TabIndex = 9;
            this.button2.UseVisualStyleBackColor = true;
            this.button2.Click += new System.EventHandler(this.button2_Click);
            // 
            // textBoxClient
            // 
            this.textBoxClient.Location = new System.Drawing.Point(153, 89);
            this.textBoxClient.Name = "textBoxClient";
            this.textBoxClient.ReadOnly = true;
            this.textBoxClient.Size = new System.Drawing.Size(32, 20);
            this.textBoxClient.TabIndex = 8;
            // 
            // labelClient
            // 
            this.labelClient.AutoSize = true;
            this.labelClient.Location = new System.Drawing.Point(150, 73);
            this.labelClient.Name = "labelClient";
            this.labelClient.Size = new System.Drawing.Size(35, 13);
            this.labelClient.TabIndex = 7;
            this.labelClient.Text = "label1";
            // 
            // button1
            // 
            this.button1.Image = global::µLeechDotNet.Properties.Resources.colorize;
            this.button1.Location = new System.Drawing.Point(119, 87);
            this.button1.Name = "button1";
            this.button1.Size = new System.Drawing.Size(28, 23);
            this.button1.TabIndex = 6;
            this.button1.UseVisualStyleBackColor = true;
            this.button1.Click += new System.EventHandler(this.button1_Click);
            // 
            // textBoxError
            // 
            this.textBoxError.Location = new System.Drawing.Point(81, 89);
            this.textBoxError.Name = "textBoxError";
            this.textBoxError.ReadOnly = true;
            this.textBoxError.Size = new System.Drawing.Size(32, 20);
            this.textBoxError.TabIndex = 5;
            // 
            // labelError
            // 
            this.labelError.AutoSize = true;
            this.labelError.Location = new System.Drawing.Point(78, 73);
            this.labelError.Name = "labelError";
            this.labelError.Size = new System.Drawing.Size(35, 13);
            this.labelError.TabIndex = 4;
            this.labelError.Text = "label1";
            // 
            // buttonText
            // 
            this.buttonText.Image = global::µLeechDotNet.Properties.Resources.colorize;
            this.buttonText.Location = new System.Drawing.Point(47, 86);
            this.buttonText.Name = "buttonText";
            this.buttonText.Size = new System.Drawing.Size(28, 23);
            this.buttonText.TabIndex = 3;
            this.buttonText.UseVisualStyleBackColor = true;
            this.buttonText.Click += new System.EventHandler(this.buttonText_Click);
            // 
            // textBoxNormal
            // 
            this.textBoxNormal.Location = new System.Drawing.Point(9, 88);
            this.textBoxNormal.Name = "textBoxNormal";
            this.textBoxNormal.ReadOnly = true;
            this.textBoxNormal.Size = new System.Drawing.Size(32, 20);
            this.textBoxNormal.TabIndex = 2;
            // 
            // labelText
            // 
            this.labelText.AutoSize = true;
            this.labelText.Location = new System.Drawing.Point(6, 72);
            this.labelText.Name = "labelText";
            this.labelText.Size = new System.Drawing.Size(35, 13);
            this.labelText.TabIndex = 1;
            this.labelText.Text = "label1";
            // 
            // buttonLogFont
            // 
            this.buttonLogFont.Location = new System.Drawing.Point(6, 6);
            this.buttonLogFont.Name = "buttonLogFont";
            this.buttonLogFont.Size = new System.Drawing.Size(310, 23);
            this.buttonLogFont.TabIndex = 0;
            this.buttonLogFont.Text = "button1";
            this.buttonLogFont.UseVisualStyleBackColor = true;
            this.buttonLogFont.Click += new System.EventHandler(this.buttonLogFont_Click);
            // 
            // tabPageConnection
            // 
            this.tabPageConnection.Controls.Add(this.groupBoxWaitingTime);
            this.tabPageConnection.Controls.Add(this.goupboxCaseOfFileName);
            this.tabPageConnection.Controls.Add(this.textBoxConnectionTimeOut);
            this.tabPageConnection.Controls.Add(this.labelConnectionTimeOut);
            this.tabPageConnection.Controls.Add(this.textBoxIdleTimeOut);
            this.tabPageConnection.Controls.Add(this.labelIdleTimeOut);
            this.tabPageConnection.Location = new System.Drawing.Point(4, 22);
            this.tabPageConnection.Name = "tabPageConnection";
            this.tabPageConnection.Padding = new System.Windows.Forms.Padding(3);
            this.tabPageConnection.Size = new System.Drawing.Size(322, 311);
            this.tabPageConnection.TabIndex = 1;
            this.tabPageConnection.Text = "tabPage2";
            this.tabPageConnection.UseVisualStyleBackColor = true;
            // 
            // goupboxCaseOfFileName
            // 
            this.goupboxCaseOfFileName.Controls.Add(this.comboBoxCaseOfFileName);
            this.goupboxCaseOfFileName.Location = new System.Drawing.Point(9, 71);
            this.goupboxCaseOfFileName.Name = "goupboxCaseOfFileName";
            this.goupboxCaseOfFileName.Size = new System.Drawing.Size(295, 53);
            this.goupboxCaseOfFileName.TabIndex = 5;
            this.goupboxCaseOfFileName.TabStop = false;
            this.goupboxCaseOfFileName.Text = "groupBox1";
            // 
            // comboBoxCaseOfFileName
            // 
            this.comboBoxCaseOfFileName.DropDownStyle = System.Windows.Forms.ComboBoxStyle.DropDownList;
            this.comboBoxCaseOfFileName.FormattingEnabled = true;
            this.comboBoxCaseOfFileName.Location = new System.Drawing.Point(10, 22);
            this.comboBoxCaseOfFileName.Name = "comboBoxCaseOfFileName";
            this.comboBoxCaseOfFileName.Size = new System.Drawing.Size(279, 21);
            this.comboBoxCaseOfFileName.TabIndex = 6;
            // 
            // textBoxConnectionTimeOut
            // 
            this.textBoxConnectionTimeOut.Location = new System.Drawing.Point(9, 36);
            this.textBoxConnectionTimeOut.Name = "textBoxConnectionTimeOut";
            this.textBoxConnectionTimeOut.Size = new System.Drawing.Size(35, 20);
            this.textBoxConnectionTimeOut.TabIndex = 2;
            this.textBoxConnectionTimeOut.KeyPress += new System.Windows.Forms.KeyPressEventHandler(this.textBoxPort_KeyPress);
            // 
            // labelConnectionTimeOut
            // 
            this.labelConnectionTimeOut.AutoSize = true;
            this.labelConnectionTimeOut.Location = new System.Drawing.Point(6, 15);
            this.labelConnectionTimeOut.Name = "labelConnectionTimeOut";
            this.labelConnectionTimeOut.Size = new System.Drawing.Size(35, 13);
            this.labelConnectionTimeOut.TabIndex = 1;
            this.labelConnectionTimeOut.Text = "label1";
            // 
            // textBoxIdleTimeOut
            // 
            this.textBoxIdleTimeOut.Location = new System.Drawing.Point(162, 36);
            this.textBoxIdleTimeOut.Name = "textBoxIdleTimeOut";
            this.textBoxIdleTimeOut.Size = new System.Drawing.Size(32, 20);
            this.textBoxIdleTimeOut.TabIndex = 4;
            this.textBoxIdleTimeOut.KeyPress += new System.Windows.Forms.KeyPressEventHandler(this.textBoxPort_KeyPress);
            // 
            // labelIdleTimeOut
            // 
            this.labelIdleTimeOut.AutoSize = true;
            this.labelIdleTimeOut.Location = new System.Drawing.Point(159, 15);
            this.labelIdleTimeOut.Name = "labelIdleTimeOut";
            this.labelIdleTimeOut.Size = new System.Drawing.Size(35, 13);
            this.labelIdleTimeOut.TabIndex = 3;
            this.labelIdleTimeOut.Text = "label1";
            // 
            // tabPageFileType
            // 
            this.tabPageFileType.Controls.Add(this.groupBoxFileType);
            this.tabPageFileType.Location = new System.Drawing.Point(4, 22);
            this.tabPageFileType.Name = "tabPageFileType";
            this.tabPageFileType.Padding = new System.Windows.Forms.Padding(3);
            this.tabPageFileType.Size = new System.Drawing.Size(322, 311);
            this.tabPageFileType.TabIndex = 2;
            this.tabPageFileType.Text = "tabPage1";
            this.tabPageFileType.UseVisualStyleBackColor = true;
            // 
            // groupBoxFileType
            // 
            this.groupBoxFileType.Controls.Add(this.labelFileType);
            this.groupBoxFileType.Controls.Add(this.textBoxFileType);
            this.groupBoxFileType.Location = new System.Drawing.Point(12, 16);
            this.groupBoxFileType.Name = "groupBoxFileType";
            this.groupBoxFileType.Size = new System.Drawing.Size(297, 163);
            this.groupBoxFileType.TabIndex = 0;
            this.groupBoxFileType.TabStop = false;
            this.groupBoxFileType.Text = "groupBox1";
            // 
            // labelFileType
            // 
            this.labelFileType.Location = new System.Drawing.Point(6, 16);
            this.labelFileType.Name = "labelFileType";
            this.labelFileType.Size = new System.Drawing.Size(285, 118);
            this.labelFileType.TabIndex = 1;
            this.labelFileType.Text = "label1";
            // 
            // textBoxFileType
            // 
            this.textBoxFileType.Location = new System.Drawing.Point(6, 137);
            this.textBoxFileType.Name = "textBoxFileType";
            this.textBoxFileType.Size = new System.Drawing.Size(285, 20);
            this.textBoxFileType.TabIndex = 0;
            // 
            // tabPageProxy
            // 
            this.tabPageProxy.Controls.Add(this.radioButtonREmoteIDFireIDRemoteHost);
            this.tabPageProxy.Controls.Add(this.radioButtonRemoteIDRemoteHostFireID);
            this.tabPageProxy.Controls.Add(this.radioButtonFireIDRemoteHost);
            this.tabPageProxy.Controls.Add(this.radioButtonRemoteIDRemoteHost);
            this.tabPageProxy.Controls.Add(this.radioButtonProxyOpen);
            this.tabPageProxy.Controls.Add(this.radioButtonUserAfterLogon);
            this.tabPageProxy.Controls.Add(this.radioButtonSite);
            this.tabPageProxy.Controls.Add(this.radioButtonTransparent);
            this.tabPageProxy.Controls.Add(this.radioButtonnoProxy);
            this.tabPageProxy.Controls.Add(this.textBoxProxyUser);
            this.tabPageProxy.Controls.Add(this.textBoxProxyPassword);
            this.tabPageProxy.Controls.Add(this.labelPassword);
            this.tabPageProxy.Controls.Add(this.labelUser);
            this.tabPageProxy.Controls.Add(this.textBoxProxyPort);
            this.tabPageProxy.Controls.Add(this.labelPort);
            this.tabPageProxy.Controls.Add(this.textBoxProxyHost);
            this.tabPageProxy.Controls.Add(this.labelHost);
            this.tabPageProxy.Location = new System.Drawing.Point(4, 22);
            this.tabPageProxy.Name = "tabPageProxy";
            this.tabPageProxy.Padding = new System.Windows.Forms.Padding(3);
            this.tabPageProxy.Size = new System.Drawing.Size(322, 311);
            this.tabPageProxy.TabIndex = 3;
            this.tabPageProxy.Text = "tabPage1";
            this.tabPageProxy.UseVisualStyleBackColor = true;
            // 
            // radioButtonREmoteIDFireIDRemoteHost
            // 
            this.radioButtonREmoteIDFireIDRemoteHost.AutoSize = true;
            this.radioButtonREmoteIDFireIDRemoteHost.Location = new System.Drawing.Point(8, 281);
            this.radioButtonREmoteIDFireIDRemoteHost.Name = "radioButtonREmoteIDFireIDRemoteHost";
            this.radioButtonREmoteIDFireIDRemoteHost.Size = new System.Drawing.Size(215, 17);
            this.radioButtonREmoteIDFireIDRemoteHost.TabIndex = 48;
            this.radioButtonREmoteIDFireIDRemoteHost.TabStop = true;
            this.radioButtonREmoteIDFireIDRemoteHost.Tag = "8";
            this.radioButtonREmoteIDFireIDRemoteHost.Text = "USER RemoteID@FireID@RemoteHost";
            this.radioButtonREmoteIDFireIDRemoteHost.UseVisualStyleBackColor = true;
            // 
            // radioButtonRemoteIDRemoteHostFireID
            // 
            this.radioButtonRemoteIDRemoteHostFireID.AutoSize = true;
            this.radioButtonRemoteIDRemoteHostFireID.Location = new System.Drawing.Point(8, 258);
            this.radioButtonRemoteIDRemoteHostFireID.Name = "radioButtonRemoteIDRemoteHostFireID";
            this.radioButtonRemoteIDRemoteHostFireID.Size = new System.Drawing.Size(207, 17);
            this.radioButtonRemoteIDRemoteHostFireID.TabIndex = 47;
            this.radioButtonRemoteIDRemoteHostFireID.TabStop = true;
            this.radioButtonRemoteIDRemoteHostFireID.Tag = "7";
            this.radioButtonRemoteIDRemoteHostFireID.Text = "USER RemoteID@RemoteHost FireID";
            this.radioButtonRemoteIDRemoteHostFireID.UseVisualStyleBackColor = true;
            // 
            // radioButtonFireIDRemoteHost
            // 
            this.radioButtonFireIDRemoteHost.AutoSize = true;
            this.radioButtonFireIDRemoteHost.Location = new System.Drawing.Point(8, 235);
            this.radioButtonFireIDRemoteHost.Name = "radioButtonFireIDRemoteHost";
            this.radioButtonFireIDRemoteHost.Size = new System.Drawing.Size(156, 17);
            this.radioButtonFireIDRemoteHost.TabIndex = 46;
            this.radioButtonFireIDRemoteHost.TabStop = true;
            this.radioButtonFireIDRemoteHost.Tag = "6";
            this.radioButtonFireIDRemoteHost.Text = "USER FireID@RemoteHost";
            this.radioButtonFireIDRemoteHost.UseVisualStyleBackColor = true;
            // 
            // radioButtonRemoteIDRemoteHost
            // 
            this.radioButtonRemoteIDRemoteHost.AutoSize = true;
            this.radioButtonRemoteIDRemoteHost.Location = new System.Drawing.Point(8, 212);
            this.radioButtonRemoteIDRemoteHost.Name = "radioButtonRemoteIDRemoteHost";
            this.radioButtonRemoteIDRemoteHost.Size = new System.Drawing.Size(176, 17);
            this.radioButtonRemoteIDRemoteHost.TabIndex = 45;
            this.radioButtonRemoteIDRemoteHost.TabStop = true;
            this.radioButtonRemoteIDRemoteHost.Tag = "5";
            this.radioButtonRemoteIDRemoteHost.Text = "USER RemoteID@RemoteHost";
            this.radioButtonRemoteIDRemoteHost.UseVisualStyleBackColor = true;
            // 
            // radioButtonProxyOpen
            // 
            this.radioButtonProxyOpen.AutoSize = true;
            this.radioButtonProxyOpen.Location = new System.Drawing.Point(8, 189);
            this.radioButtonProxyOpen.Name = "radioButtonProxyOpen";
            this.radioButtonProxyOpen.Size = new System.Drawing.Size(80, 17);
            this.radioButtonProxyOpen.TabIndex = 44;
            this.radioButtonProxyOpen.TabStop = true;
            this.radioButtonProxyOpen.Tag = "4";
            this.radioButtonProxyOpen.Text = "Proxy Open";
            this.radioButtonProxyOpen.UseVisualStyleBackColor = true;
            // 
            // radioButtonUserAfterLogon
            // 
            this.radioButtonUserAfterLogon.AutoSize = true;
            this.radioButtonUserAfterLogon.Location = new System.Drawing.Point(8, 166);
            this.radioButtonUserAfterLogon.Name = "radioButtonUserAfterLogon";
            this.radioButtonUserAfterLogon.Size = new System.Drawing.Size(108, 17);
            this.radioButtonUserAfterLogon.TabIndex = 43;
            this.radioButtonUserAfterLogon.TabStop = true;
            this.radioButtonUserAfterLogon.Tag = "3";
            this.radioButtonUserAfterLogon.Text = "USER after logon";
            this.radioButtonUserAfterLogon.UseVisualStyleBackColor = true;
            // 
            // radioButtonSite
            // 
            this.radioButtonSite.AutoSize = true;
            this.radioButtonSite.Location = new System.Drawing.Point(8, 143);
            this.radioButtonSite.Name = "radioButtonSite";
            this.radioButtonSite.Size = new System.Drawing.Size(98, 17);
            this.radioButtonSite.TabIndex = 42;
            this.radioButtonSite.TabStop = true;
            this.radioButtonSite.Tag = "2";
            this.radioButtonSite.Text = "SITE hostname";
            this.radioButtonSite.UseVisualStyleBackColor = true;
            // 
            // radioButtonTransparent
            // 
            this.radioButtonTransparent.AutoSize = true;
            this.radioButtonTransparent.Location = new System.Drawing.Point(8, 120);
            this.radioButtonTransparent.Name = "radioButtonTransparent";
            this.radioButtonTransparent.Size = new System.Drawing.Size(85, 17);
            this.radioButtonTransparent.TabIndex = 41;
            this.radioButtonTransparent.Tag = "1";
            this.radioButtonTransparent.Text = "radioButton2";
            this.radioButtonTransparent.UseVisualStyleBackColor = true;
            // 
            // radioButtonnoProxy
            // 
            this.radioButtonnoProxy.AutoSize = true;
            this.radioButtonnoProxy.Checked = true;
            this.radioButtonnoProxy.Location = new System.Drawing.Point(8, 97);
            this.radioButtonnoProxy.Name = "radioButtonnoProxy";
            this.radioButtonnoProxy.Size = new System.Drawing.Size(85, 17);
            this.radioButtonnoProxy.TabIndex = 40;
            this.radioButtonnoProxy.TabStop = true;
            this.radioButtonnoProxy.Tag = "0";
            this.radioButtonnoProxy.Text = "radioButton1";
            this.radioButtonnoProxy.UseVisualStyleBackColor = true;
            this.radioButtonnoProxy.CheckedChanged += new System.EventHandler(this.radioButtonnoProxy_CheckedChanged);
            // 
            // textBoxProxyUser
            // 
            this.textBoxProxyUser.Location = new System.Drawing.Point(6, 65);
            this.textBoxProxyUser.Name = "textBoxProxyUser";
            this.textBoxProxyUser.Size = new System.Drawing.Size(144, 20);
            this.textBoxProxyUser.TabIndex = 38;
            this.textBoxProxyUser.Text = "anonymous";
            // 
            // textBoxProxyPassword
            // 
            this.textBoxProxyPassword.Location = new System.Drawing.Point(156, 65);
            this.textBoxProxyPassword.Name = "textBoxProxyPassword";
            this.textBoxProxyPassword.PasswordChar = '*';
            this.textBoxProxyPassword.Size = new System.Drawing.Size(152, 20);
            this.textBoxProxyPassword.TabIndex = 39;
            this.textBoxProxyPassword.Text = "µLeechFTP@domain.example";
            // 
            // labelPassword
            // 
            this.labelPassword.AutoSize = true;
            this.labelPassword.Location = new System.Drawing.Point(153, 49);
            this.labelPassword.Name = "labelPassword";
            this.labelPassword.Size = new System.Drawing.Size(35, 13);
            this.labelPassword.TabIndex = 37;
            this.labelPassword.Text = "label1";
            // 
            // labelUser
            // 
            this.labelUser.AutoSize = true;
            this.labelUser.Location = new System.Drawing.Point(3, 45);
            this.labelUser.Name = "labelUser";
            this.labelUser.Size = new System.Drawing.Size(35, 13);
            this.labelUser.TabIndex = 36;
            this.labelUser.Text = "label1";
            // 
            // textBoxProxyPort
            // 
            this.textBoxProxyPort.Location = new System.Drawing.Point(276, 19);
            this.textBoxProxyPort.MaxLength = 5;
            this.textBoxProxyPort.Name = "textBoxProxyPort";
            this.textBoxProxyPort.Size = new System.Drawing.Size(32, 20);
            this.textBoxProxyPort.TabIndex = 35;
            this.textBoxProxyPort.Text = "21";
            this.textBoxProxyPort.KeyPress += new System.Windows.Forms.KeyPressEventHandler(this.textBoxProxyPort_KeyPress);
            // 
            // labelPort
            // 
            this.labelPort.AutoSize = true;
            this.labelPort.Location = new System.Drawing.Point(273, 3);
            this.labelPort.Name = "labelPort";
            this.labelPort.Size = new System.Drawing.Size(35, 13);
            this.labelPort.TabIndex = 34;
            this.labelPort.Text = "label1";
            // 
            // textBoxProxyHost
            // 
            this.textBoxProxyHost.Location = new System.Drawing.Point(6, 19);
            this.textBoxProxyHost.Name = "textBoxProxyHost";
            this.textBoxProxyHost.Size = new System.Drawing.Size(264, 20);
            this.textBoxProxyHost.TabIndex = 33;
            // 
            // labelHost
            // 
            this.labelHost.AutoSize = true;
            this.labelHost.Location = new System.Drawing.Point(3, 3);
            this.labelHost.Name = "labelHost";
            this.labelHost.Size = new System.Drawing.Size(35, 13);
            this.labelHost.TabIndex = 32;
            this.labelHost.Text = "label1";
            // 
            // buttonOK
            // 
            this.buttonOK.DialogResult = System.Windows.Forms.DialogResult.OK;
            this.buttonOK.Location = new System.Drawing.Point(12, 356);
            this.buttonOK.Name = "buttonOK";
            this.buttonOK.Size = new System.Drawing.Size(75, 23);
            this.buttonOK.TabIndex = 17;
            this.buttonOK.Text = "button1";
            this.buttonOK.UseVisualStyleBackColor = true;
            // 
            // buttonCancel
            // 
            this.buttonCancel.DialogResult = System.Windows.Forms.DialogResult.Cancel;
            this.buttonCancel.Location = new System.Drawing.Point(267, 356);
            this.buttonCancel.Name = "buttonCancel";
            this.buttonCancel.Size = new System.Drawing.Size(75, 23);
            this.buttonCancel.TabIndex = 18;
            this.buttonCancel.Text = "button2";
            this.buttonCancel.UseVisualStyleBackColor = true;
            // 
            // openFileDialog1
            // 
            this.openFileDialog1.FileName = "openFileDialog1";
            this.openFileDialog1.Filter = "All file|*.*";
            this.openFileDialog1.FilterIndex = 0;
            // 
            // groupBoxWaitingTime
            // 
            this.groupBoxWaitingTime.Controls.Add(this.textBoxWaitingTime);
            this.groupBoxWaitingTime.Controls.Add(this.labelWaitingTimeDescritpion);
            this.groupBoxWaitingTime.Location = new System.Drawing.Point(9, 133);
            this.groupBoxWaitingTime.Name = "groupBoxWaitingTime";
            this.groupBoxWaitingTime.Size = new System.Drawing.Size(295, 99);
            this.groupBoxWaitingTime.TabIndex = 6;
            this.groupBoxWaitingTime.TabStop = false;
            this.groupBoxWaitingTime.Text = "groupBox1";
            this.groupBoxWaitingTime.Enter += new System.EventHandler(this.groupBoxWaitingTime_Enter);
            // 
            // labelWaitingTimeDescritpion
            // 
            this.labelWaitingTimeDescritpion.Location = new System.Drawing.Point(9, 23);
            this.labelWaitingTimeDescritpion.Name = "labelWaitingTimeDescritpion";
            this.labelWaitingTimeDescritpion.Size = new System.Drawing.Size(280, 44);
            this.labelWaitingTimeDescritpion.TabIndex = 0;
            this.labelWaitingTimeDescritpion.Text = "label1";
            // 
            // textBoxWaitingTime
            // 
            this.textBoxWaitingTime.Location = new System.Drawing.Point(6, 70);
            this.textBoxWaitingTime.Name = "textBoxWaitingTime";
            this.textBoxWaitingTime.Size = new System.Drawing.Size(56, 20);
            this.textBoxWaitingTime.TabIndex = 1;
            // 
            // FormSetting
            // 
            this.AutoScaleDimensions = new System.Drawing.SizeF(6F, 13F);
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
            this.ClientSize = new System.Drawing.Size(352, 387);
            this.Controls.Add(this.buttonCancel);
            this.Controls.Add(this.buttonOK);
            this.Controls.Add(this.tabControl1);
            this.FormBorderStyle = System.Windows.Forms.FormBorderStyle.FixedDialog;
            this.MaximizeBox = false;
            this.MinimizeBox = false;
            this.Name = "FormSetting";
            this.StartPosition = System.Windows.Forms.FormStartPosition.CenterParent;
            this.Text = "FormSetting";
            this.tabControl1.ResumeLayout(false);
            this.tabPageGeneral.ResumeLayout(false);
            this.tabPageGeneral.PerformLayout();
            this.tabPageConnection.ResumeLayout(false);
            this.tabPageConnection.PerformLayout();
            this.goupboxCaseOfFileName.ResumeLayout(false);
            this.tabPageFileType.ResumeLayout(false);
            this.groupBoxFileType.ResumeLayout(false);
            this.groupBoxFileType.PerformLayout();
            this.tabPageProxy.ResumeLayout(false);
            this.tabPageProxy.PerformLayout();
            this.groupBoxWaitingTime.ResumeLayout(false);
            this.groupBoxWaitingTime.PerformLayout();
            this.ResumeLayout(false);

        }

        #endregion

        private System.Windows.Forms.TabControl tabControl1;
        public System.Windows.Forms.TabPage tabPageGeneral;
        public System.Windows.Forms.TabPage tabPageConnection;
        public System.Windows.Forms.Button buttonOK;
        public System.Windows.Forms.Button buttonCancel;
        public System.Windows.Forms.TextBox textBoxIdleTimeOut;
        public System.Windows.Forms.Label labelIdleTimeOut;
        public System.Windows.Forms.TextBox textBoxConnectionTimeOut;
        public System.Windows.Forms.Label labelConnectionTimeOut;
        public System.Windows.Forms.Button buttonLogFont;
        public System.Windows.Forms.FontDialog fontDialog1;
        private System.Windows.Forms.Button buttonText;
        private System.Windows.Forms.Button button3;
        private System.Windows.Forms.Button button2;
        private System.Windows.Forms.Button button1;
        public System.Windows.Forms.Label labelText;
        public System.Windows.Forms.TextBox textBoxNormal;
        public System.Windows.Forms.TextBox textBoxServer;
        public System.Windows.Forms.Label labelServeur;
        public System.Windows.Forms.TextBox textBoxClient;
        public System.Windows.Forms.Label labelClient;
        public System.Windows.Forms.TextBox textBoxError;
        public System.Windows.Forms.Label labelError;
        private System.Windows.Forms.ColorDialog colorDialog1;
        public System.Windows.Forms.TabPage tabPageFileType;
        public System.Windows.Forms.GroupBox groupBoxFileType;
        public System.Windows.Forms.TextBox textBoxFileType;
        public System.Windows.Forms.Label labelFileType;
        public System.Windows.Forms.CheckBox checkBoxAMPM;
        public System.Windows.Forms.CheckBox checkBoxAffichertextSousBouton;
        public System.Windows.Forms.Label labelEditor;
        public System.Windows.Forms.TextBox textBoxEditor;
        private System.Windows.Forms.Button buttonBrowse;
        private System.Windows.Forms.OpenFileDialog openFileDialog1;
        public System.Windows.Forms.GroupBox goupboxCaseOfFileName;
        public System.Windows.Forms.ComboBox comboBoxCaseOfFileName;
        public System.Windows.Forms.TextBox textBoxProxyUser;
        public System.Windows.Forms.TextBox textBoxProxyPassword;
        public System.Windows.Forms.Label labelPassword;
        public System.Windows.Forms.Label labelUser;
        public System.Windows.Forms.TextBox textBoxProxyPort;
        public System.Windows.Forms.Label labelPort;
        public System.Windows.Forms.TextBox textBoxProxyHost;
        public System.Windows.Forms.Label labelHost;
        public System.Windows.Forms.TabPage tabPageProxy;
        public System.Windows.Forms.RadioButton radioButtonTransparent;
        public System.Windows.Forms.RadioButton radioButtonnoProxy;
        public System.Windows.Forms.RadioButton radioButtonUserAfterLogon;
        public System.Windows.Forms.RadioButton radioButtonSite;
        public System.Windows.Forms.RadioButton radioButtonRemoteIDRemoteHostFireID;
        public System.Windows.Forms.RadioButton radioButtonFireIDRemoteHost;
        public System.Windows.Forms.RadioButton radioButtonRemoteIDRemoteHost;
        public System.Windows.Forms.RadioButton radioButtonProxyOpen;
        public System.Windows.Forms.RadioButton radioButtonREmoteIDFireIDRemoteHost;
        public System.Windows.Forms.GroupBox groupBoxWaitingTime;
        public System.Windows.Forms.Label labelWaitingTimeDescritpion;
        public System.Windows.Forms.TextBox textBoxWaitingTime;
    }
}
