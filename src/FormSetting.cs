/*
 * Code-behind for the settings dialog, covering the log font, four colour swatches, the editor
 * path and the proxy fields. The four colour buttons share one ColorDialog: each opens it on its
 * swatch's current back colour and writes the result back only on OK. Timeout and port boxes
 * accept only digits and backspace. Checking the no-proxy option disables the proxy host, port,
 * user and password boxes, and unchecking it enables them again.
 */
using System;
using System.Drawing;
using System.Windows.Forms;
using µLeechDotNet.Properties;

namespace µLeechDotNet
{
    public partial class FormSetting : Form
    {
        /// <summary>
        /// Text placed before " (*.exe)" in the browse filter. It stays empty unless set from
        /// outside the form, as does AllFiles.
        /// </summary>
        public string ExecutableFiles = "";
        public string AllFiles="";


        public FormSetting()
        {
            InitializeComponent();
        }

        /// <summary>
        /// Gestion des entrees
        /// </summary>
        /// <param name="sender"></param>
        /// <param name="e"></param>
        private void textBoxPort_KeyPress(object sender, KeyPressEventArgs e)
        {
            // Any key other than '0' to '9' or backspace (code 8) is replaced with character 0.
            if (e.KeyChar < '0' || e.KeyChar>'9')
                if (e.KeyChar != 8)
                    e.KeyChar = (char)0;

        }

        private void buttonLogFont_Click(object sender, EventArgs e)
        {
            fontDialog1.ShowDialog();
        }

        private void buttonText_Click(object sender, EventArgs e)
        {
            // Opening the dialog on the current colour means Cancel keeps the existing choice.
            colorDialog1.Color=textBoxNormal.BackColor ;
            if (colorDialog1.ShowDialog() == DialogResult.OK)
                textBoxNormal.BackColor = colorDialog1.Color;
        }

        private void button1_Click(object sender, EventArgs e)
        {
            colorDialog1.Color = textBoxError.BackColor;
            if (colorDialog1.ShowDialog() == DialogResult.OK)
                textBoxError.BackColor = colorDialog1.Color;

        }

        private void button2_Click(object sender, EventArgs e)
        {
            colorDialog1.Color = textBoxClient.BackColor;
            if (colorDialog1.ShowDialog() == DialogResult.OK)
                textBoxClient.BackColor = colorDialog1.Color;

        }

        private void button3_Click(object sender, EventArgs e)
        {
            colorDialog1.Color = textBoxServer.BackColor;
            if (colorDialog1.ShowDialog() == DialogResult.OK)
                textBoxServer.BackColor = colorDialog1.Color;

        }

        private void buttonBrowse_Click(object sender, EventArgs e)
        {
            openFileDialog1.FileName = textBoxEditor.Text;
            // With AllFiles "All" and ExecutableFiles "Programs", a non-Unix system gets "Programs
            // (*.exe)|*.exe|All (*.*)|*.*". On Unix only the all-files entry remains.
            openFileDialog1.Filter = AllFiles + " (*.*)|*.*";
            if (Environment.OSVersion.Platform!=PlatformID.Unix ) 
                openFileDialog1.Filter = ExecutableFiles+" (*.exe)|*.exe|"+openFileDialog1.Filter;
            if (openFileDialog1.ShowDialog() == DialogResult.OK)
                textBoxEditor.Text = openFileDialog1.FileName;

        }

        private void radioButtonnoProxy_CheckedChanged(object sender, EventArgs e)
        {
            // Only the no-proxy button has this handler. Selecting another option unchecks it,
            // which raises this event and enables the fields.
            if ((sender as RadioButton).Checked)
            {
                textBoxProxyHost.Enabled =false;
                textBoxProxyUser.Enabled = false;
                textBoxProxyPort.Enabled = false;
                textBoxProxyPassword.Enabled = false;
            }
            else
            {
                textBoxProxyHost.Enabled = true;
                textBoxProxyUser.Enabled = true;
                textBoxProxyPort.Enabled = true;
                textBoxProxyPassword.Enabled = true;

            }
            

        }

        /// <summary>
        /// This is the same filter as textBoxPort_KeyPress. MaxLength 5 limits the port to five
        /// characters.
        /// </summary>
        private void textBoxProxyPort_KeyPress(object sender, KeyPressEventArgs e)
        {
            if (e.KeyChar < '0' || e.KeyChar > '9')
                if (e.KeyChar != 8)
                    e.KeyChar = (char)0;

        }

        private void groupBoxWaitingTime_Enter(object sender, EventArgs e)
        {

        }
    }
}
