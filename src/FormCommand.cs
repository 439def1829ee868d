using System;
using System.Windows.Forms;

namespace µLeechDotNet
{
    /// <summary>
    /// Asks for one line of text: a raw FTP command, a folder to make or a new name. OK closes
    /// with DialogResult.OK and the caller reads textBoxCmd.
    /// </summary>
    public partial class FormCommand : Form
    {
        public FormCommand()
        {
            InitializeComponent();
        }
    }
}
