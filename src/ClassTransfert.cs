using System;
using System.Windows.Forms;

namespace µLeechDotNet
{
	/// <summary>
	/// Plain record of one queued transfer: its row in the transfer view, the local base folder and
	/// subfolder, the local name, the direction, and the remote base folder and name.
	/// </summary>
	class ClassTransfert
	{
		public ListViewItem lv;
		public string BaseDirectory;
		public string Directory;
		public string FileName;
		public bool upload;
		public string RemoteBaseDirectory;
		public string RemoteFileName;

	}
}
