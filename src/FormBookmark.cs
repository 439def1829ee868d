/*
 * Lists, adds, edits, deletes and opens connection bookmarks stored as subkeys of
 * HKEY_CURRENT_USER under CHEMIN_BOOKMARK, each holding User, Port, Host, Password and RootDir
 * values. The caller sets both registry paths and the localized strings before showing the form,
 * and reads User, Port, Host, Password and RootDirectory once it closes with DialogResult.OK. Load
 * fills the list from the subkey names, Shown restores the window bounds saved under
 * CHEMIN_REGISTRE, and FormClosing writes them back.
 */
using System;
using System.Drawing;
using System.ComponentModel;
using System.Windows.Forms;
using System.Net.Sockets;
using Microsoft.Win32;

namespace µLeechDotNet
{
	/// <summary>
	/// Description résumée de FormBookmark.
	/// </summary>
	public class FormBookmark : System.Windows.Forms.Form
	{
		/// <summary>
		/// CHEMIN_REGISTRE is the key for this window's saved position and size; CHEMIN_BOOKMARK is
		/// the parent key whose subkeys are the bookmarks. Both must be set before Load runs.
		/// </summary>
		public string CHEMIN_REGISTRE="";
		public string CHEMIN_BOOKMARK="";

		/// <summary>
		/// Filled only by Connect; Port stays -1 and the strings empty if the form closes any other
		/// way.
		/// </summary>
		public string User="";
		public string Password="";
		public string Host="";
		public int Port= -1;
		public string RootDirectory="";

		/// <summary>
		/// buttonClose carries DialogResult.Cancel, so the caller sees OK only when Connect
		/// succeeds.
		/// </summary>
		public System.Windows.Forms.Button buttonClose;
		public System.Windows.Forms.Button buttonAdd;
		public System.Windows.Forms.Button buttonModify;
		public System.Windows.Forms.Button buttonConnect;
		private System.Windows.Forms.Panel panel1;
		public System.Windows.Forms.Button buttonDelete;
		/// <summary>
		/// Rows are bookmark subkey names; several rows can be selected, which buttonDelete_Click
		/// removes together, while Connect and ModifyBookmark use only the first selected row.
		/// </summary>
		public System.Windows.Forms.ListBox listBoxBookmark;
        #region Component Designer generated code
		/// <summary>
		/// Variable nécessaire au concepteur.
		/// </summary>
		private System.ComponentModel.IContainer components = null;

		/// <summary>
		/// Nettoyage des ressources utilisées.
		/// </summary>
		protected override void Dispose( bool disposing )
		{
			if( disposing )
			{
				if(components != null)
				{
					components.Dispose();
				}
			}
			base.Dispose( disposing );
		}

		/// <summary>
		/// Méthode requise pour la prise en charge du concepteur - ne modifiez pas
		/// le contenu de cette méthode avec l'éditeur de code.
		/// </summary>
		private void InitializeComponent()
		{
            System.ComponentModel.ComponentResourceManager resources = new System.ComponentModel.ComponentResourceManager(typeof(FormBookmark));
            this.buttonClose = new System.Windows.Forms.Button();
            this.buttonAdd = new System.Windows.Forms.Button();
            this.buttonModify = new System.Windows.Forms.Button();
            this.buttonConnect = new System.Windows.Forms.Button();
            this.panel1 = new System.Windows.Forms.Panel();
            this.buttonDelete = new System.Windows.Forms.Button();
            this.listBoxBookmark = new System.Windows.Forms.ListBox();
            this.panel1.SuspendLayout();
            this.SuspendLayout();
            // 
            // buttonClose
            // 
            this.buttonClose.DialogResult = System.Windows.Forms.DialogResult.Cancel;
            this.buttonClose.Location = new System.Drawing.Point(3, 231);
            this.buttonClose.Name = "buttonClose";
            this.buttonClose.Size = new System.Drawing.Size(75, 23);
            this.buttonClose.TabIndex = 1;
            this.buttonClose.Text = "buttonClose";
            this.buttonClose.UseVisualStyleBackColor = true;
            // 
            // buttonAdd
            // 
            this.buttonAdd.Location = new System.Drawing.Point(3, 58);
            this.buttonAdd.Name = "buttonAdd";
            this.buttonAdd.Size = new System.Drawing.Size(75, 23);
            this.buttonAdd.TabIndex = 3;
            this.buttonAdd.Text = "buttonAdd";
            this.buttonAdd.UseVisualStyleBackColor = true;
            this.buttonAdd.Click += new System.EventHandler(this.buttonAdd_Click);
            // 
            // buttonModify
            // 
            this.buttonModify.Location = new System.Drawing.Point(3, 87);
            this.buttonModify.Name = "buttonModify";
            this.buttonModify.Size = new System.Drawing.Size(75, 23);
            this.buttonModify.TabIndex = 4;
            this.buttonModify.Text = "buttonModify";
            this.buttonModify.UseVisualStyleBackColor = true;
            this.buttonModify.Click += new System.EventHandler(this.buttonModify_Click);
            // 
            // buttonConnect
            // 
            this.buttonConnect.Location = new System.Drawing.Point(3, 12);
            this.buttonConnect.Name = "buttonConnect";
            this.buttonConnect.Size = new System.Drawing.Size(75, 23);
            this.buttonConnect.TabIndex = 5;
            this.buttonConnect.Text = "buttonConnect";
            this.buttonConnect.UseVisualStyleBackColor = true;
            this.buttonConnect.Click += new System.EventHandler(this.buttonConnect_Click);
            // 
            // panel1
            // 
            this.panel1.Controls.Add(this.buttonDelete);
            this.panel1.Controls.Add(this.buttonClose);
            this.panel1.Controls.Add(this.buttonModify);
            this.panel1.Controls.Add(this.buttonConnect);
            this.panel1.Controls.Add(this.buttonAdd);
            this.panel1.Dock = System.Windows.Forms.DockStyle.Right;
            this.panel1.Location = new System.Drawing.Point(522, 0);
            this.panel1.Name = "panel1";
            this.panel1.Size = new System.Drawing.Size(82, 266);
            this.panel1.TabIndex = 6;
            // 
            // buttonDelete
            // 
            this.buttonDelete.Location = new System.Drawing.Point(3, 116);
            this.buttonDelete.Name = "buttonDelete";
            this.buttonDelete.Size = new System.Drawing.Size(75, 23);
            this.buttonDelete.TabIndex = 6;
            this.buttonDelete.Text = "buttonDelete";
            this.buttonDelete.UseVisualStyleBackColor = true;
            this.buttonDelete.Click += new System.EventHandler(this.buttonDelete_Click);
            // 
            // listBoxBookmark
            // 
            this.listBoxBookmark.Dock = System.Windows.Forms.DockStyle.Fill;
            this.listBoxBookmark.FormattingEnabled = true;
            this.listBoxBookmark.Location = new System.Drawing.Point(0, 0);
            this.listBoxBookmark.Name = "listBoxBookmark";
            this.listBoxBookmark.SelectionMode = System.Windows.Forms.SelectionMode.MultiExtended;
            this.listBoxBookmark.Size = new System.Drawing.Size(522, 264);
            this.listBoxBookmark.TabIndex = 7;
            this.listBoxBookmark.MouseDoubleClick += new System.Windows.Forms.MouseEventHandler(this.listBoxBookmark_MouseDoubleClick);
            // 
            // FormBookmark
            // 
            this.AutoScaleDimensions = new System.Drawing.SizeF(6F, 13F);
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
            this.ClientSize = new System.Drawing.Size(604, 266);
            this.Controls.Add(this.listBoxBookmark);
            this.Controls.Add(this.panel1);
            this.Icon = ((System.Drawing.Icon)(resources.GetObject("$this.Icon")));
            this.Name = "FormBookmark";
            this.StartPosition = System.Windows.Forms.FormStartPosition.CenterParent;
            this.Text = "FormBookmark";
            this.Load += new System.EventHandler(this.FormBookmark_Load);
            this.Shown += new System.EventHandler(this.FormBookmark_Shown);
            this.FormClosing += new System.Windows.Forms.FormClosingEventHandler(this.FormBookmark_FormClosing);
            this.panel1.ResumeLayout(false);
            this.ResumeLayout(false);

		}

        /// <summary>
        /// Localized texts assigned by the caller and copied into the add/modify dialog and the
        /// message boxes.
        /// </summary>
        public string LoginConnectingTo;
        public string CancelText;
        public string Ok;
        public string LoginUser;
        public string LoginPort;
        public string LoginHost;
        public string LoginPassword;
        public string LoginRemoteDirectory;
        public string LoginPersonnal;
        public string LoginAnonymous;
        public string BookmarkName;
        public string Question;
        public string BookmarkAlreadyExist;
        public string BookMarkDelete;
        public string YouMustSelectAConnection;
        public string Error;
		#endregion

		public FormBookmark()
		{
			//
			// Requis pour la prise en charge du concepteur Windows Forms
			//
			InitializeComponent();
		}

		/// <summary>
		/// Reads the selected bookmark into the public result fields and closes the form with OK. A
		/// missing Port value becomes 2, and the int cast needs Port stored as a DWord, as the add
		/// and modify paths write it. If the subkey is gone, the form stays open and nothing
		/// changes.
		/// </summary>
		private void Connect()
		{
			RegistryKey rKey=Registry.CurrentUser.OpenSubKey(CHEMIN_BOOKMARK+"\\"+listBoxBookmark.SelectedItem);

			if(rKey!=null)
			{
				User=(string)rKey.GetValue("User", "", RegistryValueOptions.None);
				Port=(int)rKey.GetValue("Port", 2, RegistryValueOptions.None);
				Host=(string)rKey.GetValue("Host", "", RegistryValueOptions.None);
				Password=(string)rKey.GetValue("Password", "", RegistryValueOptions.None);
				RootDirectory=(string)rKey.GetValue("RootDir", "", RegistryValueOptions.None);
        	
				rKey.Close();

				DialogResult=DialogResult.OK;
				Close();
			}
		}

		private void buttonConnect_Click(object sender, System.EventArgs e)
		{
			if (listBoxBookmark.SelectedItems.Count>0)
				Connect();
            else
				MessageBox.Show(YouMustSelectAConnection, Error, MessageBoxButtons.OK, MessageBoxIcon.Error);
		}

		/// <summary>
		/// CreateSubKey makes the bookmark parent key if it is absent, so a first run shows an
		/// empty list instead of failing.
		/// </summary>
		private void FormBookmark_Load(object sender, System.EventArgs e)
		{
			RegistryKey rKey=Registry.CurrentUser.CreateSubKey(CHEMIN_BOOKMARK);

			if(rKey!=null)
			{
				string[] sousSection=rKey.GetSubKeyNames();
        
				for (int i=0;i<sousSection.Length;i++)
					listBoxBookmark.Items.Add(sousSection[i]);
				rKey.Close();
			}
		}

		/// <summary>
		/// After OK in the dialog, an existing bookmark of the same name prompts the user: No
		/// writes nothing, while Yes overwrites its values in place because CreateSubKey opens the
		/// existing key.
		/// </summary>
		private void buttonAdd_Click(object sender, System.EventArgs e)
		{
			FormBookmarkAddModify f=new FormBookmarkAddModify();
			
			bool existe=false;

			f.Text=LoginConnectingTo;
			f.buttonCancel.Text=CancelText;
			f.buttonOK.Text=Ok;
			f.labelUser.Text=LoginUser;
			f.labelPort.Text=LoginPort;
			f.labelHost.Text=LoginHost;
			f.labelPassword.Text=LoginPassword;
			f.labelRemoteDirectory.Text=LoginRemoteDirectory;
			f.radioButtonPersonnal.Text=LoginPersonnal;
			f.radioButtonAnonymous.Text=LoginAnonymous;
			f.labelName.Text=BookmarkName;

			if (f.ShowDialog()==DialogResult.OK)
			{
				RegistryKey rKey;

				rKey=Registry.CurrentUser.OpenSubKey(CHEMIN_BOOKMARK+"\\"+f.textBoxName.Text);
				if (rKey!=null)
				{
					if(MessageBox.Show(BookmarkAlreadyExist, Question, MessageBoxButtons.YesNo, MessageBoxIcon.Question)==DialogResult.No)
					{
						existe=true;
					}
					rKey.Close();
				}
				
				if(!existe)
				{
					rKey=Registry.CurrentUser.CreateSubKey(CHEMIN_BOOKMARK+"\\"+f.textBoxName.Text);
			        
					if(rKey!=null)
					{
						rKey.SetValue("User", f.textBoxUser.Text, RegistryValueKind.String);
						int i=-1;
						// TryParse sets i to 0 when it fails, so a port of "abc" is stored as 0
						// and "21" as 21; the -1 start value never survives.
						Int32.TryParse(f.textBoxPort.Text, out i);
						rKey.SetValue("Port", i, RegistryValueKind.DWord);
						rKey.SetValue("Host", f.textBoxHost.Text, RegistryValueKind.String);
						rKey.SetValue("Password", f.textBoxPassword.Text, RegistryValueKind.String);
						rKey.SetValue("RootDir", f.textBoxRemoteDirectory.Text, RegistryValueKind.String);
						// A name that came from an overwrite is listed already.
						if (!listBoxBookmark.Items.Contains(f.textBoxName.Text))
							listBoxBookmark.Items.Add(f.textBoxName.Text);
			        
						rKey.Close();
					}
				}
			}
		}
        /// <summary>
        /// Prefills the dialog from the selected bookmark, then saves under the name in the dialog.
        /// A rename deletes the old subkey and updates the list before the values are written under
        /// the new name; if the user declines to overwrite another bookmark, existe stays true and
        /// nothing is changed.
        /// </summary>
        private void ModifyBookmark()
        {
            FormBookmarkAddModify f = new FormBookmarkAddModify();
            
			int port;
			bool existe = false;
            
			f.Text = LoginConnectingTo;
			f.buttonCancel.Text = CancelText;
			f.buttonOK.Text = Ok;
			f.labelUser.Text = LoginUser;
			f.labelPort.Text = LoginPort;
			f.labelHost.Text = LoginHost;
			f.labelPassword.Text = LoginPassword;
			f.labelRemoteDirectory.Text = LoginRemoteDirectory;
			f.radioButtonPersonnal.Text = LoginPersonnal;
			f.radioButtonAnonymous.Text = LoginAnonymous;
			f.labelName.Text = BookmarkName;

            RegistryKey rKey = Registry.CurrentUser.OpenSubKey(CHEMIN_BOOKMARK + "\\" + listBoxBookmark.SelectedItem);
            if (rKey != null)
            {
                f.textBoxName.Text = listBoxBookmark.SelectedItem.ToString();
                f.textBoxUser.Text = (string)rKey.GetValue("User", "", RegistryValueOptions.None);
                // Missing Port shows as 2, the same default that Connect uses.
                port = (int)rKey.GetValue("Port", 2, RegistryValueOptions.None);
                f.textBoxPort.Text = port.ToString();
                f.textBoxHost.Text = (string)rKey.GetValue("Host", "", RegistryValueOptions.None);
                f.textBoxPassword.Text = (string)rKey.GetValue("Password", "", RegistryValueOptions.None);
                f.textBoxRemoteDirectory.Text = (string)rKey.GetValue("RootDir", "", RegistryValueOptions.None);
                rKey.Close();
            }

            if (f.ShowDialog() == DialogResult.OK)
            {
                //cas où le nom à changé
                if (listBoxBookmark.SelectedItem.ToString() != f.textBoxName.Text)
                {
                    //si le bookmark avec le nom spécifié existe déjà
                    rKey = Registry.CurrentUser.OpenSubKey(CHEMIN_BOOKMARK + "\\" + f.textBoxName.Text);
                    if (rKey != null)
                    {
                        if (MessageBox.Show(BookmarkAlreadyExist, Question, MessageBoxButtons.YesNo, MessageBoxIcon.Question) == DialogResult.No)
                        {
                            existe = true;
                        }
                        rKey.Close();
                    }

                    if (!existe)
                    {
                        // The old subkey is removed first; the values are then written under the
                        // new name by the block below.
                        Registry.CurrentUser.DeleteSubKeyTree(CHEMIN_BOOKMARK + "\\" + listBoxBookmark.SelectedItem.ToString());
                        // Renamed over an existing bookmark, the row of the old name goes.
                        if (listBoxBookmark.Items.Contains(f.textBoxName.Text))
                            listBoxBookmark.Items.RemoveAt(listBoxBookmark.SelectedIndex);
                        else
                            listBoxBookmark.Items[listBoxBookmark.SelectedIndex] = f.textBoxName.Text;
                    }
                }

                if (!existe)
                {
                    rKey = Registry.CurrentUser.CreateSubKey(CHEMIN_BOOKMARK + "\\" + f.textBoxName.Text);

                    if (rKey != null)
                    {
                        rKey.SetValue("User", f.textBoxUser.Text, RegistryValueKind.String);
                        port = -1;
                        // As when adding, unparsable text is stored as port 0.
                        Int32.TryParse(f.textBoxPort.Text, out port);
                        rKey.SetValue("Port", port, RegistryValueKind.DWord);
                        rKey.SetValue("Host", f.textBoxHost.Text, RegistryValueKind.String);
                        rKey.SetValue("Password", f.textBoxPassword.Text, RegistryValueKind.String);
                        rKey.SetValue("RootDir", f.textBoxRemoteDirectory.Text, RegistryValueKind.String);
                        rKey.Close();
                    }
                }
            }
        }
		private void buttonModify_Click(object sender, System.EventArgs e)
		{
			// With no bookmark selected the lookup would open the bookmark root key.
			if (listBoxBookmark.SelectedItems.Count>0)
				ModifyBookmark();
			else
				MessageBox.Show(YouMustSelectAConnection, Error, MessageBoxButtons.OK, MessageBoxIcon.Error);
		}

		private void listBoxBookmark_MouseDoubleClick(object sender, System.Windows.Forms.MouseEventArgs e)
		{
			// A double-click that leaves no bookmark selected, below the items, connects nowhere.
			if (listBoxBookmark.SelectedItems.Count>0)
				Connect();
		}

		/// <summary>
		/// Always re-reads SelectedItems[0] because removing a row also removes it from the
		/// selection, and the loop ends once none is left. With nothing selected the question is
		/// still asked but nothing is removed.
		/// </summary>
		private void buttonDelete_Click(object sender, System.EventArgs e)
		{
			if(MessageBox.Show(BookMarkDelete, Question, MessageBoxButtons.YesNo, MessageBoxIcon.Question)==DialogResult.Yes)
			{
				while(listBoxBookmark.SelectedItems.Count>0)
				{
					Registry.CurrentUser.DeleteSubKeyTree(CHEMIN_BOOKMARK+"\\"+listBoxBookmark.SelectedItems[0]);
					listBoxBookmark.Items.Remove(listBoxBookmark.SelectedItems[0]);
				}
			}
		}

		/// <summary>
		/// Saves the location, the size and a 1/0 maximized flag as DWords, which Shown reads back
		/// on the next opening.
		/// </summary>
		private void FormBookmark_FormClosing(object sender, System.Windows.Forms.FormClosingEventArgs e)
		{
			RegistryKey rKey;
			rKey=Registry.CurrentUser.CreateSubKey(CHEMIN_REGISTRE);
            
			if (rKey!=null)
			{
				rKey.SetValue("BookmarkTop", Location.Y, RegistryValueKind.DWord);
				rKey.SetValue("BookmarkLeft", Location.X, RegistryValueKind.DWord);
				rKey.SetValue("BookmarkWidth", Size.Width, RegistryValueKind.DWord);
				rKey.SetValue("BookmarkHeight", Size.Height, RegistryValueKind.DWord);
				int WindowState;
				if(this.WindowState== FormWindowState.Maximized)
					WindowState=1;
				else
					WindowState=0;
				rKey.SetValue("BookmarkWindowState", WindowState, RegistryValueKind.DWord);
				rKey.Close();
			}
		}

		/// <summary>
		/// Restores the saved bounds and clamps them to the current screen's working area. A top or
		/// left outside that area becomes 0. A width wider than the area is cut to the area width
		/// minus left; if that leaves under 50, the form spans the full width from 0. For example,
		/// width 2000, left 1900 and area width 1920 gives 20, then left 0 and width 1920. Height
		/// is handled the same way. Any exception, such as a null Owner or a non-DWord value, is
		/// swallowed and the form keeps its opening position.
		/// </summary>
		private void FormBookmark_Shown(object sender, System.EventArgs e)
		{
			RegistryKey rKey=Registry.CurrentUser.OpenSubKey(CHEMIN_REGISTRE);
			if (rKey!=null)
			{
				try
				{
					// The defaults are computed on every call, so Owner is needed even when saved
					// values exist; they centre a 300-pixel window on the owner.
					int top=(int)rKey.GetValue("BookmarkTop", Owner.Top+(Owner.Height-300)/2, RegistryValueOptions.None);
					int left=(int)rKey.GetValue("BookmarkLeft", Owner.Left+(Owner.Width-300)/2, RegistryValueOptions.None);
					int width=(int)rKey.GetValue("BookmarkWidth", 300, RegistryValueOptions.None);
					int height=(int)rKey.GetValue("BookmarkHeight", 300, RegistryValueOptions.None);
					int WindowState=(int)rKey.GetValue("BookmarkWindowState", 0, RegistryValueOptions.None);

					Rectangle workingArea=Screen.GetWorkingArea(this);
					if(top>workingArea.Bottom || top<workingArea.Top)
						top=0;
					if(left>workingArea.Right || left<workingArea.Left)
						left=0;
					if(width>workingArea.Width)
					{
						width=workingArea.Width-left;
						if(width<50)
						{
							left=0;
							width=workingArea.Width;
						}
					}
					if(height>workingArea.Height)
					{
						height=workingArea.Height-top;
						if(height<50)
						{
							top=0;
							height=workingArea.Height;
						}
					}
					this.SetBounds(left, top, width, height);
					if(WindowState==1)
						this.WindowState=FormWindowState.Maximized;
				}
				catch{}
				rKey.Close();
			}
		}
	}
}
