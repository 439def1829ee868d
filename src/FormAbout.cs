using System;
using System.Windows.Forms;

namespace µLeechDotNet
{
    /// <summary>
    /// Shows the language of the texts and its author.
    /// </summary>
    public partial class FormAbout : Form
    {
        public FormAbout()
        {
            InitializeComponent();
        }
    }
}
