using System;
using System.Windows.Forms;

namespace µLeechDotNet
{
    /// <summary>
    /// The login dialog: the bookmark dialog with its host, port, user, password, remote folder
    /// and personal/anonymous choice, without the bookmark name.
    /// </summary>
    public partial class FormLogin : FormBookmarkAddModify
    {
        public FormLogin()
        {
            InitializeComponent();
        }
    }
}
