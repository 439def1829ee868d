/*
 * Input rules for the bookmark dialog. The port box accepts only digits, clearing the personal
 * option fills anonymous login defaults, and slashes are kept out of the bookmark name.
 */
using System;
using System.Windows.Forms;

namespace µLeechDotNet
{
    public partial class FormBookmarkAddModify : Form
    {
        public FormBookmarkAddModify()
        {
            InitializeComponent();
        }

        /// <summary>
        /// Digits and backspace pass; any other key's character is replaced by '\0'.
        /// </summary>
        private void textBoxPort_KeyPress(object sender, KeyPressEventArgs e)
        {
            if (!(e.KeyChar >= '0' && e.KeyChar <= '9'))
            {
                if (e.KeyChar != (char)'\b')
                {
                    e.KeyChar = '\0';
                }
            }
        }

        /// <summary>
        /// Runs on both check and uncheck. Rechecking masks the password again but keeps the
        /// anonymous values.
        /// </summary>
        private void radioButtonPersonnal_CheckedChanged(object sender, EventArgs e)
        {
            if (!(sender as RadioButton).Checked)
            {
                textBoxUser.Text = "anonymous";
                textBoxPassword.PasswordChar = '\0';
                textBoxPassword.Text = "my_e_mail@mydomain.com";
            }
            else
            {
                textBoxPassword.PasswordChar = '*';
            }
        }

        /// <summary>
        /// Both slash characters are blocked.
        /// </summary>
        private void textBoxName_KeyPress(object sender, System.Windows.Forms.KeyPressEventArgs e)
        {
            if ((e.KeyChar == '/') || (e.KeyChar == '\\'))
            {
                e.KeyChar = '\0';
            }
        }
    }
}
