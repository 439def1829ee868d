using System;
using System.Windows.Forms;

namespace µLeechDotNet
{
    /// <summary>
    /// Asks for the date (dd/MM/yyyy) and hour (HH:mm) at which the queued transfers start, and
    /// whether to log out at the end. Start closes with DialogResult.OK.
    /// </summary>
    public partial class FormTimer : Form
    {
        public FormTimer()
        {
            InitializeComponent();
        }
    }
}
