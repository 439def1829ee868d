namespace µLeechDotNet
{
    partial class FormTimer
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
            this.labelActualTime = new System.Windows.Forms.Label();
            this.labelStartTime = new System.Windows.Forms.Label();
            this.textBoxDate = new System.Windows.Forms.TextBox();
            this.textBoxHour = new System.Windows.Forms.TextBox();
            this.checkBoxLogOut = new System.Windows.Forms.CheckBox();
            this.buttonStart = new System.Windows.Forms.Button();
            this.buttonCancel = new System.Windows.Forms.Button();
            this.SuspendLayout();
            // 
            // labelActualTime
            // 
            this.labelActualTime.AutoSize = true;
            this.labelActualTime.Location = new System.Drawing.Point(10, 9);
            this.labelActualTime.Name = "labelActualTime";
            this.labelActualTime.Size = new System.Drawing.Size(35, 13);
            this.labelActualTime.TabIndex = 5;
            this.labelActualTime.Text = "label1";
            // 
            // labelStartTime
            // 
            this.labelStartTime.AutoSize = true;
            this.labelStartTime.Location = new System.Drawing.Point(10, 32);
            this.labelStartTime.Name = "labelStartTime";
            this.labelStartTime.Size = new System.Drawing.Size(35, 13);
            this.labelStartTime.TabIndex = 6;
            this.labelStartTime.Text = "label1";
            // 
            // textBoxDate
            // 
            this.textBoxDate.Location = new System.Drawing.Point(13, 48);
            this.textBoxDate.Name = "textBoxDate";
            this.textBoxDate.Size = new System.Drawing.Size(90, 20);
            this.textBoxDate.TabIndex = 0;
            // 
            // textBoxHour
            // 
            this.textBoxHour.Location = new System.Drawing.Point(109, 48);
            this.textBoxHour.Name = "textBoxHour";
            this.textBoxHour.Size = new System.Drawing.Size(50, 20);
            this.textBoxHour.TabIndex = 1;
            // 
            // checkBoxLogOut
            // 
            this.checkBoxLogOut.AutoSize = true;
            this.checkBoxLogOut.Location = new System.Drawing.Point(13, 78);
            this.checkBoxLogOut.Name = "checkBoxLogOut";
            this.checkBoxLogOut.Size = new System.Drawing.Size(80, 17);
            this.checkBoxLogOut.TabIndex = 2;
            this.checkBoxLogOut.Text = "checkBox1";
            this.checkBoxLogOut.UseVisualStyleBackColor = true;
            // 
            // buttonStart
            // 
            this.buttonStart.DialogResult = System.Windows.Forms.DialogResult.OK;
            this.buttonStart.Location = new System.Drawing.Point(13, 105);
            this.buttonStart.Name = "buttonStart";
            this.buttonStart.Size = new System.Drawing.Size(75, 23);
            this.buttonStart.TabIndex = 3;
            this.buttonStart.Text = "button1";
            this.buttonStart.UseVisualStyleBackColor = true;
            // 
            // buttonCancel
            // 
            this.buttonCancel.DialogResult = System.Windows.Forms.DialogResult.Cancel;
            this.buttonCancel.Location = new System.Drawing.Point(159, 105);
            this.buttonCancel.Name = "buttonCancel";
            this.buttonCancel.Size = new System.Drawing.Size(75, 23);
            this.buttonCancel.TabIndex = 4;
            this.buttonCancel.Text = "button2";
            this.buttonCancel.UseVisualStyleBackColor = true;
            // 
            // FormTimer
            // 
            this.AcceptButton = this.buttonStart;
            this.CancelButton = this.buttonCancel;
            this.AutoScaleDimensions = new System.Drawing.SizeF(6F, 13F);
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
            this.ClientSize = new System.Drawing.Size(247, 137);
            this.Controls.Add(this.labelActualTime);
            this.Controls.Add(this.labelStartTime);
            this.Controls.Add(this.textBoxDate);
            this.Controls.Add(this.textBoxHour);
            this.Controls.Add(this.checkBoxLogOut);
            this.Controls.Add(this.buttonStart);
            this.Controls.Add(this.buttonCancel);
            this.FormBorderStyle = System.Windows.Forms.FormBorderStyle.FixedDialog;
            this.MaximizeBox = false;
            this.MinimizeBox = false;
            this.Name = "FormTimer";
            this.StartPosition = System.Windows.Forms.FormStartPosition.CenterParent;
            this.Text = "FormTimer";
            this.ResumeLayout(false);
            this.PerformLayout();

        }

        #endregion

        public System.Windows.Forms.Label labelActualTime;
        public System.Windows.Forms.Label labelStartTime;
        public System.Windows.Forms.TextBox textBoxDate;
        public System.Windows.Forms.TextBox textBoxHour;
        public System.Windows.Forms.CheckBox checkBoxLogOut;
        public System.Windows.Forms.Button buttonStart;
        public System.Windows.Forms.Button buttonCancel;
    }
}
