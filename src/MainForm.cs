/*
 * Runs the main window of an FTP client: local files on the left, remote files on the right, a
 * transfer queue below them and a coloured protocol log on a second tab. Every network action goes
 * through the single ClassFTP object in FTPConnexion, which is null while disconnected, and most
 * handlers test it first. Uploads and downloads become ClassTransfert entries in Queue, each tied
 * to a row of the transfer list. SendOrGetAFileInQueue then works through Queue from the head.
 * Settings and layout live under a current-user registry key, and captions can be replaced at load
 * from a lang.ini file beside the executable.
 */
using System;
using System.Diagnostics;
using System.Collections.Generic;
using System.ComponentModel;
using System.Drawing;
using System.Windows.Forms;
using Microsoft.Win32;
using System.IO;
using µLeechDotNet.Properties;

namespace µLeechDotNet
{
    /// <summary>
    /// The form owns all UI and connection state. FTP work runs synchronously on the UI thread from
    /// click and timer handlers. Application.DoEvents in the progress, delete and directory-scan
    /// callbacks lets other clicks, such as Cancel, run between steps of a long operation.
    /// </summary>
    public class MainForm : Form
    {
        #region Constantes
        /// <summary>
        /// Subkey under HKEY_CURRENT_USER that holds every setting and the window layout.
        /// LoadConfig opens it read-only and does nothing when it is absent. The settings dialog
        /// and FormClosing create it if needed.
        /// </summary>
        public const string CHEMIN_REGISTRE = "Software\\Leech.Net";
        /// <summary>
        /// Handed to the bookmark dialog together with the main key, so bookmarks are stored in a
        /// subkey beneath the settings key.
        /// </summary>
        public const string CHEMIN_BOOKMARK = "Software\\Leech.Net\\bookmark";
        /// <summary>
        /// Windows message for activation changes. WndProc watches for it so it can run
        /// CheckFileEdited each time the window comes back to the front.
        /// </summary>
        private const int WM_ACTIVATE = 6;
        /// <summary>
        /// Value of the low word of WM_ACTIVATE's WParam when the window is losing activation. Any
        /// other value is treated as an activation.
        /// </summary>
        private const int WA_INACTIVE = 0;
        #endregion

        /// <summary>
        /// Holds the components that need disposing: the timers, the image list, the context menus
        /// and the notify icon. Dispose releases it.
        /// </summary>
        private IContainer components = null;

        #region Controles
        private StatusStrip statusStrip1;
        private ToolStripStatusLabel toolStripStatusLabel1;
        private ToolStripProgressBar toolStripProgressBar1;
        private ToolStripSeparator toolStripSeparator1;
        private ToolStripButton toolStripButton1;
        private ToolStrip toolBar1;
        private ToolStripButton toolButtonConnect;
        private ToolStripSeparator toolStripSeparator2;
        private ToolStripButton toolButtonSetting;
        private TabControl tabControl1;
        private TabPage tabPageFile;
        private TabPage tabPageLog;
        /// <summary>
        /// Read-only log. AddToLog is the only place that appends, colouring each line by its
        /// source.
        /// </summary>
        private RichTextBox Log;
        private SplitContainer splitContainer1;
        private SplitContainer splitContainer2;
        /// <summary>
        /// While connected, ticks every IdleTimeOut seconds and sends a listing whose result is
        /// thrown away. It is stopped for each file transferred and for remote deletes.
        /// </summary>
        private Timer timerIdle;
        /// <summary>
        /// While connected, ticks every ConnectionTimeOut seconds. If no transfer is running and no
        /// start is scheduled, it closes the connection.
        /// </summary>
        private Timer timerCloseConnection;
        private ToolStripButton toolButtonCancel;
        private TextBox textBoxLocalCurrentDirectory;
        /// <summary>
        /// Index 0 is the file icon and index 1 the folder icon. A row's ImageIndex is how the code
        /// tells files from folders in both lists.
        /// </summary>
        private ImageList imageList1;
        private TextBox textBoxRemoteDir;
        private ToolStripButton toolButtonCommand;
        private ToolStripSeparator toolStripSeparator3;
        private ToolStripButton toolButtonAbout;
        private ToolStripButton toolButtonResume;
        private ToolStripButton toolButtonBookmark;
        private ContextMenuStrip contextMenuRemote;
        private ToolStripMenuItem MenuMakeRemoteDirectory;
        private ListView listViewLocalFile;
        private ColumnHeader columnHeader1Name;
        private ColumnHeader columnHeader1Size;
        private ColumnHeader columnHeader1DateTime;
        private Label labelFootbarLocal;
        private ListView listViewRemoteFile;
        private ColumnHeader columnHeader2Name;
        private ColumnHeader columnHeader2Size;
        private ColumnHeader columnHeader2DateTime;
        private Label labelFootbarRemote;
        private NotifyIcon notifyIcon1;
        private ToolStripButton toolButtonSystray;
        private ToolStripSeparator toolStripSeparator4;
        private ToolStripButton toolButtonUpload;
        /// <summary>
        /// One row per queued transfer. SubItems[2] holds the status or progress text, and the
        /// Clear Canceled and Clear Error menus match on that text.
        /// </summary>
        private ListView listViewTransfert;
        private Label labelFile;
        private Label labelProgress;
        private ContextMenuStrip contextMenuStripTransfertFile;
        private ToolStripMenuItem MenuCancel;
        private ToolStripMenuItem MenuClearCancel;
        private ToolStripMenuItem MenuClearError;
        private ToolStripMenuItem MenuDeleteRemoteFiles;
        private ToolStripButton toolButtonTimer;
        /// <summary>
        /// Checks once a minute whether the scheduled start entered in the timer dialog has been
        /// reached.
        /// </summary>
        private Timer timerTimer;
        private ColumnHeader columnHeaderFileName;
        private ColumnHeader columnHeaderDestination;
        private ColumnHeader columnHeaderProgress;
        private ColumnHeader columnHeaderSens;
        private ToolStripButton toolButtonText;
        private ToolStripSeparator toolStripButton2;
        private ToolStripButton toolButtonBinary;
        private ToolStripButton toolButtonAuto;
        private ToolStripButton toolButtonDownload;
        private ContextMenuStrip contextMenuLocal;
        private ToolStripMenuItem MenuMakeLocalDir;
        private ToolStripMenuItem MenuDeleteLocalFile;
        private ToolStripMenuItem MenuRenameLocalFile;
        private ToolStripMenuItem MenuRenameRemoteFile;
        private ToolStripMenuItem MenuViewEditLocalFile;
        private ToolStripSeparator toolStripMenuItem1;
        private ToolStripSeparator toolStripMenuItem2;
        private ToolStripMenuItem vToolStripMenuItem;
        private ToolStripMenuItem MenuViewEditRemoteFile;
        /// <summary>
        /// Taken out of the remote list by SetConnection when the server string does not mention
        /// unix, and put back when it does.
        /// </summary>
        private ColumnHeader columnHeader2Rights;
        #endregion

        /// <summary>
        /// The open session, or null while disconnected. Callbacks such as ConnectionLoose can set
        /// it to null during any FTP call, so several methods check it again after a call.
        /// </summary>
        private ClassFTP FTPConnexion;
        /// <summary>
        /// Name of the row before an in-place label edit. BeforeLabelEdit stores it and
        /// AfterLabelEdit uses it as the old name for the rename.
        /// </summary>
        private string CurrentFileRename;

        #region Variables de langage
        /// <summary>
        /// English defaults, kept when lang.ini is absent. Lang overwrites them, and each dialog
        /// copies them when it opens, so Lang must run before any dialog is shown.
        /// </summary>
        private string ConnectText = "Connect";
        private string DisconnectText = "Disconnect";

        private string Ok = "&Ok";
        private string Cancel = "&Cancel";

        private string AllFiles = "All files";
        private string ExecutableFile = "Executable file";

        private string AddText = "Add";
        private string DeleteText = "Delete";
        private string CloseText = "Close";
        private string ModifyText = "Modify";

        /// <summary>
        /// {0} is the file count, {1} the folder count and {2} the byte total already grouped by
        /// InsertString. For example, 3, 1 and "1 234" give "3 file(s) and 1 directory with 1 234
        /// bytes".
        /// </summary>
        private string Footbar = "{0} file(s) and {1} directory with {2} bytes";
        private string Waiting = "Waiting";
        private string Finished = "Finished";
        private string DeletingInProgress = "Deleting in progress...";
        /// <summary>
        /// Written into a transfer row when it is cancelled, and compared back by
        /// clearCanceledToolStripMenuItem_Click. Both must use the same string.
        /// </summary>
        private string CancelButtonText = "Cancel";

        private string ReadRemoteDirInProgress = "Reading in progress...";

        #region Errreurs
        /// <summary>
        /// Written into a transfer row on failure and used as the caption of error boxes.
        /// clearErrorToolStripMenuItem_Click removes rows whose status equals it.
        /// </summary>
        private string ErrorError = "Error";
        private string ErrorConnectionFailed = "Connection failed";
        private string ErrorLoginFailed = "Login failed";
        private string ErrorRenameError = "Cannot rename file";
        private string ErrorEditorNotSpecified = "File editor was not spécified in Settings > General";
        private string ErrorYouMustSelectAConnection = "You must select a connection";
        private string ErrorCantReadDirectory = "Can't read directory";
        /// <summary>
        /// {0} is filled with the path or name that could not be deleted.
        /// </summary>
        private string ErrorCantDelete = "Can't delete '{0}' !";
        private string ErrorReadOnly = "Error : Destination file is readonly";
        private string ErrorFileNotFound = "Error : file not found";
        private string ErrorCantCreateDirectory = "Can't create directory";
        private string ErrorNoEditorDefine = "No editor define";
        /// <summary>
        /// {0} is filled with the temporary folder path.
        /// </summary>
        private string ErrorCantCreateTemporaryFile = "Can't create temprary file '{0}' !";
        #endregion

        #region Message
        private string MsgTransfertInProgress = "File transfert in progress. Do you want really exit ?";
        private string MsgQuestion = "Question";
        private string MsgBookmarkAlreadyExist = "Bookmark already exist, do you wan replace ?";
        private string MsgBookMarkDelete = "Are-you sure you want delete bookmark(s) ?";
        private string MsgDeleteFile = "Are you sure you want delete file(s) ?";
        private string MsgDeleteFinallyFile = "Are you sur you want delete finally file (not in recycled bin) ?";
        /// <summary>
        /// {0} is filled with the name of the edited remote file.
        /// </summary>
        private string MsgFileChanged = "File '{0}' have change. Upload this ?";
         #endregion

        #region Login
        private string LoginConnectingTo = "Connecting to";
        private string LoginConnection = "Connection";
        private string LoginLogin = "Login";
        private string LoginHost = "Host";
        private string LoginPort = "Port";
        private string LoginUser = "User";
        private string LoginPassword = "Password";
        private string LoginRemoteDirectory = "Remote directory";
        private string LoginPersonnal = "Personnal";
        private string LoginAnonymous = "Annonymous";
        #endregion

        #region Setting
        private string SettingCaption = "Settings";
        private string SettingIdleTimeOut = "Idle time out (s)";
        private string SettingConnectionTimeOut = "Connection time out (s)";
        private string SettingConnectionSetting = "Connection setting";
        private string SettingGeneral = "General";
        private string SettingLogFont = "Log Font";
        private string SettingNormal = "Normal";
        private string SettingError = "Error";
        private string SettingClient = "Client";
        private string SettingServer = "Server";
        private string SettingFileType = "File type";
        private string SettingFileTypeASCII = "File type ASCII";
        private string SettingFileTypeDescription = "Files with these extensions are considered ASCII files, they are transfered as 'TYPE A' when automatic file type setting is turned on. Format is '.ext1.ext2.ext3' etc.";
        private string SettingUseAMPMDateFormat = "Use AM/PM hour format";
        private string SettingShowTextOfButton = "Show text under button";
        private string SettingTextEditor = "Text editor to use :";
        private string SettingFileCase = "File case";
        private string SettingAlwaysLow = "Always lower";
        private string SettingAlwaysUp = "Always upper";
        private string SettingNoUpNoDow = "Do not modify";
        private string SettingProxy = "Proxy";
        private string SettingNoProxy = "No proxy";
        private string SettingTransparent = "Transparent";
        private string SettingWaitingTime = "Waiting time (ms)";
        private string SettingWaitingTimeDescription = "On some server, we must waiting before read directory to have complete list of directory";
        #endregion

        #region Command
        private string CommandCaption = "FTP Command";
        private string CommandText = "FTP Command to run";
        #endregion

        #region Bookmark
        private string BookmarkCatpion = "Bookmark";
        private string BookmarkName = "Name of bookmark";
        #endregion

        #region Make directory
        private string MakeDirectoryCaption = "Make a directory";
        private string MakeDirectoryText = "Enter name of directory";
        #endregion

        #region Timer
        private string TimerCaption = "Timer";
        private string TimerActualTime = "Actual time";
        private string TimerStartTime = "Start at :";
        private string TimerStart = "Start";
        private string TimerLogoutAtEnd = "Logout at end";
        #endregion

        #region Rename
        private string RenameCaption = "Rename";
        private string RenameText = "Rename a file or a directory";
        #endregion
        #endregion

        /// <summary>
        /// Pending transfers in order. Queue[0] is always the one being sent or received, and it is
        /// removed only after it finishes. View/Edit and CheckFileEdited swap in a fresh list for a
        /// while and put this one back afterwards.
        /// </summary>
        private List<ClassTransfert> Queue = new List<ClassTransfert>();
        /// <summary>
        /// Set by the Cancel button. It stops SendOrGetAFileInQueue from reading or removing
        /// Queue[0] after the cancel has already cleared the list.
        /// </summary>
        private bool CancelAllTransfert = false;
        /// <summary>
        /// ImageIndex of file rows. Several handlers compare against the literals 0 and 1 instead
        /// of these constants.
        /// </summary>
        public const int FILE_IMAGE = 0;
        public const int DIRECTORY_IMAGE = 1;

        #region Timer
        /// <summary>
        /// Scheduled start as text, in the dd/MM/yyyy and HH:mm layouts the timer dialog prefills.
        /// It is empty until a schedule is accepted, and it is offered again the next time the
        /// dialog opens.
        /// </summary>
        private string StartDate = "";
        private string StartHour = "";
        /// <summary>
        /// When true, the scheduled run closes the connection once the queue is done.
        /// </summary>
        private bool LogoutAtEnd = false;
        #endregion

        #region Connection setting;
        /// <summary>
        /// Last values entered in the login dialog, held in memory to prefill it next time.
        /// ConnectionPrivate selects the personal radio button when true and the anonymous one when
        /// false.
        /// </summary>
        private string ConnectionUser = "";
        private string ConnectionPassword = "µLeechFTP@mydomain.example";
        private string ConnectionPort = "21";
        private string ConnectionHost = "";
        private bool ConnectionPrivate = true;
        private string ConnectionRoot = "";
        #endregion

        /// <summary>
        /// Temporary copies downloaded by View/Edit, with their write time at download.
        /// CheckFileEdited empties the list on the next activation.
        /// </summary>
        private List<ClassEditView> FileEdited = new List<ClassEditView>();
        /// <summary>
        /// Re-entrancy guard. Message boxes and uploads inside CheckFileEdited cause further
        /// activations, and this flag makes them return at once.
        /// </summary>
        private bool CheckingFileEdited = false;

        #region Variable pour le tri sur le listview
        /// <summary>
        /// Column index of the last sort, or -1 before the first one. Both lists share it through
        /// the same click handler, so clicking the same column number in the other list also flips
        /// the direction.
        /// </summary>
        private int Colonne = -1;
        /// <summary>
        /// Direction of the last sort. A second click on the same column flips it, and a click on a
        /// new column resets it to ascending.
        /// </summary>
        private bool TrieAsc = true;
        #endregion

        #region Setting
        /// <summary>
        /// Seconds of inactivity before the close timer fires, multiplied by 1000 for the Timer
        /// interval (120 gives 120000 ms).
        /// </summary>
        private int ConnectionTimeOut = 120;
        /// <summary>
        /// Seconds between idle listings, also multiplied by 1000 for its Timer.
        /// </summary>
        private int IdleTimeOut = 30;
        /// <summary>
        /// Log font name and whole point size. They are applied at load from the registry and again
        /// after the settings dialog.
        /// </summary>
        private string FontName = "Courier New";
        private int FontSize = 8;

        /// <summary>
        /// Log colours for program messages, errors, client commands and server replies. They are
        /// stored in the registry as ARGB integers.
        /// </summary>
        private Color ColorNormal = Color.Black;
        private Color ColorError = Color.Red;
        private Color ColorClient = Color.Blue;
        private Color ColorServer = Color.Green;

        /// <summary>
        /// Extensions, without the dot, that IsBinaryFile treats as text. Comparison is lower-case.
        /// LoadConfig and the settings dialog replace the array by splitting a dotted string.
        /// </summary>
        private string[] TextFile = { "txt", "htm", "html", "css", "nfo", "diz", "php", "asp", "bat", "c", "cfm", "conf", "cpp", "dhtml", "h", "hpp", "inc", "js", "pas", "patch", "phtml", "pl", "qmail", "sql", "tcl", "tpl", "vbs" };
        /// <summary>
        /// Dotted default used when the registry has no FileType value. LoadConfig strips the first
        /// dot and splits the rest on dots.
        /// </summary>
        private string TextFileInit = ".asp.bat.c.cfm.conf.cpp.css.dhml.diz.h.hpp.htm.html.inc.js.nfo.pas.patch.php.phtml.pl.qmail.sql.tcl.tpl.txt.vbs";

        /// <summary>
        /// When true, listing times show an AM/PM suffix instead of 24-hour time.
        /// </summary>
        private bool UseAMPMHour = false;
        /// <summary>
        /// When true, every toolbar item shows image and text; when false, image only.
        /// SetShowTextOfButton applies it.
        /// </summary>
        private bool AffichertextSousBouton = true;
        /// <summary>
        /// Program started by View/Edit and by double-clicking a local file, with the file path
        /// passed in quotes. When empty, an error box is shown instead.
        /// </summary>
        private string EditorPath = "";
        /// <summary>
        /// 0 lower-cases and 1 upper-cases remote names on upload; any other value leaves them as
        /// is. This matches the order in which the settings combo items are added.
        /// </summary>
        private int CaseOfFileName = 2;

        /// <summary>
        /// Language name shown in the about box. Lang replaces it from the Info section.
        /// </summary>
        private string AboutLanguage = "English";
        /// <summary>
        /// Translation credit shown in the about box. Lang replaces it from the Info section.
        /// </summary>
        private string AboutLanguageAuthor = "Paul Durand";

        #region Proxy
        private string ProxyUser = "proxyuser";
        private string ProxyPassword = "proxypassword";
        private string ProxyHost = "proxyhost";
        private int ProxyPort = 21;
        /// <summary>
        /// 0 means no proxy and sets UseProxy to false. Values 1 to 8 map, in order, to the proxy
        /// radio buttons of the settings dialog.
        /// </summary>
        private int ProxyMode = 0;
        #endregion

        /// <summary>
        /// Milliseconds handed to ClassFTP as WaitingTime. The settings dialog explains it as a
        /// pause before reading a directory.
        /// </summary>
        private int WaitingTime = 300;

        #endregion

        /// <summary>
        /// All setup beyond building the controls happens in Form1_Load.
        /// </summary>
        public MainForm()
        {
            InitializeComponent();
        }

        /// <summary>
        /// Disposes the component container before the base form, which disposes the child
        /// controls.
        /// </summary>
        protected override void Dispose(bool disposing)
        {
            if (disposing && (components != null))
            {
                components.Dispose();
            }
            base.Dispose(disposing);
        }

        /// <summary>
        /// Creates every control and wires its events. The toolbar sits on top and the status strip
        /// at the bottom, with the tab control filling the rest. On the File tab, a horizontal
        /// split puts the local/remote split above the transfer list. Both file lists share one
        /// ColumnClick handler, timerTimer ticks every 60000 ms, and KeyPreview lets
        /// MainForm_KeyDown see F5 before the focused control does.
        /// </summary>
        private void InitializeComponent()
        {
            this.components = new Container();
            ComponentResourceManager resources = new ComponentResourceManager(typeof(MainForm));
            this.statusStrip1 = new StatusStrip();
            this.toolStripStatusLabel1 = new ToolStripStatusLabel();
            this.toolStripProgressBar1 = new ToolStripProgressBar();
            this.toolStripSeparator1 = new ToolStripSeparator();
            this.toolStripButton1 = new ToolStripButton();
            this.toolBar1 = new ToolStrip();
            this.toolButtonConnect = new ToolStripButton();
            this.toolButtonBookmark = new ToolStripButton();
            this.toolStripSeparator4 = new ToolStripSeparator();
            this.toolButtonUpload = new ToolStripButton();
            this.toolButtonDownload = new ToolStripButton();
            this.toolButtonCancel = new ToolStripButton();
            this.toolStripSeparator2 = new ToolStripSeparator();
            this.toolButtonText = new ToolStripButton();
            this.toolButtonBinary = new ToolStripButton();
            this.toolButtonAuto = new ToolStripButton();
            this.toolStripButton2 = new ToolStripSeparator();
            this.toolButtonResume = new ToolStripButton();
            this.toolButtonCommand = new ToolStripButton();
            this.toolButtonTimer = new ToolStripButton();
            this.toolStripSeparator3 = new ToolStripSeparator();
            this.toolButtonSetting = new ToolStripButton();
            this.toolButtonSystray = new ToolStripButton();
            this.toolButtonAbout = new ToolStripButton();
            this.tabControl1 = new TabControl();
            this.tabPageFile = new TabPage();
            this.splitContainer1 = new SplitContainer();
            this.splitContainer2 = new SplitContainer();
            this.listViewLocalFile = new ListView();
            this.columnHeader1Name = new ColumnHeader();
            this.columnHeader1Size = new ColumnHeader();
            this.columnHeader1DateTime = new ColumnHeader();
            this.contextMenuLocal = new ContextMenuStrip(this.components);
            this.MenuViewEditLocalFile = new ToolStripMenuItem();
            this.MenuRenameLocalFile = new ToolStripMenuItem();
            this.MenuDeleteLocalFile = new ToolStripMenuItem();
            this.toolStripMenuItem1 = new ToolStripSeparator();
            this.MenuMakeLocalDir = new ToolStripMenuItem();
            this.imageList1 = new ImageList(this.components);
            this.labelFootbarLocal = new Label();
            this.textBoxLocalCurrentDirectory = new TextBox();
            this.labelFile = new Label();
            this.labelProgress = new Label();
            this.listViewRemoteFile = new ListView();
            this.columnHeader2Name = new ColumnHeader();
            this.columnHeader2Size = new ColumnHeader();
            this.columnHeader2DateTime = new ColumnHeader();
            this.columnHeader2Rights = new ColumnHeader();
            this.labelFootbarRemote = new Label();
            this.textBoxRemoteDir = new TextBox();
            this.listViewTransfert = new ListView();
            this.columnHeaderFileName = new ColumnHeader();
            this.columnHeaderDestination = new ColumnHeader();
            this.columnHeaderProgress = new ColumnHeader();
            this.columnHeaderSens = new ColumnHeader();
            this.contextMenuStripTransfertFile = new ContextMenuStrip(this.components);
            this.MenuCancel = new ToolStripMenuItem();
            this.MenuClearCancel = new ToolStripMenuItem();
            this.MenuClearError = new ToolStripMenuItem();
            this.tabPageLog = new TabPage();
            this.Log = new RichTextBox();
            this.timerIdle = new Timer(this.components);
            this.timerCloseConnection = new Timer(this.components);
            this.contextMenuRemote = new ContextMenuStrip(this.components);
            this.MenuViewEditRemoteFile = new ToolStripMenuItem();
            this.MenuRenameRemoteFile = new ToolStripMenuItem();
            this.MenuDeleteRemoteFiles = new ToolStripMenuItem();
            this.toolStripMenuItem2 = new ToolStripSeparator();
            this.MenuMakeRemoteDirectory = new ToolStripMenuItem();
            this.vToolStripMenuItem = new ToolStripMenuItem();
            this.notifyIcon1 = new NotifyIcon(this.components);
            this.timerTimer = new Timer(this.components);
            this.toolBar1.SuspendLayout();
            this.tabControl1.SuspendLayout();
            this.tabPageFile.SuspendLayout();
            this.splitContainer1.Panel1.SuspendLayout();
            this.splitContainer1.Panel2.SuspendLayout();
            this.splitContainer1.SuspendLayout();
            this.splitContainer2.Panel1.SuspendLayout();
            this.splitContainer2.Panel2.SuspendLayout();
            this.splitContainer2.SuspendLayout();
            this.contextMenuLocal.SuspendLayout();
            this.contextMenuStripTransfertFile.SuspendLayout();
            this.tabPageLog.SuspendLayout();
            this.contextMenuRemote.SuspendLayout();
            this.SuspendLayout();
            // 
            // statusStrip1
            // 
            this.statusStrip1.Location = new Point(0, 382);
            this.statusStrip1.Name = "statusStrip1";
            this.statusStrip1.Size = new Size(708, 22);
            this.statusStrip1.TabIndex = 0;
            this.statusStrip1.Text = "statusStrip1";
            // 
            // toolStripStatusLabel1
            // 
            this.toolStripStatusLabel1.Name = "toolStripStatusLabel1";
            this.toolStripStatusLabel1.Size = new Size(109, 17);
            this.toolStripStatusLabel1.Text = "toolStripStatusLabel1";
            // 
            // toolStripProgressBar1
            // 
            this.toolStripProgressBar1.Name = "toolStripProgressBar1";
            this.toolStripProgressBar1.Size = new Size(100, 16);
            // 
            // toolStripSeparator1
            // 
            this.toolStripSeparator1.Name = "toolStripSeparator1";
            this.toolStripSeparator1.Size = new Size(6, 33);
            // 
            // toolStripButton1
            // 
            this.toolStripButton1.Name = "toolStripButton1";
            this.toolStripButton1.Size = new Size(23, 23);
            // 
            // toolBar1
            // 
            this.toolBar1.GripStyle = ToolStripGripStyle.Hidden;
            this.toolBar1.ImageScalingSize = new Size(22, 22);
            this.toolBar1.Items.AddRange(new ToolStripItem[] {
            this.toolButtonConnect,
            this.toolButtonBookmark,
            this.toolStripSeparator4,
            this.toolButtonUpload,
            this.toolButtonDownload,
            this.toolButtonCancel,
            this.toolStripSeparator2,
            this.toolButtonText,
            this.toolButtonBinary,
            this.toolButtonAuto,
            this.toolStripButton2,
            this.toolButtonResume,
            this.toolButtonCommand,
            this.toolButtonTimer,
            this.toolStripSeparator3,
            this.toolButtonSetting,
            this.toolButtonSystray,
            this.toolButtonAbout});
            this.toolBar1.Location = new Point(0, 0);
            this.toolBar1.Name = "toolBar1";
            this.toolBar1.RenderMode = ToolStripRenderMode.System;
            this.toolBar1.Size = new Size(708, 42);
            this.toolBar1.TabIndex = 1;
            this.toolBar1.Text = "toolStrip1";
            // 
            // toolButtonConnect
            // 
            this.toolButtonConnect.Image = Resources.connect_creating;
            this.toolButtonConnect.ImageTransparentColor = Color.Magenta;
            this.toolButtonConnect.Name = "toolButtonConnect";
            this.toolButtonConnect.Size = new Size(65, 39);
            this.toolButtonConnect.Text = "Connection";
            this.toolButtonConnect.TextImageRelation = TextImageRelation.ImageAboveText;
            this.toolButtonConnect.Click += new EventHandler(this.ConnectButton_Click);
            // 
            // toolButtonBookmark
            // 
            this.toolButtonBookmark.Image = Resources.bookmark;
            this.toolButtonBookmark.ImageTransparentColor = Color.Magenta;
            this.toolButtonBookmark.Name = "toolButtonBookmark";
            this.toolButtonBookmark.Size = new Size(62, 39);
            this.toolButtonBookmark.Text = "Bookmarks";
            this.toolButtonBookmark.TextImageRelation = TextImageRelation.ImageAboveText;
            this.toolButtonBookmark.Click += new EventHandler(this.toolButtonBookmark_Click);
            // 
            // toolStripSeparator4
            // 
            this.toolStripSeparator4.Name = "toolStripSeparator4";
            this.toolStripSeparator4.Size = new Size(6, 42);
            // 
            // toolButtonUpload
            // 
            this.toolButtonUpload.Enabled = false;
            this.toolButtonUpload.Image = Resources.upload1;
            this.toolButtonUpload.ImageTransparentColor = Color.Magenta;
            this.toolButtonUpload.Name = "toolButtonUpload";
            this.toolButtonUpload.Size = new Size(44, 39);
            this.toolButtonUpload.Text = "Upload";
            this.toolButtonUpload.TextImageRelation = TextImageRelation.ImageAboveText;
            this.toolButtonUpload.Click += new EventHandler(this.toolButtonUpload_Click);
            // 
            // toolButtonDownload
            // 
            this.toolButtonDownload.Enabled = false;
            this.toolButtonDownload.Image = Resources.download;
            this.toolButtonDownload.ImageTransparentColor = Color.Magenta;
            this.toolButtonDownload.Name = "toolButtonDownload";
            this.toolButtonDownload.Size = new Size(58, 39);
            this.toolButtonDownload.Text = "Download";
            this.toolButtonDownload.TextImageRelation = TextImageRelation.ImageAboveText;
            this.toolButtonDownload.Click += new EventHandler(this.toolButtonDownload_Click);
            // 
            // toolButtonCancel
            // 
            this.toolButtonCancel.Enabled = false;
            this.toolButtonCancel.Image = Resources.cancel;
            this.toolButtonCancel.ImageTransparentColor = Color.Magenta;
            this.toolButtonCancel.Name = "toolButtonCancel";
            this.toolButtonCancel.Size = new Size(43, 39);
            this.toolButtonCancel.Text = "Cancel";
            this.toolButtonCancel.TextImageRelation = TextImageRelation.ImageAboveText;
            this.toolButtonCancel.Click += new EventHandler(this.toolButtonCancel_Click);
            // 
            // toolStripSeparator2
            // 
            this.toolStripSeparator2.Name = "toolStripSeparator2";
            this.toolStripSeparator2.Size = new Size(6, 42);
            // 
            // toolButtonText
            // 
            this.toolButtonText.Image = Resources.txt;
            this.toolButtonText.ImageTransparentColor = Color.Magenta;
            this.toolButtonText.Name = "toolButtonText";
            this.toolButtonText.Size = new Size(33, 39);
            this.toolButtonText.Text = "Text";
            this.toolButtonText.TextImageRelation = TextImageRelation.ImageAboveText;
            this.toolButtonText.Click += new EventHandler(this.toolButtonText_Click);
            // 
            // toolButtonBinary
            // 
            this.toolButtonBinary.Image = Resources.binary1;
            this.toolButtonBinary.ImageTransparentColor = Color.Magenta;
            this.toolButtonBinary.Name = "toolButtonBinary";
            this.toolButtonBinary.Size = new Size(41, 39);
            this.toolButtonBinary.Text = "Binary";
            this.toolButtonBinary.TextImageRelation = TextImageRelation.ImageAboveText;
            this.toolButtonBinary.Click += new EventHandler(this.toolButtonBinary_Click);
            // 
            // toolButtonAuto
            // 
            this.toolButtonAuto.Checked = true;
            this.toolButtonAuto.CheckState = CheckState.Checked;
            this.toolButtonAuto.Image = Resources.auto;
            this.toolButtonAuto.ImageTransparentColor = Color.Magenta;
            this.toolButtonAuto.Name = "toolButtonAuto";
            this.toolButtonAuto.Size = new Size(34, 39);
            this.toolButtonAuto.Text = "Auto";
            this.toolButtonAuto.TextImageRelation = TextImageRelation.ImageAboveText;
            this.toolButtonAuto.Click += new EventHandler(this.toolButtonAuto_Click);
            // 
            // toolStripButton2
            // 
            this.toolStripButton2.Name = "toolStripButton2";
            this.toolStripButton2.Size = new Size(6, 42);
            // 
            // toolButtonResume
            // 
            this.toolButtonResume.Checked = true;
            this.toolButtonResume.CheckState = CheckState.Checked;
            this.toolButtonResume.Enabled = false;
            this.toolButtonResume.Image = Resources.resumeon;
            this.toolButtonResume.ImageTransparentColor = Color.Magenta;
            this.toolButtonResume.Name = "toolButtonResume";
            this.toolButtonResume.Size = new Size(86, 39);
            this.toolButtonResume.Text = "Resume On/Off";
            this.toolButtonResume.TextImageRelation = TextImageRelation.ImageAboveText;
            this.toolButtonResume.ToolTipText = "Resume On/Off";
            this.toolButtonResume.Click += new EventHandler(this.toolButtonResume_Click);
            // 
            // toolButtonCommand
            // 
            this.toolButtonCommand.Enabled = false;
            this.toolButtonCommand.Image = Resources.cmd;
            this.toolButtonCommand.ImageTransparentColor = Color.Magenta;
            this.toolButtonCommand.Name = "toolButtonCommand";
            this.toolButtonCommand.Size = new Size(58, 39);
            this.toolButtonCommand.Text = "Command";
            this.toolButtonCommand.TextImageRelation = TextImageRelation.ImageAboveText;
            this.toolButtonCommand.Click += new EventHandler(this.toolButtonCommand_Click);
            // 
            // toolButtonTimer
            // 
            this.toolButtonTimer.Enabled = false;
            this.toolButtonTimer.Image = Resources.scheduler;
            this.toolButtonTimer.ImageTransparentColor = Color.Magenta;
            this.toolButtonTimer.Name = "toolButtonTimer";
            this.toolButtonTimer.Size = new Size(37, 39);
            this.toolButtonTimer.Text = "Timer";
            this.toolButtonTimer.TextImageRelation = TextImageRelation.ImageAboveText;
            this.toolButtonTimer.Click += new EventHandler(this.toolButtonTimer_Click);
            // 
            // toolStripSeparator3
            // 
            this.toolStripSeparator3.Name = "toolStripSeparator3";
            this.toolStripSeparator3.Size = new Size(6, 42);
            // 
            // toolButtonSetting
            // 
            this.toolButtonSetting.Image = Resources.configure;
            this.toolButtonSetting.ImageTransparentColor = Color.Magenta;
            this.toolButtonSetting.Name = "toolButtonSetting";
            this.toolButtonSetting.Size = new Size(50, 39);
            this.toolButtonSetting.Text = "Settings";
            this.toolButtonSetting.TextImageRelation = TextImageRelation.ImageAboveText;
            this.toolButtonSetting.Click += new EventHandler(this.SettingButton_Click);
            // 
            // toolButtonSystray
            // 
            this.toolButtonSystray.Image = Resources.systray;
            this.toolButtonSystray.ImageTransparentColor = Color.Magenta;
            this.toolButtonSystray.Name = "toolButtonSystray";
            this.toolButtonSystray.Size = new Size(61, 39);
            this.toolButtonSystray.Text = "In Systray";
            this.toolButtonSystray.TextImageRelation = TextImageRelation.ImageAboveText;
            this.toolButtonSystray.Click += new EventHandler(this.toolButtonSystray_Click);
            // 
            // toolButtonAbout
            // 
            this.toolButtonAbout.Image = Resources.about_from_axialis;
            this.toolButtonAbout.ImageTransparentColor = Color.Magenta;
            this.toolButtonAbout.Name = "toolButtonAbout";
            this.toolButtonAbout.Size = new Size(40, 39);
            this.toolButtonAbout.Text = "About";
            this.toolButtonAbout.TextImageRelation = TextImageRelation.ImageAboveText;
            this.toolButtonAbout.Click += new EventHandler(this.toolButtonAbout_Click);
            // 
            // tabControl1
            // 
            this.tabControl1.Controls.Add(this.tabPageFile);
            this.tabControl1.Controls.Add(this.tabPageLog);
            this.tabControl1.Dock = DockStyle.Fill;
            this.tabControl1.Location = new Point(0, 42);
            this.tabControl1.Name = "tabControl1";
            this.tabControl1.SelectedIndex = 0;
            this.tabControl1.Size = new Size(708, 340);
            this.tabControl1.TabIndex = 3;
            // 
            // tabPageFile
            // 
            this.tabPageFile.Controls.Add(this.splitContainer1);
            this.tabPageFile.Location = new Point(4, 22);
            this.tabPageFile.Name = "tabPageFile";
            this.tabPageFile.Padding = new Padding(3);
            this.tabPageFile.Size = new Size(700, 314);
            this.tabPageFile.TabIndex = 0;
            this.tabPageFile.Text = "File";
            this.tabPageFile.UseVisualStyleBackColor = true;
            // 
            // splitContainer1
            // 
            this.splitContainer1.BackColor = SystemColors.Control;
            this.splitContainer1.Dock = DockStyle.Fill;
            this.splitContainer1.Location = new Point(3, 3);
            this.splitContainer1.Name = "splitContainer1";
            this.splitContainer1.Orientation = Orientation.Horizontal;
            this.splitContainer1.Panel1.Controls.Add(this.splitContainer2);
            this.splitContainer1.Panel2.Controls.Add(this.listViewTransfert);
            this.splitContainer1.Size = new Size(694, 308);
            this.splitContainer1.SplitterDistance = 198;
            this.splitContainer1.SplitterWidth = 3;
            this.splitContainer1.TabIndex = 0;
            // 
            // splitContainer2
            // 
            this.splitContainer2.BackColor = SystemColors.Control;
            this.splitContainer2.Dock = DockStyle.Fill;
            this.splitContainer2.Location = new Point(0, 0);
            this.splitContainer2.Name = "splitContainer2";
            this.splitContainer2.Panel1.Controls.Add(this.listViewLocalFile);
            this.splitContainer2.Panel1.Controls.Add(this.labelFootbarLocal);
            this.splitContainer2.Panel1.Controls.Add(this.textBoxLocalCurrentDirectory);
            this.splitContainer2.Panel2.Controls.Add(this.labelFile);
            this.splitContainer2.Panel2.Controls.Add(this.labelProgress);
            this.splitContainer2.Panel2.Controls.Add(this.listViewRemoteFile);
            this.splitContainer2.Panel2.Controls.Add(this.labelFootbarRemote);
            this.splitContainer2.Panel2.Controls.Add(this.textBoxRemoteDir);
            this.splitContainer2.Size = new Size(694, 198);
            this.splitContainer2.SplitterDistance = 329;
            this.splitContainer2.SplitterWidth = 3;
            this.splitContainer2.TabIndex = 0;
            // 
            // listViewLocalFile
            // 
            this.listViewLocalFile.Columns.AddRange(new ColumnHeader[] {
            this.columnHeader1Name,
            this.columnHeader1Size,
            this.columnHeader1DateTime});
            this.listViewLocalFile.ContextMenuStrip = this.contextMenuLocal;
            this.listViewLocalFile.Dock = DockStyle.Fill;
            this.listViewLocalFile.LabelEdit = true;
            this.listViewLocalFile.Location = new Point(0, 20);
            this.listViewLocalFile.Name = "listViewLocalFile";
            this.listViewLocalFile.Size = new Size(329, 165);
            this.listViewLocalFile.SmallImageList = this.imageList1;
            this.listViewLocalFile.TabIndex = 2;
            this.listViewLocalFile.UseCompatibleStateImageBehavior = false;
            this.listViewLocalFile.View = View.Details;
            this.listViewLocalFile.AfterLabelEdit += new LabelEditEventHandler(this.listViewLocalFile_AfterLabelEdit);
            this.listViewLocalFile.DoubleClick += new EventHandler(this.listViewLocalFile_DoubleClick);
            this.listViewLocalFile.ColumnClick += new ColumnClickEventHandler(this.listViewLocalFile_ColumnClick);
            this.listViewLocalFile.BeforeLabelEdit += new LabelEditEventHandler(this.listViewLocalFile_BeforeLabelEdit);
            this.listViewLocalFile.KeyDown += new KeyEventHandler(this.listViewLocalFile_KeyDown);
            // 
            // columnHeader1Name
            // 
            this.columnHeader1Name.Text = "Name";
            this.columnHeader1Name.Width = 82;
            // 
            // columnHeader1Size
            // 
            this.columnHeader1Size.Text = "Size";
            this.columnHeader1Size.TextAlign = HorizontalAlignment.Right;
            // 
            // columnHeader1DateTime
            // 
            this.columnHeader1DateTime.Text = "Date/Time";
            this.columnHeader1DateTime.TextAlign = HorizontalAlignment.Right;
            this.columnHeader1DateTime.Width = 88;
            // 
            // contextMenuLocal
            // 
            this.contextMenuLocal.Items.AddRange(new ToolStripItem[] {
            this.MenuViewEditLocalFile,
            this.MenuRenameLocalFile,
            this.MenuDeleteLocalFile,
            this.toolStripMenuItem1,
            this.MenuMakeLocalDir});
            this.contextMenuLocal.Name = "contextMenuLocal";
            this.contextMenuLocal.RenderMode = ToolStripRenderMode.System;
            this.contextMenuLocal.Size = new Size(157, 98);
            // 
            // MenuViewEditLocalFile
            // 
            this.MenuViewEditLocalFile.Name = "MenuViewEditLocalFile";
            this.MenuViewEditLocalFile.Size = new Size(156, 22);
            this.MenuViewEditLocalFile.Text = "View/Edit";
            this.MenuViewEditLocalFile.Click += new EventHandler(this.MenuViewEditLocalFile_Click);
            // 
            // MenuRenameLocalFile
            // 
            this.MenuRenameLocalFile.Name = "MenuRenameLocalFile";
            this.MenuRenameLocalFile.Size = new Size(156, 22);
            this.MenuRenameLocalFile.Text = "Rename";
            this.MenuRenameLocalFile.Click += new EventHandler(this.MenuRenameLocalFile_Click);
            // 
            // MenuDeleteLocalFile
            // 
            this.MenuDeleteLocalFile.Name = "MenuDeleteLocalFile";
            this.MenuDeleteLocalFile.Size = new Size(156, 22);
            this.MenuDeleteLocalFile.Text = "Delete";
            this.MenuDeleteLocalFile.Click += new EventHandler(this.DeleteLocalFile_Click);
            // 
            // toolStripMenuItem1
            // 
            this.toolStripMenuItem1.Name = "toolStripMenuItem1";
            this.toolStripMenuItem1.Size = new Size(153, 6);
            // 
            // MenuMakeLocalDir
            // 
            this.MenuMakeLocalDir.Name = "MenuMakeLocalDir";
            this.MenuMakeLocalDir.Size = new Size(156, 22);
            this.MenuMakeLocalDir.Text = "Make directory";
            this.MenuMakeLocalDir.Click += new EventHandler(this.makeDirectoryToolStripMenuItem_Click);
            // 
            // imageList1
            // 
            this.imageList1.ImageStream = ((ImageListStreamer)(resources.GetObject("imageList1.ImageStream")));
            this.imageList1.TransparentColor = Color.Transparent;
            this.imageList1.Images.SetKeyName(0, "file.png");
            this.imageList1.Images.SetKeyName(1, "folder.png");
            // 
            // labelFootbarLocal
            // 
            this.labelFootbarLocal.AutoSize = true;
            this.labelFootbarLocal.BackColor = Color.Transparent;
            this.labelFootbarLocal.Dock = DockStyle.Bottom;
            this.labelFootbarLocal.Location = new Point(0, 185);
            this.labelFootbarLocal.Name = "labelFootbarLocal";
            this.labelFootbarLocal.Size = new Size(329, 13);
            this.labelFootbarLocal.TabIndex = 1;
            // 
            // textBoxLocalCurrentDirectory
            // 
            this.textBoxLocalCurrentDirectory.AcceptsReturn = true;
            this.textBoxLocalCurrentDirectory.Dock = DockStyle.Top;
            this.textBoxLocalCurrentDirectory.Location = new Point(0, 0);
            this.textBoxLocalCurrentDirectory.Name = "textBoxLocalCurrentDirectory";
            this.textBoxLocalCurrentDirectory.Size = new Size(329, 20);
            this.textBoxLocalCurrentDirectory.TabIndex = 0;
            this.textBoxLocalCurrentDirectory.KeyPress += new KeyPressEventHandler(this.textBoxLocalCurrentDirectory_KeyPress);
            // 
            // labelFile
            // 
            this.labelFile.AutoSize = true;
            this.labelFile.Location = new Point(3, 33);
            this.labelFile.Name = "labelFile";
            this.labelFile.Size = new Size(35, 13);
            this.labelFile.TabIndex = 4;
            this.labelFile.Text = "label1";
            this.labelFile.Visible = false;
            // 
            // labelProgress
            // 
            this.labelProgress.AutoSize = true;
            this.labelProgress.Location = new Point(3, 7);
            this.labelProgress.Name = "labelProgress";
            this.labelProgress.Size = new Size(35, 13);
            this.labelProgress.TabIndex = 3;
            this.labelProgress.Text = "label1";
            this.labelProgress.Visible = false;
            // 
            // listViewRemoteFile
            // 
            this.listViewRemoteFile.Columns.AddRange(new ColumnHeader[] {
            this.columnHeader2Name,
            this.columnHeader2Size,
            this.columnHeader2DateTime,
            this.columnHeader2Rights});
            this.listViewRemoteFile.Dock = DockStyle.Fill;
            this.listViewRemoteFile.LabelEdit = true;
            this.listViewRemoteFile.Location = new Point(0, 20);
            this.listViewRemoteFile.Name = "listViewRemoteFile";
            this.listViewRemoteFile.Size = new Size(362, 165);
            this.listViewRemoteFile.SmallImageList = this.imageList1;
            this.listViewRemoteFile.TabIndex = 2;
            this.listViewRemoteFile.UseCompatibleStateImageBehavior = false;
            this.listViewRemoteFile.View = View.Details;
            this.listViewRemoteFile.AfterLabelEdit += new LabelEditEventHandler(this.listViewRemoteFile_AfterLabelEdit);
            this.listViewRemoteFile.DoubleClick += new EventHandler(this.listViewRemoteFile_DoubleClick);
            this.listViewRemoteFile.ColumnClick += new ColumnClickEventHandler(this.listViewLocalFile_ColumnClick);
            this.listViewRemoteFile.BeforeLabelEdit += new LabelEditEventHandler(this.listViewRemoteFile_BeforeLabelEdit);
            this.listViewRemoteFile.KeyDown += new KeyEventHandler(this.listViewRemoteFile_KeyDown);
            // 
            // columnHeader2Name
            // 
            this.columnHeader2Name.Text = "Name";
            // 
            // columnHeader2Size
            // 
            this.columnHeader2Size.Text = "Size";
            this.columnHeader2Size.TextAlign = HorizontalAlignment.Right;
            // 
            // columnHeader2DateTime
            // 
            this.columnHeader2DateTime.Text = "Date/Time";
            this.columnHeader2DateTime.TextAlign = HorizontalAlignment.Right;
            // 
            // columnHeader2Rights
            // 
            this.columnHeader2Rights.Text = "Rights";
            // 
            // labelFootbarRemote
            // 
            this.labelFootbarRemote.AutoSize = true;
            this.labelFootbarRemote.BackColor = Color.Transparent;
            this.labelFootbarRemote.Dock = DockStyle.Bottom;
            this.labelFootbarRemote.Location = new Point(0, 185);
            this.labelFootbarRemote.Name = "labelFootbarRemote";
            this.labelFootbarRemote.Size = new Size(362, 13);
            this.labelFootbarRemote.TabIndex = 1;
            // 
            // textBoxRemoteDir
            // 
            this.textBoxRemoteDir.AcceptsReturn = true;
            this.textBoxRemoteDir.Dock = DockStyle.Top;
            this.textBoxRemoteDir.Location = new Point(0, 0);
            this.textBoxRemoteDir.Name = "textBoxRemoteDir";
            this.textBoxRemoteDir.Size = new Size(362, 20);
            this.textBoxRemoteDir.TabIndex = 0;
            this.textBoxRemoteDir.KeyPress += new KeyPressEventHandler(this.textBoxRemoteDir_KeyPress);
            // 
            // listViewTransfert
            // 
            this.listViewTransfert.Columns.AddRange(new ColumnHeader[] {
            this.columnHeaderFileName,
            this.columnHeaderDestination,
            this.columnHeaderProgress,
            this.columnHeaderSens});
            this.listViewTransfert.ContextMenuStrip = this.contextMenuStripTransfertFile;
            this.listViewTransfert.Dock = DockStyle.Fill;
            this.listViewTransfert.Location = new Point(0, 0);
            this.listViewTransfert.Name = "listViewTransfert";
            this.listViewTransfert.Size = new Size(694, 107);
            this.listViewTransfert.TabIndex = 0;
            this.listViewTransfert.UseCompatibleStateImageBehavior = false;
            this.listViewTransfert.View = View.Details;
            // 
            // columnHeaderFileName
            // 
            this.columnHeaderFileName.Text = "File name";
            // 
            // columnHeaderDestination
            // 
            this.columnHeaderDestination.Text = "Destination";
            // 
            // columnHeaderProgress
            // 
            this.columnHeaderProgress.Text = "Progress";
            // 
            // columnHeaderSens
            // 
            this.columnHeaderSens.Text = "";
            // 
            // contextMenuStripTransfertFile
            // 
            this.contextMenuStripTransfertFile.Items.AddRange(new ToolStripItem[] {
            this.MenuCancel,
            this.MenuClearCancel,
            this.MenuClearError});
            this.contextMenuStripTransfertFile.Name = "contextMenuStripTransfertFile";
            this.contextMenuStripTransfertFile.RenderMode = ToolStripRenderMode.System;
            this.contextMenuStripTransfertFile.Size = new Size(158, 70);
            // 
            // MenuCancel
            // 
            this.MenuCancel.Name = "MenuCancel";
            this.MenuCancel.Size = new Size(157, 22);
            this.MenuCancel.Text = "Cancel";
            this.MenuCancel.Click += new EventHandler(this.cancelToolStripMenuItem_Click);
            // 
            // MenuClearCancel
            // 
            this.MenuClearCancel.Name = "MenuClearCancel";
            this.MenuClearCancel.Size = new Size(157, 22);
            this.MenuClearCancel.Text = "Clear Canceled";
            this.MenuClearCancel.Click += new EventHandler(this.clearCanceledToolStripMenuItem_Click);
            // 
            // MenuClearError
            // 
            this.MenuClearError.Name = "MenuClearError";
            this.MenuClearError.Size = new Size(157, 22);
            this.MenuClearError.Text = "Clear Error";
            this.MenuClearError.Click += new EventHandler(this.clearErrorToolStripMenuItem_Click);
            // 
            // tabPageLog
            // 
            this.tabPageLog.Controls.Add(this.Log);
            this.tabPageLog.Location = new Point(4, 22);
            this.tabPageLog.Name = "tabPageLog";
            this.tabPageLog.Padding = new Padding(3);
            this.tabPageLog.Size = new Size(700, 314);
            this.tabPageLog.TabIndex = 1;
            this.tabPageLog.Text = "Log";
            this.tabPageLog.UseVisualStyleBackColor = true;
            // 
            // Log
            // 
            this.Log.BorderStyle = BorderStyle.None;
            this.Log.Dock = DockStyle.Fill;
            this.Log.Font = new Font("Courier New", 8.25F, FontStyle.Bold, GraphicsUnit.Point, ((byte)(0)));
            this.Log.Location = new Point(3, 3);
            this.Log.Name = "Log";
            this.Log.ReadOnly = true;
            this.Log.Size = new Size(694, 308);
            this.Log.TabIndex = 0;
            this.Log.Text = "";
            this.Log.WordWrap = false;
            // 
            // timerIdle
            // 
            this.timerIdle.Tick += new EventHandler(this.timerIdle_Tick);
            // 
            // timerCloseConnection
            // 
            this.timerCloseConnection.Tick += new EventHandler(this.timerCloseConnection_Tick);
            // 
            // contextMenuRemote
            // 
            this.contextMenuRemote.Items.AddRange(new ToolStripItem[] {
            this.MenuViewEditRemoteFile,
            this.MenuRenameRemoteFile,
            this.MenuDeleteRemoteFiles,
            this.toolStripMenuItem2,
            this.MenuMakeRemoteDirectory,
            this.vToolStripMenuItem});
            this.contextMenuRemote.Name = "contextMenuRemote";
            this.contextMenuRemote.RenderMode = ToolStripRenderMode.System;
            this.contextMenuRemote.Size = new Size(176, 120);
            // 
            // MenuViewEditRemoteFile
            // 
            this.MenuViewEditRemoteFile.Name = "MenuViewEditRemoteFile";
            this.MenuViewEditRemoteFile.Size = new Size(175, 22);
            this.MenuViewEditRemoteFile.Text = "View/Edit";
            this.MenuViewEditRemoteFile.Click += new EventHandler(this.MenuViewEditRemoteFile_Click);
            // 
            // MenuRenameRemoteFile
            // 
            this.MenuRenameRemoteFile.Name = "MenuRenameRemoteFile";
            this.MenuRenameRemoteFile.Size = new Size(175, 22);
            this.MenuRenameRemoteFile.Text = "Rename";
            this.MenuRenameRemoteFile.Click += new EventHandler(this.MenuRenameRemoteFile_Click);
            // 
            // MenuDeleteRemoteFiles
            // 
            this.MenuDeleteRemoteFiles.Name = "MenuDeleteRemoteFiles";
            this.MenuDeleteRemoteFiles.Size = new Size(175, 22);
            this.MenuDeleteRemoteFiles.Text = "Delete remote files";
            this.MenuDeleteRemoteFiles.Click += new EventHandler(this.MenuDeleteRemoteFiles_Click);
            // 
            // toolStripMenuItem2
            // 
            this.toolStripMenuItem2.Name = "toolStripMenuItem2";
            this.toolStripMenuItem2.Size = new Size(172, 6);
            // 
            // MenuMakeRemoteDirectory
            // 
            this.MenuMakeRemoteDirectory.Name = "MenuMakeRemoteDirectory";
            this.MenuMakeRemoteDirectory.Size = new Size(175, 22);
            this.MenuMakeRemoteDirectory.Text = "Make directory";
            this.MenuMakeRemoteDirectory.Click += new EventHandler(this.MenuMakeDirectory_Click);
            // 
            // vToolStripMenuItem
            // 
            this.vToolStripMenuItem.Name = "vToolStripMenuItem";
            this.vToolStripMenuItem.Size = new Size(175, 22);
            this.vToolStripMenuItem.Text = "V";
            // 
            // notifyIcon1
            // 
            this.notifyIcon1.Icon = ((System.Drawing.Icon)(resources.GetObject("notifyIcon1.Icon")));
            this.notifyIcon1.Text = "µLeech.Net";
            this.notifyIcon1.DoubleClick += new EventHandler(this.notifyIcon1_DoubleClick);
            // 
            // timerTimer
            // 
            this.timerTimer.Interval = 60000;
            this.timerTimer.Tick += new EventHandler(this.timerTimer_Tick);
            // 
            // MainForm
            // 
            this.AutoScaleDimensions = new SizeF(6F, 13F);
            this.AutoScaleMode = AutoScaleMode.Font;
            this.ClientSize = new Size(708, 404);
            this.Controls.Add(this.tabControl1);
            this.Controls.Add(this.toolBar1);
            this.Controls.Add(this.statusStrip1);
            this.Icon = ((System.Drawing.Icon)(resources.GetObject("$this.Icon")));
            this.KeyPreview = true;
            this.Name = "MainForm";
            this.Text = "µLeech.Net";
            this.Load += new EventHandler(this.Form1_Load);
            this.FormClosing += new FormClosingEventHandler(this.MainForm_FormClosing);
            this.KeyDown += new KeyEventHandler(this.MainForm_KeyDown);
            this.toolBar1.ResumeLayout(false);
            this.toolBar1.PerformLayout();
            this.tabControl1.ResumeLayout(false);
            this.tabPageFile.ResumeLayout(false);
            this.splitContainer1.Panel1.ResumeLayout(false);
            this.splitContainer1.Panel2.ResumeLayout(false);
            this.splitContainer1.ResumeLayout(false);
            this.splitContainer2.Panel1.ResumeLayout(false);
            this.splitContainer2.Panel1.PerformLayout();
            this.splitContainer2.Panel2.ResumeLayout(false);
            this.splitContainer2.Panel2.PerformLayout();
            this.splitContainer2.ResumeLayout(false);
            this.contextMenuLocal.ResumeLayout(false);
            this.contextMenuStripTransfertFile.ResumeLayout(false);
            this.tabPageLog.ResumeLayout(false);
            this.contextMenuRemote.ResumeLayout(false);
            this.ResumeLayout(false);
            this.PerformLayout();
        }

        /// <summary>
        /// Startup order matters. Lang sets the caption strings, then the connect button takes
        /// ConnectText. LoadConfig restores the settings and the last local folder, which
        /// ListLocalDir then lists. The timer intervals are set last, from the loaded timeouts.
        /// </summary>
        private void Form1_Load(object sender, EventArgs e)
        {
            // The transparent split-container background is only applied when not running on Mono.
            if (IsRunningOnMono() == false)
            {
                splitContainer1.BackColor = Color.Transparent;
                splitContainer2.BackColor = Color.Transparent;
            }
            // Mono drops the colours of a RichTextBox that has no window handle yet, as the log
            // has while its tab is hidden; reading Handle creates it.
            IntPtr LogHandle = Log.Handle;
            // Must run before the connect button's text is set, because lang.ini can replace
            // ConnectText.
            Lang();
            toolButtonConnect.Text = ConnectText;
            toolButtonConnect.ToolTipText = ConnectText;
            // Overwrites the local folder box, the fonts, the colours and the layout with the
            // saved values, if any.
            LoadConfig();
            // Lists the folder restored by LoadConfig, or the executable's folder when nothing was
            // saved.
            ListLocalDir();
            // Timers stay disabled here. SetConnection turns them on once a login succeeds.
            timerCloseConnection.Interval = ConnectionTimeOut * 1000;
            timerIdle.Interval = IdleTimeOut * 1000;
        }
        /// <summary>
        /// Opens the login dialog when disconnected, otherwise disconnects after confirmation.
        /// </summary>
        private void ConnectButton_Click(object sender, EventArgs e)
        {
            ToogleConnection();
        }
        /// <summary>
        /// Builds the settings dialog from the current captions and values, then on OK validates
        /// and applies each setting and writes it to the registry. Cancel changes nothing.
        /// </summary>
        private void SettingButton_Click(object sender, EventArgs e)
        {
            FormSetting SettingForm = new FormSetting();
            // Separator used to split the dotted extension list, for example ".txt.htm".
            char[] bidon = { '.' };
            string TextFileSetting = "";
            #region Lang
            SettingForm.Text = SettingCaption;
            SettingForm.labelIdleTimeOut.Text = SettingIdleTimeOut;
            SettingForm.labelConnectionTimeOut.Text = SettingConnectionTimeOut;
            SettingForm.buttonCancel.Text = Cancel;
            SettingForm.buttonOK.Text = Ok;
            SettingForm.tabPageConnection.Text = SettingConnectionSetting;
            SettingForm.tabPageGeneral.Text = SettingGeneral;
            SettingForm.buttonLogFont.Text = SettingLogFont;
            SettingForm.labelText.Text = SettingNormal;
            SettingForm.labelError.Text = SettingError;
            SettingForm.labelClient.Text = SettingClient;
            SettingForm.labelServeur.Text = SettingServer;
            SettingForm.tabPageFileType.Text = SettingFileType;
            SettingForm.groupBoxFileType.Text = SettingFileTypeASCII;
            SettingForm.labelFileType.Text = SettingFileTypeDescription;
            SettingForm.checkBoxAMPM.Text = SettingUseAMPMDateFormat;
            SettingForm.checkBoxAffichertextSousBouton.Text = SettingShowTextOfButton;
            SettingForm.labelEditor.Text = SettingTextEditor;
            SettingForm.ExecutableFiles = ExecutableFile;
            SettingForm.AllFiles = AllFiles;
            SettingForm.goupboxCaseOfFileName.Text = SettingFileCase;
            // Item order fixes the meaning of CaseOfFileName: index 0 is lower, 1 is upper and 2
            // is unchanged.
            SettingForm.comboBoxCaseOfFileName.Items.Add(SettingAlwaysLow);
            SettingForm.comboBoxCaseOfFileName.Items.Add(SettingAlwaysUp);
            SettingForm.comboBoxCaseOfFileName.Items.Add(SettingNoUpNoDow);
            SettingForm.tabPageProxy.Text = SettingProxy;
            SettingForm.labelUser.Text = LoginUser;
            SettingForm.labelPort.Text = LoginPort;
            SettingForm.labelHost.Text = LoginHost;
            SettingForm.labelPassword.Text = LoginPassword;

            SettingForm.radioButtonnoProxy.Text = SettingNoProxy;
            SettingForm.radioButtonTransparent.Text = SettingTransparent;
            SettingForm.groupBoxWaitingTime.Text = SettingWaitingTime;
            SettingForm.labelWaitingTimeDescritpion.Text = SettingWaitingTimeDescription;
            #endregion
            // Current values prefill the dialog. They are only read back if the user presses OK.
            SettingForm.textBoxConnectionTimeOut.Text = ConnectionTimeOut.ToString();
            SettingForm.textBoxIdleTimeOut.Text = IdleTimeOut.ToString();
            SettingForm.fontDialog1.Font = new Font(FontName, FontSize);
            SettingForm.textBoxNormal.BackColor = ColorNormal;
            SettingForm.textBoxError.BackColor = ColorError;
            SettingForm.textBoxClient.BackColor = ColorClient;
            SettingForm.textBoxServer.BackColor = ColorServer;
            SettingForm.checkBoxAMPM.Checked = UseAMPMHour;
            SettingForm.checkBoxAffichertextSousBouton.Checked = AffichertextSousBouton;
            SettingForm.textBoxEditor.Text = EditorPath;
            SettingForm.comboBoxCaseOfFileName.SelectedIndex = CaseOfFileName;
            SettingForm.textBoxProxyHost.Text = ProxyHost;
            SettingForm.textBoxProxyUser.Text = ProxyUser;
            SettingForm.textBoxProxyPassword.Text = ProxyPassword;
            SettingForm.textBoxProxyPort.Text = ProxyPort.ToString();
            SettingForm.textBoxWaitingTime.Text = WaitingTime.ToString();

            // Proxy fields are editable only when a proxy mode other than none is active.
            if (ProxyMode == 0)
            {
                SettingForm.textBoxProxyHost.Enabled = false;
                SettingForm.textBoxProxyPassword.Enabled = false;
                SettingForm.textBoxProxyPort.Enabled = false;
                SettingForm.textBoxProxyUser.Enabled = false;
            }
            else
            {
                SettingForm.textBoxProxyHost.Enabled = true;
                SettingForm.textBoxProxyPassword.Enabled = true;
                SettingForm.textBoxProxyPort.Enabled = true;
                SettingForm.textBoxProxyUser.Enabled = true;
            }

            // Selects the radio button matching ProxyMode. A stored value outside 0 to 8 leaves
            // every radio button at its default.
            switch (ProxyMode)
            {
                case 0:
                    SettingForm.radioButtonnoProxy.Checked = true;
                    break;
                case 1:
                    SettingForm.radioButtonTransparent.Checked = true;
                    break;
                case 2:
                    SettingForm.radioButtonSite.Checked = true;
                    break;
                case 3:
                    SettingForm.radioButtonUserAfterLogon.Checked = true;
                    break;
                case 4:
                    SettingForm.radioButtonProxyOpen.Checked = true;
                    break;
                case 5:
                    SettingForm.radioButtonRemoteIDRemoteHost.Checked = true;
                    break;
                case 6:
                    SettingForm.radioButtonFireIDRemoteHost.Checked = true;
                    break;
                case 7:
                    SettingForm.radioButtonRemoteIDRemoteHostFireID.Checked = true;
                    break;
                case 8:
                    SettingForm.radioButtonREmoteIDFireIDRemoteHost.Checked = true;
                    break;
            }

            // Joins the extension array back into its dotted form: {"txt","htm"} gives ".txt.htm".
            for (int i = 0; i < TextFile.Length; i++)
                TextFileSetting = TextFileSetting + "." + TextFile[i];

            SettingForm.textBoxFileType.Text = TextFileSetting;

            // Timeouts that fail to parse, or are not above 0, keep their old value.
            if (SettingForm.ShowDialog() == DialogResult.OK)
            {
                // Opens or creates the settings key for writing. Each value below is stored as
                // soon as it is applied.
                RegistryKey PermanentKey = Registry.CurrentUser.CreateSubKey(CHEMIN_REGISTRE);

                int TimeOut;
                // A timeout that does not parse, or is 0 or less, keeps its old value and is not
                // written.
                if (int.TryParse(SettingForm.textBoxConnectionTimeOut.Text, out TimeOut) == true && TimeOut > 0)
                {
                    ConnectionTimeOut = TimeOut;
                    PermanentKey.SetValue("ConnectionTimeOut", ConnectionTimeOut, RegistryValueKind.DWord);
                }
                if (int.TryParse(SettingForm.textBoxIdleTimeOut.Text, out TimeOut) == true && TimeOut > 0)
                {
                    IdleTimeOut = TimeOut;
                    PermanentKey.SetValue("IdleTimeOut", IdleTimeOut, RegistryValueKind.DWord);
                }
                // Intervals are refreshed even when the timeouts did not change.
                timerCloseConnection.Interval = ConnectionTimeOut * 1000;
                timerIdle.Interval = IdleTimeOut * 1000;
                FontName = SettingForm.fontDialog1.Font.Name;
                // The cast drops the fraction, so a 9.75-point font becomes 9 in the field and in
                // the log font.
                FontSize = (int)SettingForm.fontDialog1.Font.Size;
                Log.Font = new Font(FontName, FontSize);
                PermanentKey.SetValue("FontName", SettingForm.fontDialog1.Font.Name, RegistryValueKind.String);
                PermanentKey.SetValue("FontSize", SettingForm.fontDialog1.Font.Size, RegistryValueKind.DWord);

                ColorNormal = SettingForm.textBoxNormal.BackColor;
                ColorError = SettingForm.textBoxError.BackColor;
                ColorClient = SettingForm.textBoxClient.BackColor;
                ColorServer = SettingForm.textBoxServer.BackColor;

                // Colours are stored as their ARGB integer, and LoadConfig rebuilds them with
                // Color.FromArgb.
                PermanentKey.SetValue("ColorNormal", Convert.ToInt32(ColorNormal.ToArgb()), RegistryValueKind.DWord);
                PermanentKey.SetValue("ColorError", Convert.ToInt32(ColorError.ToArgb()), RegistryValueKind.DWord);
                PermanentKey.SetValue("ColorClient", Convert.ToInt32(ColorClient.ToArgb()), RegistryValueKind.DWord);
                PermanentKey.SetValue("ColorServer", Convert.ToInt32(ColorServer.ToArgb()), RegistryValueKind.DWord);

                PermanentKey.SetValue("FileType", SettingForm.textBoxFileType.Text, RegistryValueKind.String);

                // The dotted text is stored as typed, then parsed: the first dot is removed and
                // the rest is split on dots. ".txt.htm" gives {"txt","htm"}. An empty text, or two
                // dots in a row, leave an empty entry, which IsBinaryFile matches for files with
                // no extension.
                TextFileSetting = SettingForm.textBoxFileType.Text;
                if (TextFileSetting.Length > 0)
                {
                    if (TextFileSetting[0] == '.')
                        TextFileSetting = TextFileSetting.Substring(1);

                }
                TextFile = TextFileSetting.Split(bidon);

                int value;
                if (SettingForm.checkBoxAMPM.Checked == true)
                    value = 1;
                else
                    value = 0;

                // Only a change of the AM/PM setting is written, and it relists both panes so the
                // times are shown in the new format.
                if (UseAMPMHour != SettingForm.checkBoxAMPM.Checked)
                {
                    UseAMPMHour = SettingForm.checkBoxAMPM.Checked;
                    PermanentKey.SetValue("HourAMPM", value, RegistryValueKind.DWord);
                    // The remote pane is only relisted while connected, because ListRemoteDir
                    // calls into FTPConnexion.
                    if (FTPConnexion != null)
                        ListRemoteDir();
                    ListLocalDir();
                }

                if (SettingForm.checkBoxAffichertextSousBouton.Checked == true)
                    value = 1;
                else
                    value = 0;
                PermanentKey.SetValue("ShowTextOfButton", value, RegistryValueKind.DWord);

                AffichertextSousBouton = SettingForm.checkBoxAffichertextSousBouton.Checked;

                // Applies the show-text choice to the toolbar at once.
                SetShowTextOfButton();

                EditorPath = SettingForm.textBoxEditor.Text;
                PermanentKey.SetValue("EditorPath", EditorPath, RegistryValueKind.String);

                // Stored as the combo index, so its meaning follows the order in which the items
                // were added above.
                CaseOfFileName = SettingForm.comboBoxCaseOfFileName.SelectedIndex;
                PermanentKey.SetValue("FileCase", CaseOfFileName, RegistryValueKind.DWord);

                ProxyUser = SettingForm.textBoxProxyUser.Text;
                ProxyPassword = SettingForm.textBoxProxyPassword.Text;
                ProxyHost = SettingForm.textBoxProxyHost.Text;
                PermanentKey.SetValue("ProxyUser", SettingForm.textBoxProxyUser.Text, RegistryValueKind.String);
                PermanentKey.SetValue("ProxyPassword", SettingForm.textBoxProxyPassword.Text, RegistryValueKind.String);
                PermanentKey.SetValue("ProxyHost", SettingForm.textBoxProxyHost.Text, RegistryValueKind.String);
                value = -1;
                // An unreadable port is stored as 0, since TryParse sets its out value to 0 when
                // it fails.
                int.TryParse(SettingForm.textBoxProxyPort.Text, out value);
                ProxyPort = value;
                PermanentKey.SetValue("ProxyPort", value, RegistryValueKind.DWord);

                // The first checked radio button wins. If none is checked, ProxyMode keeps its
                // previous value. The new mode only affects the next connection, because
                // ConnectToFTPServer copies it then.
                if (SettingForm.radioButtonnoProxy.Checked == true)
                    ProxyMode = 0;
                else if (SettingForm.radioButtonTransparent.Checked == true)
                    ProxyMode = 1;
                else if (SettingForm.radioButtonSite.Checked == true)
                    ProxyMode = 2;
                else if (SettingForm.radioButtonUserAfterLogon.Checked == true)
                    ProxyMode = 3;
                else if (SettingForm.radioButtonProxyOpen.Checked == true)
                    ProxyMode = 4;
                else if (SettingForm.radioButtonRemoteIDRemoteHost.Checked == true)
                    ProxyMode = 5;
                else if (SettingForm.radioButtonFireIDRemoteHost.Checked == true)
                    ProxyMode = 6;
                else if (SettingForm.radioButtonRemoteIDRemoteHostFireID.Checked == true)
                    ProxyMode = 7;
                else if (SettingForm.radioButtonREmoteIDFireIDRemoteHost.Checked == true)
                    ProxyMode = 8;

                PermanentKey.SetValue("ProxyMode", ProxyMode, RegistryValueKind.DWord);
                // A waiting time that fails to parse is the preset 300.
                if (int.TryParse(SettingForm.textBoxWaitingTime.Text, out value) == false)
                    value = 300;
                WaitingTime = value;
                PermanentKey.SetValue("WaitingTime", WaitingTime, RegistryValueKind.DWord);

                // The key is closed only on the OK path, which is the only path that opened it.
                PermanentKey.Close();
            }
        }
        /// <summary>
        /// Loads captions and messages from lang.ini in the executable's folder through
        /// ClassIniReader. When the file does not exist, every English default stays.
        /// </summary>
        private void Lang()
        {
            ClassIniReader Lang;
            // A trailing separator is added when absent, so "lang.ini" is appended to a proper
            // folder path.
            string LangFile = Path.GetDirectoryName(Application.ExecutablePath);
            if (LangFile.Length > 0)
            {
                if (LangFile[LangFile.Length - 1] != Path.DirectorySeparatorChar)
                    LangFile = LangFile + Path.DirectorySeparatorChar;
            }
            Lang = new ClassIniReader(LangFile + "lang.ini");
            if (Lang.FileExists == true)
            {
                ConnectText = Lang.GetValue("Main", "Connect");
                DisconnectText = Lang.GetValue("Main", "Disconnect");
                tabPageFile.Text = Lang.GetValue("main", "File");
                tabPageLog.Text = Lang.GetValue("main", "Log");
                columnHeader1DateTime.Text = Lang.GetValue("main", "DateTime");
                columnHeader1Name.Text = Lang.GetValue("main", "Name");
                columnHeader1Size.Text = Lang.GetValue("main", "Size");
                // The remote columns and the transfer list's name column copy the local headers,
                // so those must be set first.
                columnHeader2DateTime.Text = columnHeader1DateTime.Text;
                columnHeader2Name.Text = columnHeader1Name.Text;
                columnHeader2Size.Text = columnHeader1Size.Text;
                CancelButtonText = Lang.GetValue("main", "CancelButton");
                toolButtonCancel.Text = CancelButtonText;
                toolButtonCancel.ToolTipText = toolButtonCancel.Text;
                toolButtonSetting.Text = Lang.GetValue("main", "Setting");
                toolButtonSetting.ToolTipText = toolButtonSetting.Text;
                ExecutableFile = Lang.GetValue("main", "Executable");
                AllFiles = Lang.GetValue("main", "AllFile");
                toolButtonAbout.Text = Lang.GetValue("main", "About");
                toolButtonAbout.ToolTipText = toolButtonAbout.Text;
                toolButtonResume.Text = Lang.GetValue("main", "Resume");
                toolButtonResume.ToolTipText = toolButtonResume.Text;
                AddText = Lang.GetValue("main", "Add");
                DeleteText = Lang.GetValue("main", "Delete");
                CloseText = Lang.GetValue("main", "Close");
                ConnectText = Lang.GetValue("main", "Connect");
                ModifyText = Lang.GetValue("main", "Modify");

                toolButtonCommand.Text = Lang.GetValue("main", "Command");
                toolButtonCommand.ToolTipText = toolButtonCommand.Text;

                toolButtonBookmark.Text = Lang.GetValue("main", "Bookmarks");
                toolButtonBookmark.ToolTipText = toolButtonBookmark.Text;
                Footbar = Lang.GetValue("main", "Footbar");
                toolButtonSystray.Text = Lang.GetValue("main", "InSystray");
                toolButtonSystray.ToolTipText = toolButtonSystray.Text;
                toolButtonUpload.Text = Lang.GetValue("main", "Upload");
                toolButtonUpload.ToolTipText = toolButtonUpload.Text;
                columnHeaderProgress.Text = Lang.GetValue("main", "Progress");
                columnHeaderFileName.Text = columnHeader1Name.Text;
                columnHeaderDestination.Text = Lang.GetValue("main", "Destination");
                Waiting = Lang.GetValue("main", "Waiting");
                Finished = Lang.GetValue("main", "Finished");
                DeletingInProgress = Lang.GetValue("main", "DeletingInProgress");
                // The transfer menu's Cancel shares the status text written into cancelled rows.
                MenuCancel.Text = CancelButtonText;
                MenuClearCancel.Text = Lang.GetValue("main", "ClearCancel");
                MenuClearError.Text = Lang.GetValue("main", "ClearError");
                toolButtonTimer.Text = Lang.GetValue("FormTimer", "Caption");
                toolButtonTimer.ToolTipText = toolButtonTimer.Text;
                toolButtonText.Text = Lang.GetValue("main", "Text");
                toolButtonText.ToolTipText = toolButtonText.Text;
                toolButtonBinary.Text = Lang.GetValue("main", "Binary");
                toolButtonBinary.ToolTipText = toolButtonBinary.Text;
                toolButtonAuto.Text = Lang.GetValue("main", "Auto");
                toolButtonAuto.ToolTipText = toolButtonAuto.Text;
                ReadRemoteDirInProgress = Lang.GetValue("main", "ReadRemoteDirInProgress");
                MenuDeleteLocalFile.Text = DeleteText;
                MenuRenameLocalFile.Text = Lang.GetValue("main", "Rename");
                MenuRenameRemoteFile.Text = MenuRenameLocalFile.Text;
                toolButtonDownload.Text = Lang.GetValue("main", "Download");
                toolButtonDownload.ToolTipText = toolButtonDownload.Text;
                MenuViewEditLocalFile.Text = Lang.GetValue("main", "EditView");
                MenuViewEditRemoteFile.Text = MenuViewEditLocalFile.Text;
                columnHeader2Rights.Text = Lang.GetValue("main", "Rights");

                #region FormLogin
                LoginConnectingTo = Lang.GetValue("FormLogin", "Caption");
                LoginConnection = Lang.GetValue("FormLogin", "Connection");
                LoginLogin = Lang.GetValue("FormLogin", "Login");
                LoginHost = Lang.GetValue("FormLogin", "Host");
                LoginPort = Lang.GetValue("FormLogin", "Port");
                LoginUser = Lang.GetValue("FormLogin", "User");
                LoginPassword = Lang.GetValue("FormLogin", "Password");
                LoginRemoteDirectory = Lang.GetValue("FormLogin", "RemoteDirectory");
                LoginPersonnal = Lang.GetValue("FormLogin", "Personnal");
                LoginAnonymous = Lang.GetValue("FormLogin", "Anonymous");
                #endregion

                #region FormSetting
                SettingCaption = Lang.GetValue("FormSetting", "Caption");
                SettingIdleTimeOut = Lang.GetValue("FormSetting", "IdleTimeOut");
                SettingConnectionTimeOut = Lang.GetValue("FormSetting", "ConnectionTimeOut");
                SettingConnectionSetting = Lang.GetValue("FormSetting", "ConnectionSetting");
                SettingGeneral = Lang.GetValue("FormSetting", "General");
                SettingLogFont = Lang.GetValue("FormSetting", "LogFont");
                SettingNormal = Lang.GetValue("FormSetting", "Normal");
                SettingError = Lang.GetValue("FormSetting", "Error");
                SettingClient = Lang.GetValue("FormSetting", "Client");
                SettingServer = Lang.GetValue("FormSetting", "Server");
                SettingFileType = Lang.GetValue("FormSetting", "FileType");
                SettingFileTypeASCII = Lang.GetValue("FormSetting", "FileTypeASCII");
                SettingFileTypeDescription = Lang.GetValue("FormSetting", "FileTypeDescription");
                SettingUseAMPMDateFormat = Lang.GetValue("FormSetting", "UseAMPMDateFormat");
                SettingShowTextOfButton = Lang.GetValue("FormSetting", "ShowTextOfButton");
                SettingTextEditor = Lang.GetValue("FormSetting", "TextEditor");
                SettingFileCase = Lang.GetValue("FormSetting", "FileCase");
                SettingAlwaysLow = Lang.GetValue("FormSetting", "AlwaysLow");
                SettingAlwaysUp = Lang.GetValue("FormSetting", "AlwaysUp");
                SettingNoUpNoDow = Lang.GetValue("FormSetting", "NoUpNoDow");
                SettingProxy = Lang.GetValue("FormSetting", "Proxy");
                SettingNoProxy = Lang.GetValue("FormSetting", "NoProxy");
                SettingTransparent = Lang.GetValue("FormSetting", "Transparent");
                SettingWaitingTime = Lang.GetValue("FormSetting", "WaitingTime");
                SettingWaitingTimeDescription = Lang.GetValue("FormSetting", "WaitingTimeDescription");
                #endregion

                #region Log error
                ErrorError = Lang.GetValue("ErrorMsg", "Error");
                ErrorLoginFailed = Lang.GetValue("ErrorMsg", "LoginFailed");
                ErrorConnectionFailed = Lang.GetValue("ErrorMsg", "ConnectionFailed");
                ErrorRenameError = Lang.GetValue("ErrorMsg", "RenameError");
                ErrorEditorNotSpecified = Lang.GetValue("ErrorMsg", "EditorNotSpecified");
                ErrorYouMustSelectAConnection = Lang.GetValue("ErrorMsg", "YouMustSelectAConnection");
                ErrorCantReadDirectory = Lang.GetValue("ErrorMsg", "CantReadDirectory");
                ErrorCantDelete = Lang.GetValue("ErrorMsg", "CantDelete");
                ErrorReadOnly = Lang.GetValue("ErrorMsg", "ReadOnly");
                ErrorFileNotFound = Lang.GetValue("ErrorMsg", "ErrorFileNotFound");
                ErrorCantCreateDirectory = Lang.GetValue("ErrorMsg", "CantCreateDirectory");
                ErrorNoEditorDefine = Lang.GetValue("ErrorMsg", "NoEditorDefine");
                ErrorCantCreateTemporaryFile = Lang.GetValue("ErrorMsg", "CantCreateTemporaryFile");
                #endregion

                #region MSG
                MsgTransfertInProgress = Lang.GetValue("Msg", "TransfertInProgress");
                MsgQuestion = Lang.GetValue("Msg", "Question");
                MsgBookmarkAlreadyExist = Lang.GetValue("Msg", "BookmarkAlreadyExist");
                MsgBookMarkDelete = Lang.GetValue("Msg", "BookMarkDelete");
                MsgDeleteFile = Lang.GetValue("Msg", "DeleteFile");
                MsgDeleteFinallyFile = Lang.GetValue("Msg", "DeleteFinallyFile");
                MsgFileChanged = Lang.GetValue("Msg", "FileChanged");
                #endregion

                #region Command
                CommandCaption = Lang.GetValue("FormCommand", "Caption");
                CommandText = Lang.GetValue("FormCommand", "Text");

                #endregion

                #region About
                AboutLanguage = Lang.GetValue("Info", "Language");
                AboutLanguageAuthor = Lang.GetValue("Info", "LanguageAuthor");
                #endregion

                #region Bookmark
                BookmarkCatpion = Lang.GetValue("FormBookmark", "Caption");
                BookmarkName = Lang.GetValue("FormBookmark", "NameOfBookmark");
                #endregion

                #region Make directory
                MakeDirectoryCaption = Lang.GetValue("FormMakeDirectory", "Caption");
                MakeDirectoryText = Lang.GetValue("FormMakeDirectory", "Text");
                MenuMakeRemoteDirectory.Text = Lang.GetValue("PopUpMenuRemote", "CreateDirectory");
                MenuDeleteRemoteFiles.Text = Lang.GetValue("PopUpMenuRemote", "DeleteRemoteFile");
                #endregion

                #region Timer
                // Reads toolButtonTimer.Text, so it must come after that button's caption is
                // loaded.
                TimerCaption = toolButtonTimer.Text;
                TimerActualTime = Lang.GetValue("FormTimer", "ActualTime");
                TimerStartTime = Lang.GetValue("FormTimer", "StartTime");
                TimerStart = Lang.GetValue("FormTimer", "Start");
                TimerLogoutAtEnd = Lang.GetValue("FormTimer", "LogoutAtEnd");
                #endregion

                #region Rename
                RenameCaption = Lang.GetValue("FormRename", "Caption");
                RenameText = Lang.GetValue("FormRename", "Text");
                #endregion
            }
        }

        /// <summary>
        /// Moves the caret to the end before setting SelectionColor, so the appended line takes
        /// that colour. It then moves the caret to the new end and scrolls there, so the latest
        /// line is visible.
        /// </summary>
        private void AddToLog(string Line, Color TextColor)
        {
            Log.SelectionStart = Log.Text.Length;
            Log.SelectionColor = TextColor;
            Log.AppendText(Line + Environment.NewLine);
            Log.SelectionStart = Log.Text.Length;
            Log.ScrollToCaret();
        }
        /// <summary>
        /// Marks server replies with "&lt; ". A reply code of 400 or more, as read from the
        /// connection, is coloured as an error; anything else uses the server colour.
        /// </summary>
        private void AddServerToLog(string Line)
        {
            Line = "< " + Line;
            if (FTPConnexion != null)
            {
                if (FTPConnexion.GetReplyValue() >= 400)
                    AddErrorToLog(Line);
                else
                    AddToLog(Line, ColorServer);
            }
            else
                AddToLog(Line, ColorServer);
        }
        /// <summary>
        /// Marks commands sent to the server with "&gt; " in the client colour. ClassFTP calls it
        /// through OnLogClient.
        /// </summary>
        private void AddClientToLog(string Line)
        {
            AddToLog("> " + Line, ColorClient);
        }
        /// <summary>
        /// Program messages such as "Connecting to" use the normal colour with no prefix.
        /// </summary>
        private void AddLeechToLog(string Line)
        {
            AddToLog(Line, ColorNormal);
        }
        /// <summary>
        /// Errors from this form, and server replies of 400 and above, use the error colour.
        /// </summary>
        private void AddErrorToLog(string Line)
        {
            AddToLog(Line, ColorError);
        }
        /// <summary>
        /// Restores settings, window bounds, column widths and the last local folder from the
        /// registry. When the key does not exist, only the local folder is set, to the executable's
        /// folder.
        /// </summary>
        private void LoadConfig()
        {
            RegistryKey PermanentKey;
            int _x, _y, width, height, state;
            Rectangle screen;
            int value;
            char[] bidon = { '.' };

            // Read-only open. It returns null if the settings were never saved.
            PermanentKey = Registry.CurrentUser.OpenSubKey(CHEMIN_REGISTRE);


            // Set before the key check, so the folder box has a value even with no saved settings.
            textBoxLocalCurrentDirectory.Text = Path.GetDirectoryName(Application.ExecutablePath);

            if (PermanentKey != null)
            {
                // Every value is read and cast inside one try. The first value of an unexpected
                // type ends the loading silently, and the values after it keep their defaults.
                try
                {
                    ConnectionTimeOut = (int)PermanentKey.GetValue("ConnectionTimeOut", ConnectionTimeOut);
                    IdleTimeOut = (int)PermanentKey.GetValue("IdleTimeOut", IdleTimeOut);

                    FontName = (string)PermanentKey.GetValue("FontName", FontName);
                    FontSize = (int)PermanentKey.GetValue("FontSize", FontSize);

                    // The log font is rebuilt from the saved name and whole point size.
                    Log.Font = new Font(FontName, FontSize);
                    _y = (int)PermanentKey.GetValue("Top", 0);
                    _x = (int)PermanentKey.GetValue("Left", 0);
                    width = (int)PermanentKey.GetValue("Width", 300);
                    height = (int)PermanentKey.GetValue("Height", 300);
                    state = (int)PermanentKey.GetValue("WindowState", 0);
                    // Saved bounds are checked against the working area of the screen showing the
                    // form. A Top or Left outside it is reset to 0.
                    screen = Screen.GetWorkingArea(this);
                    if (_y > screen.Bottom || _y < screen.Top)
                        _y = 0;
                    if (_x > screen.Right || _x < screen.Left)
                        _x = 0;
                    // A width larger than the screen is cut to the space right of Left. With a
                    // 1920-pixel area and Left 1800, a width of 2000 becomes 120. With Left 1900
                    // it would be 20, below 50, so Left goes to 0 and the width to the full 1920.
                    // Height follows the same rule.
                    if (width > screen.Width)
                    {
                        width = screen.Width - _x;
                        if (width < 50)
                        {
                            _x = 0;
                            width = screen.Width;
                        }
                    }
                    if (height > screen.Height)
                    {
                        height = screen.Height - _y;
                        if (height < 50)
                        {
                            _y = 0;
                            height = screen.Height;
                        }
                    }
                    SetBounds(_x, _y, width, height);
                    // Only the value 1 maximises. FormClosing saves 1 for a maximised window and 0
                    // for anything else.
                    if (state == 1)
                        WindowState = FormWindowState.Maximized;

                    value = (int)PermanentKey.GetValue("ColorNormal", Convert.ToInt32(ColorNormal.ToArgb()));
                    ColorNormal = Color.FromArgb(value);

                    value = (int)PermanentKey.GetValue("ColorError", Convert.ToInt32(ColorError.ToArgb()));
                    ColorError = Color.FromArgb(value);

                    value = (int)PermanentKey.GetValue("ColorClient", Convert.ToInt32(ColorClient.ToArgb()));
                    ColorClient = Color.FromArgb(value);

                    value = (int)PermanentKey.GetValue("ColorServer", Convert.ToInt32(ColorServer.ToArgb()));
                    ColorServer = Color.FromArgb(value);

                    // Falls back to TextFileInit, then strips one leading dot and splits on dots,
                    // as the settings dialog does.
                    string Temp = (string)PermanentKey.GetValue("FileType", TextFileInit);
                    if (Temp.Length > 0)
                    {
                        if (Temp[0] == '.')
                            Temp = Temp.Substring(1);

                    }
                    TextFile = Temp.Split(bidon);

                    // Restores the last local folder. ListLocalDir reports an error in the footer
                    // if it no longer exists.
                    textBoxLocalCurrentDirectory.Text = (string)PermanentKey.GetValue("LocalDir", Path.GetDirectoryName(Application.ExecutablePath));



                    columnHeader1DateTime.Width = (int)PermanentKey.GetValue("columnHeader1DateTime", columnHeader1DateTime.Width);
                    columnHeader1Name.Width = (int)PermanentKey.GetValue("columnHeader1Name", columnHeader1Name.Width);
                    columnHeader1Size.Width = (int)PermanentKey.GetValue("columnHeader1Size", columnHeader1Size.Width);
                    columnHeader2DateTime.Width = (int)PermanentKey.GetValue("columnHeader2DateTime", columnHeader2DateTime.Width);
                    columnHeader2Name.Width = (int)PermanentKey.GetValue("columnHeader2Name", columnHeader2Name.Width);
                    columnHeader2Size.Width = (int)PermanentKey.GetValue("columnHeader2Size", columnHeader2Size.Width);
                    columnHeader2Rights.Width = (int)PermanentKey.GetValue("columnHeader2Rights", columnHeader2Rights.Width);
                    // Splitter positions saved by FormClosing are restored here.
                    splitContainer1.SplitterDistance = (int)PermanentKey.GetValue("splitContainer1", splitContainer1.SplitterDistance);
                    splitContainer2.SplitterDistance = (int)PermanentKey.GetValue("splitContainer2", splitContainer2.SplitterDistance);

                    value = (int)PermanentKey.GetValue("HourAMPM", 0);
                    if (value == 1)
                        UseAMPMHour = true;
                    else
                        UseAMPMHour = false;

                    value = (int)PermanentKey.GetValue("ShowTextOfButton", 1);
                    if (value == 1)
                        AffichertextSousBouton = true;
                    else
                        AffichertextSousBouton = false;
                    // Applies the show-text choice right after reading it.
                    SetShowTextOfButton();

                    EditorPath = (string)PermanentKey.GetValue("EditorPath", "");

                    CaseOfFileName = (int)PermanentKey.GetValue("FileCase", 2);

                    ProxyUser = (string)PermanentKey.GetValue("ProxyUser", "proxyuser");
                    ProxyPassword = (string)PermanentKey.GetValue("ProxyPassword", "proxypassword");
                    ProxyHost = (string)PermanentKey.GetValue("ProxyHost", "proxyhost");
                    ProxyPort = (int)PermanentKey.GetValue("ProxyPort", 21);
                    ProxyMode = (int)PermanentKey.GetValue("ProxyMode", 0);

                    WaitingTime = (int)PermanentKey.GetValue("WaitingTime", 300);

                    columnHeaderFileName.Width = (int)PermanentKey.GetValue("columnHeaderFileName", columnHeaderFileName.Width);
                    columnHeaderProgress.Width = (int)PermanentKey.GetValue("columnHeaderProgress", columnHeaderProgress.Width);
                    columnHeaderDestination.Width = (int)PermanentKey.GetValue("columnHeaderDestination", columnHeaderDestination.Width);
                }
                catch
                {
                }
                PermanentKey.Close();
            }
        }
        /// <summary>
        /// Creates a fresh ClassFTP, hooks the log, connection-lost, delete and progress callbacks,
        /// and copies the proxy settings. It then connects and logs in. Returns true only when both
        /// succeed; when a root folder is given, it must also still be connected to change to it.
        /// On failure FTPConnexion is set to null and an error is logged and shown.
        /// </summary>
        private bool ConnectToFTPServer(string User, string Password, string Host, int Port, string RootDirectory)
        {
            bool value = false;
            FTPConnexion = new ClassFTP();
            FTPConnexion.User = User;
            FTPConnexion.Password = Password;
            FTPConnexion.Host = Host;
            FTPConnexion.Port = Port;
            // These delegates route server replies and client commands into the coloured log, and
            // let ClassFTP report a lost connection, delete progress and transfer percentage back
            // to this form.
            FTPConnexion.OnLogServer = new ClassFTP.LogClient(AddServerToLog);
            FTPConnexion.OnLogClient = new ClassFTP.LogClient(AddClientToLog);
            FTPConnexion.OnConnectionLoose = new ClassFTP.ConnectionLoose(ConnectionLoose);
            FTPConnexion.OnDeleteFileOrDirectory = new ClassFTP.DeleteFileOrDirectory(FileOrDirectoryDeleted);
            FTPConnexion.OnProgressChange = new ClassFTP.DownloadProgress(File_Progress_Change);
            FTPConnexion.WaitingTime = WaitingTime;


            FTPConnexion.ProxyHost = ProxyHost;
            FTPConnexion.ProxyPort = ProxyPort;
            FTPConnexion.ProxyMode = ProxyMode;
            FTPConnexion.ProxyPassword = ProxyPassword;
            FTPConnexion.ProxyUser = ProxyUser;
            // Mode 0 means no proxy. Any other mode turns the proxy on with the host, port and
            // credentials set above.
            FTPConnexion.UseProxy = (ProxyMode != 0);

            AddLeechToLog("Connecting to " + Host);
            // Connect and login are tried in that order. A connect failure skips the login.
            if (FTPConnexion.Connect() == ClassFTP.OPERATION_SUCCESSFULL)
            {
                if (FTPConnexion.Login() == ClassFTP.OPERATION_SUCCESSFULL)
                {
                    // An empty root folder keeps whatever folder the server starts in. The outcome
                    // of the folder change does not alter the result.
                    if (RootDirectory != "")
                    {
                        // Si l'objet FTPConnexion est null, alors ca veut dire que quelquechose à mal tourné
                        if (FTPConnexion != null)
                        {
                            FTPConnexion.SetCurrentDirectory(RootDirectory);
                            value = true;
                        }
                    }
                    else
                        value = true;
                }
                else
                {
                    FTPConnexion = null;
                    AddErrorToLog(ErrorLoginFailed);
                    MessageBox.Show(ErrorLoginFailed, ErrorError, MessageBoxButtons.OK, MessageBoxIcon.Error);
                }
            }
            else
            {
                FTPConnexion = null;
                AddErrorToLog(ErrorConnectionFailed);
                MessageBox.Show(ErrorConnectionFailed, ErrorError, MessageBoxButtons.OK, MessageBoxIcon.Error);

            }
            return value;
        }
        /// <summary>
        /// Pads text on the left with CompleteText. As used here, with Length 2: "7" becomes "07"
        /// and "12" stays "12".
        /// </summary>
        private string CompleteString(string text, string CompleteText, int Length)
        {
            string Return = text;
            int dif, i;

            dif = (Length - text.Length);
            for (i = 0; i < dif; i++)
                Return = CompleteText + text;
            return Return;

        }
        /// <summary>
        /// Groups characters from the right with InsertString after every Size of them, for byte
        /// counts: ("1234567", " ", 3) gives "1 234 567". A length that is a multiple of three also
        /// gets a leading space, so "123456" gives " 123 456". DeleteSpace removes all spaces
        /// before sizes are sorted.
        /// </summary>
        private string InsertString(string Text, string InsertString, int Size)
        {
            int n;
            int Count = 0;
            string retour = "";

            for (n = (Text.Length - 1); n >= 0; n--)
            {
                retour = Text[n] + retour;
                Count++;
                if (Count >= Size)
                {
                    retour = InsertString + retour;
                    Count = 0;
                }
            }
            return retour;
        }
        /// <summary>
        /// Liste les dossier local dues et met tout dans le bon truc
        /// </summary>
        public void ListLocalDir()
        {
            // Rebuilds the local pane from the folder box: an optional ".." row, then every
            // folder, then every file. The size sort in the column-click handler relies on folders
            // coming before files. The footer gets the counts and the total file bytes, or an
            // error text when the folder does not exist.
            string[] list_file, list_directory;
            ListViewItem lv;
            int j;
            DateTime d;
            FileInfo f;
            string Heure;
            int h;
            string Time, TimeString;
            long SizeFile;

            if (Directory.Exists(textBoxLocalCurrentDirectory.Text) == true)
            {
                list_file = Directory.GetFiles(textBoxLocalCurrentDirectory.Text, "*.*");
                list_directory = Directory.GetDirectories(textBoxLocalCurrentDirectory.Text, "*.*");
                TimeString = "";
                SizeFile = 0;

                Cursor = Cursors.WaitCursor;
                listViewLocalFile.BeginUpdate();
                listViewLocalFile.Items.Clear();
                // GetDirectoryName returns null for a root such as "C:\", so ".." is only offered
                // below a root.
                if (Path.GetDirectoryName(textBoxLocalCurrentDirectory.Text) != null)
                {
                    lv = new ListViewItem();
                    lv.Text = "..";
                    lv.ImageIndex = DIRECTORY_IMAGE;
                    lv.SubItems.Add("");
                    lv.SubItems.Add("");
                    listViewLocalFile.Items.Add(lv);
                }
                // Folder rows show the folder's creation time and leave the size cell empty.
                for (j = 0; j < list_directory.Length; j++)
                {
                    lv = new ListViewItem();
                    lv.Text = Path.GetFileName(list_directory[j]);
                    lv.ImageIndex = DIRECTORY_IMAGE;
                    lv.SubItems.Add("");
                    d = Directory.GetCreationTime(list_directory[j]).Date;

                    Time = CompleteString(d.Day.ToString(), "0", 2) + "/" + CompleteString(d.Month.ToString(), "0", 2) + "/" + d.Year + " ";
                    h = Directory.GetCreationTime(list_directory[j]).Hour;
                    // Hours 0 to 12 are shown as AM with that number, and 13 to 23 as PM minus 12:
                    // 15 gives "03 PM".
                    if (UseAMPMHour == true)
                    {
                        if (h < 13)
                        {
                            Heure = h.ToString();
                            TimeString = " AM";
                        }
                        else
                        {
                            Heure = (h - 12).ToString();
                            TimeString = " PM";
                        }
                    }
                    else
                        Heure = h.ToString();
                    // Dates are built as dd/MM/yyyy HH:mm, zero-padded. ConvDateTimeInLong reads
                    // them back at fixed character positions when sorting by date.
                    Time = Time + CompleteString(Heure, "0", 2) + ":";
                    Time = Time + CompleteString(Directory.GetCreationTime(list_directory[j]).Minute.ToString(), "0", 2);
                    lv.SubItems.Add(Time + TimeString);
                    listViewLocalFile.Items.Add(lv);
                }
                for (j = 0; j < list_file.Length; j++)
                {
                    lv = new ListViewItem();
                    lv.Text = Path.GetFileName(list_file[j]);
                    lv.ImageIndex = FILE_IMAGE;
                    // File rows show the last access time, not the last write time.
                    d = File.GetLastAccessTime(list_file[j]).Date;
                    f = new FileInfo(list_file[j]);
                    // Sizes are grouped by three with spaces, and the raw lengths are added up for
                    // the footer total.
                    lv.SubItems.Add(InsertString(f.Length.ToString(), " ", 3));
                    SizeFile = SizeFile + f.Length;
                    Time = CompleteString(d.Day.ToString(), "0", 2) + "/" + CompleteString(d.Month.ToString(), "0", 2) + "/" + d.Year + " ";
                    h = File.GetLastAccessTime(list_file[j]).Hour;
                    if (UseAMPMHour == true)
                    {
                        if (h < 13)
                        {
                            Heure = h.ToString();
                            TimeString = " AM";
                        }
                        else
                        {
                            Heure = (h - 12).ToString();
                            TimeString = " PM";
                        }
                    }
                    else
                        Heure = h.ToString();
                    Time = Time + CompleteString(Heure, "0", 2) + ":";
                    Time = Time + CompleteString(File.GetLastAccessTime(list_file[j]).Minute.ToString(), "0", 2);
                    lv.SubItems.Add(Time + TimeString);
                    listViewLocalFile.Items.Add(lv);
                }
                listViewLocalFile.EndUpdate();
                // Counts exclude the ".." row. The total is grouped the same way as the sizes.
                labelFootbarLocal.Text = string.Format(Footbar, list_file.Length, list_directory.Length, InsertString(SizeFile.ToString(), " ", 3));

                Cursor = Cursors.Default;
            }
            else
            {
                labelFootbarLocal.Text = ErrorCantReadDirectory;
            }
        }
        /// <summary>
        /// Liste les dossier distant dues et met tout dans le bon truc
        /// </summary>
        private void ListRemoteDir()
        {
            // Rebuilds the remote pane from a listing of the server's current folder, in the same
            // order as the local pane: optional "..", folders, then files with a rights column.
            // Callers must make sure FTPConnexion is not null. On a failed listing, the footer
            // shows an error and the ".." row stays.
            List<ClassFTPDirectoryName> list_directory;
            List<ClassFTPFileName> list_file;
            int j;
            ListViewItem lv;
            string Date;
            int h, m;
            string Heure, Min;
            int pos;
            long SizeFile = 0;

            // Both branches below fall through to the EndUpdate and cursor reset at the end, so
            // the held update is always released.
            Cursor = Cursors.WaitCursor;
            // Mono's ListView measures every row again at each Add unless updates are held.
            listViewRemoteFile.BeginUpdate();
            listViewRemoteFile.Items.Clear();
            // ".." is offered unless the folder box shows the server root "/" or is empty.
            if (((textBoxRemoteDir.Text != "/")) && ((textBoxRemoteDir.Text != "")))
            {
                lv = new ListViewItem();
                lv.Text = "..";
                lv.ImageIndex = DIRECTORY_IMAGE;
                lv.SubItems.Add("");
                lv.SubItems.Add("");
                listViewRemoteFile.Items.Add(lv);
            }
            // The listing returns folders and files separately, already parsed into names, dates,
            // times, an AM flag, sizes and rights.
            if (FTPConnexion.ListCurrentDirectory(out list_directory, out list_file) == true)
            {

                for (j = 0; j < list_directory.Count; j++)
                {
                    lv = new ListViewItem();
                    lv.Text = Path.GetFileName(list_directory[j].Name);
                    lv.ImageIndex = 1;
                    lv.SubItems.Add("");
                    // Si l'hôte renvoie une date complete
                    if (UseAMPMHour == true)
                    {
                        Date = list_directory[j].Date;
                        Date += " " + list_directory[j].Time;
                        if (list_directory[j].AM == true)
                            Date += " AM";
                        else
                            Date += " PM";
                    }
                    else
                    {
                        Date = list_directory[j].Date;
                        if (list_directory[j].AM == false)
                        {
                            // A time with no ':' or with parts that are not numbers leaves only
                            // the date in the cell.
                            pos = list_directory[j].Time.IndexOf(':');
                            if (pos != -1)
                            {
                                Heure = list_directory[j].Time.Substring(0, pos);
                                Min = list_directory[j].Time.Substring(pos + 1);
                                if (int.TryParse(Heure, out h) == true)
                                {
                                    if (int.TryParse(Min, out m) == true)
                                    {
                                        Date = Date + " " + CompleteString((h + 12).ToString(), "0", 2) + ":" + CompleteString((m).ToString(), "0", 2);
                                    }
                                }
                            }
                        }
                        else
                        {
                            Date = Date + " " + list_directory[j].Time;
                        }
                    }
                    lv.SubItems.Add(Date);
                    lv.SubItems.Add(list_directory[j].Rights);

                    listViewRemoteFile.Items.Add(lv);
                }
                for (j = 0; j < list_file.Count; j++)
                {
                    lv = new ListViewItem();
                    lv.Text = Path.GetFileName(list_file[j].Name);
                    lv.ImageIndex = 0;
                    // Server sizes are grouped like local ones and added up for the footer.
                    lv.SubItems.Add(InsertString(list_file[j].Size.ToString(), " ", 3));
                    SizeFile = SizeFile + list_file[j].Size;
                    // Si l'hôte renvoie une date complete
                    if (UseAMPMHour == true)
                    {
                        Date = list_file[j].Date;
                        Date += " " + list_file[j].Time;
                        if (list_file[j].AM == true)
                            Date += " AM";
                        else
                            Date += " PM";
                    }
                    else
                    {
                        Date = list_file[j].Date;
                        if (list_file[j].AM == false)
                        {
                            pos = list_file[j].Time.IndexOf(':');
                            if (pos != -1)
                            {
                                Heure = list_file[j].Time.Substring(0, pos);
                                Min = list_file[j].Time.Substring(pos + 1);
                                if (int.TryParse(Heure, out h) == true)
                                {
                                    if (int.TryParse(Min, out m) == true)
                                    {
                                        Date = Date + " " + CompleteString((h + 12).ToString(), "0", 2) + ":" + CompleteString((m).ToString(), "0", 2);
                                    }
                                }
                            }
                        }
                        else
                        {
                            Date = Date + " " + list_file[j].Time;
                        }
                    }
                    lv.SubItems.Add(Date);
                    lv.SubItems.Add(list_file[j].Rights);
                    listViewRemoteFile.Items.Add(lv);
                }

                // Same footer format as the local pane, with counts taken from the parsed listing.
                labelFootbarRemote.Text = string.Format(Footbar, list_file.Count, list_directory.Count, InsertString(SizeFile.ToString(), " ", 3));
            }
            else
            {
                labelFootbarRemote.Text = ErrorCantReadDirectory;
            }
            listViewRemoteFile.EndUpdate();
            Cursor = Cursors.Default;
        }
        /// <summary>
        /// Adds DirSep to the end of Path unless it is already the last character: "/pub" becomes
        /// "/pub/" and "/pub/" stays. An empty string stays empty, since LastIndexOf gives -1,
        /// which equals Length - 1. This keeps the later path joins free of leading separators.
        /// </summary>
        private string AddDirSeparatorAtEnd(string Path, char DirSep)
        {
            int pos;
            string retour = Path;
            pos = Path.LastIndexOf(DirSep);
            if (pos != (Path.Length - 1))
                retour = retour + DirSep;
            return retour;

        }
        /// <summary>
        /// Met le texte sous les bouton ou pas
        /// </summary>
        private void SetShowTextOfButton()
        {
            // Applies the chosen display style to every toolbar item, separators included.
            for (int i = 0; i < toolBar1.Items.Count; i++)
            {
                if (AffichertextSousBouton == true)
                    (toolBar1.Items[i]).DisplayStyle = ToolStripItemDisplayStyle.ImageAndText;
                else
                    (toolBar1.Items[i]).DisplayStyle = ToolStripItemDisplayStyle.Image;
            }
        }
        /// <summary>
        /// Active / Désactive, les boutons ainsi que le menu principal et les menus popup
        /// </summary>
        /// <param name="enabled">switch ON/OFF</param>
        private void ActiveButton(bool enabled)
        {
            // Enables or disables the buttons that need a session. The remote context menu is
            // attached only while connected, and the remote footer is cleared on disconnect.
            toolButtonCommand.Enabled = enabled;
            toolButtonResume.Enabled = enabled;
            toolButtonUpload.Enabled = enabled;
            toolButtonTimer.Enabled = enabled;
            toolButtonDownload.Enabled = enabled;
            if (enabled == true)
                listViewRemoteFile.ContextMenuStrip = contextMenuRemote;
            else
            {
                listViewRemoteFile.ContextMenuStrip = null;
                labelFootbarRemote.Text = "";
            }
        }
        /// <summary>
        /// Ouvre la boite de connexion pour s'identifié
        /// </summary>
        private void OpenConnection()
        {
            // Shows the login dialog prefilled with the last values. On OK it remembers the
            // entries, then connects and logs in. The remote pane, buttons and timers are only set
            // up through SetConnection when that succeeds.
            FormLogin FormLog;

            FormLog = new FormLogin();
            FormLog.Text = LoginConnectingTo;
            FormLog.buttonCancel.Text = Cancel;
            FormLog.buttonOK.Text = Ok;
            FormLog.labelUser.Text = LoginUser;
            FormLog.labelPort.Text = LoginPort;
            FormLog.labelHost.Text = LoginHost;
            FormLog.labelPassword.Text = LoginPassword;
            FormLog.labelRemoteDirectory.Text = LoginRemoteDirectory;
            FormLog.radioButtonPersonnal.Text = LoginPersonnal;
            FormLog.radioButtonAnonymous.Text = LoginAnonymous;

            // Prefill comes from the in-memory fields, so after a restart the dialog starts from
            // the defaults again.
            FormLog.textBoxHost.Text = ConnectionHost;
            FormLog.textBoxPassword.Text = ConnectionPassword;
            FormLog.textBoxPort.Text = ConnectionPort;
            FormLog.textBoxRemoteDirectory.Text = ConnectionRoot;
            FormLog.textBoxUser.Text = ConnectionUser;
            if (ConnectionPrivate == true)
                FormLog.radioButtonPersonnal.Checked = true;
            else
                FormLog.radioButtonAnonymous.Checked = true;

            // Values are remembered before connecting, so a failed attempt reopens the dialog with
            // what was typed.
            if (FormLog.ShowDialog() == DialogResult.OK)
            {
                // on enregistre les valeur
                ConnectionHost = FormLog.textBoxHost.Text;
                ConnectionPassword = FormLog.textBoxPassword.Text;
                ConnectionPort = FormLog.textBoxPort.Text;
                ConnectionRoot = FormLog.textBoxRemoteDirectory.Text;
                ConnectionUser = FormLog.textBoxUser.Text;
                ConnectionPrivate = FormLog.radioButtonPersonnal.Checked;


                // A port that does not parse is 0, as in a bookmark, and the connection fails.
                int Port;
                // A port that does not parse is passed as 0.
                int.TryParse(FormLog.textBoxPort.Text, out Port);
                if (ConnectToFTPServer(FormLog.textBoxUser.Text, FormLog.textBoxPassword.Text, FormLog.textBoxHost.Text, Port, FormLog.textBoxRemoteDirectory.Text) == false)
                {
                    FTPConnexion = null;
                }
                else
                    SetConnection();
            }
        }
        /// <summary>
        /// Sets the close timer back to the full configured interval. It is called after transfers,
        /// deletes and disconnects.
        /// </summary>
        private void ReinitCloseConnection()
        {
            timerCloseConnection.Interval = ConnectionTimeOut * 1000;
        }
        /// <summary>
        /// Ferme la connection courrante
        /// </summary>
        private void CloseConnection()
        {
            // Stops all three timers and discards the queue and its rows before logging out. If
            // the queue were left, a later transfer run would try to send entries for a closed
            // session. Logout comes before Disconnect so the server gets a clean QUIT-style
            // exchange first.
            timerCloseConnection.Enabled = false;
            timerIdle.Enabled = false;
            timerCloseConnection.Enabled = false;
            timerTimer.Enabled = false;
            // Pending transfers are dropped, not kept for the next connection.
            Queue.Clear();
            listViewTransfert.Items.Clear();
            ReinitCloseConnection();
            AddLeechToLog("Disconnect");
            if (FTPConnexion != null)
            {
                FTPConnexion.Logout();
                FTPConnexion.Disconnect();
                FTPConnexion = null;
            }
            toolButtonConnect.Image = Resources.connect_creating;
            textBoxRemoteDir.Text = "";
            listViewRemoteFile.Items.Clear();
            ActiveButton(false);
        }

        /// <summary>
        /// Swich l'état de la connexion
        /// </summary>
        /// états possibles :
        /// connecté < - > pas connecté
        private void ToogleConnection()
        {
            // With no session, opens the login dialog. Otherwise asks for confirmation when a
            // transfer is running and disconnects only on Yes.
            if (FTPConnexion == null)
                OpenConnection();
            else
            {
                if (FTPConnexion.TransfertInProgress == true)
                    if (MessageBox.Show(MsgTransfertInProgress, MsgQuestion, MessageBoxButtons.YesNo, MessageBoxIcon.Question) == DialogResult.No)
                        return;

                CloseConnection();
            }
        }
        /// <summary>
        /// Puts the form into the connected state: switches the connect icon, starts the idle and
        /// close timers, fills the remote folder box from the server, lists it and enables the
        /// session buttons. The Resume button follows what the server reports it supports.
        /// </summary>
        private void SetConnection()
        {
            toolButtonConnect.Image = Resources.connect_no;
            timerCloseConnection.Interval = ConnectionTimeOut * 1000;
            timerCloseConnection.Enabled = true;
            timerIdle.Interval = IdleTimeOut * 1000;
            timerIdle.Enabled = true;

            // The rights column is kept only when the server's identification string contains
            // "unix", in any case. It is removed otherwise and re-added when missing.
            if (FTPConnexion != null)
            {
                // Si hote unix
                if (FTPConnexion.Serveur.IndexOf("unix", StringComparison.OrdinalIgnoreCase) == -1)
                    listViewRemoteFile.Columns.Remove(columnHeader2Rights);
                else if (listViewRemoteFile.Columns.IndexOf(columnHeader2Rights) == -1)
                    listViewRemoteFile.Columns.Add(columnHeader2Rights);

                // The folder box is filled from the server's working folder, which ListRemoteDir
                // then uses to decide on the ".." row.
                textBoxRemoteDir.Text = FTPConnexion.GetCurrentDirectory();
                ListRemoteDir();
                ActiveButton(true);
                // Checked again because the listing can lose the connection, and ConnectionLoose
                // then sets FTPConnexion to null.
                if (FTPConnexion != null)
                {
                    toolButtonResume.Enabled = FTPConnexion.ResumeSupported();
                    toolButtonResume.Checked = toolButtonResume.Enabled;
                }
            }
        }
        /// <summary>
        /// Called by ClassFTP when the link drops. It stops the idle and close timers and
        /// disconnects without Logout, since the session is gone. The queue is left as it is;
        /// timerTimer is not stopped.
        /// </summary>
        public void ConnectionLoose()
        {
            AddErrorToLog("Connection loose");
            timerCloseConnection.Enabled = false;
            timerIdle.Enabled = false;
            if (FTPConnexion != null)
            {
                FTPConnexion.Disconnect();
                FTPConnexion = null;
            }
            toolButtonConnect.Image = Resources.connect_creating;
            textBoxRemoteDir.Text = "";
            listViewRemoteFile.Items.Clear();
            ActiveButton(false);
        }
        /// <summary>
        /// Queues every file under a local folder for upload, then recurses into its subfolders
        /// depth first. Each entry keeps the folder's path relative to the current local folder, so
        /// SendOrGetAFileInQueue can rebuild the same tree under the current remote folder.
        /// </summary>
        public void SendADirectory(string path)
        {
            string[] list_file, list_directory;

            list_file = Directory.GetFiles(path, "*.*");
            list_directory = Directory.GetDirectories(path, "*.*");
            for (int i = 0; i < list_file.Length; i++)
            {
                ListViewItem lv = new ListViewItem();
                lv.Text = list_file[i];
                lv.SubItems.Add(textBoxRemoteDir.Text);
                lv.SubItems.Add(Waiting);
                lv.SubItems.Add("-->>");
                listViewTransfert.Items.Add(lv);
                ClassTransfert MyQueue = new ClassTransfert();
                MyQueue.lv = lv;
                MyQueue.BaseDirectory = textBoxLocalCurrentDirectory.Text;
                // The relative part is the folder path minus the current local folder plus its
                // separator: base "C:\Up" and path "C:\Up\a\b" give "a\b". The path must lie under
                // the current local folder, or the cut is wrong.
                MyQueue.Directory =
                    (path).Substring((AddDirSeparatorAtEnd(textBoxLocalCurrentDirectory.Text, Path.DirectorySeparatorChar)).Length);
                MyQueue.FileName = Path.GetFileName(list_file[i]);
                MyQueue.upload = true;
                MyQueue.RemoteBaseDirectory = textBoxRemoteDir.Text;
                MyQueue.RemoteFileName = Path.GetFileName(list_file[i]);
                Queue.Add(MyQueue);
                // Keeps the window painting while a large tree is being queued.
                Application.DoEvents();
            }
            // Subfolders are handled after the files of this folder, so the queue lists a folder's
            // files before any deeper ones.
            for (int i = 0; i < list_directory.Length; i++)
            {
                SendADirectory(list_directory[i]);
            }

        }

        /// <summary>
        /// Resolves both paths to full form and checks the file path starts with the base plus a
        /// trailing separator, ignoring case. With base "C:\Down", "C:\Down\x\f" is inside, while
        /// "C:\Down\..\f" resolves to "C:\f" and is not. An empty base stands for the process's
        /// current folder.
        /// </summary>
        private bool IsInsideDirectory(string BaseDirectory, string FileName)
        {
            string Base = Path.GetFullPath(BaseDirectory.Length > 0 ? BaseDirectory : ".");
            Base = AddDirSeparatorAtEnd(Base, Path.DirectorySeparatorChar);
            string Full = Path.GetFullPath(FileName);
            return Full.StartsWith(Base, StringComparison.OrdinalIgnoreCase);
        }

        /// <summary>
        /// Returns false (text) when the file's extension, lower-cased and without its dot, equals
        /// an entry of TextFile, and true otherwise. "Report.TXT" gives "txt", which is in the
        /// default list, so it is sent as text.
        /// </summary>
        private bool IsBinaryFile(string FileName)
        {
            int i;
            bool Return = true;


            string Extension = (Path.GetExtension(FileName)).ToLower();
            if (Extension.Length > 0)
                Extension = Extension.Substring(1);

            for (i = 0; i < TextFile.Length; i++)
            {
                if (TextFile[i].ToLower() == Extension)
                {
                    Return = false;
                    break;
                }
            }
            return Return;
        }
        /// <summary>
        /// Labels the head of the queue, Queue[0], not the MyQueue argument. On success the row is
        /// set to Finished and removed from the transfer list, unless a cancel-all happened. On
        /// failure it stays, labelled cancelled when Canceled is true, otherwise error, so the
        /// clear menus can remove it later.
        /// </summary>
        private void ResultOfTransfert(bool Result, ClassTransfert MyQueue, bool Canceled)
        {
            if (Result == true)
            {
                if (CancelAllTransfert == false)
                {
                    Queue[0].lv.SubItems[2].Text = Finished;
                    listViewTransfert.Items.Remove(Queue[0].lv);
                }
            }
            else
            {
                if (Canceled == true)
                    Queue[0].lv.SubItems[2].Text = CancelButtonText;
                else
                    Queue[0].lv.SubItems[2].Text = ErrorError;
            }
        }
        /// <summary>
        /// Envoie/Recoit les fichiers de la file
        /// </summary>
        private void SendOrGetAFileInQueue()
        {
            // Works through Queue from the head, sending or fetching one entry at a time. The
            // connection's idle and close timers are paused around each file. The cancel flag is
            // reset at the start, and the remote pane is locked through SetTransfert. After the
            // loop it returns the server to the folder in the folder box and relists both panes.
            string DestinationPath;
            string SourceFilename;
            string RemoteName;
            bool BinaryFile;
            bool Resume = toolButtonResume.Checked;
            // Cleared here so a cancel from a previous run does not stop this one.
            CancelAllTransfert = false;
            SetTransfert(true);

            if (FTPConnexion != null)
            {
                // Resume is only used when the server supports it, which is when SetConnection
                // enabled the button, and when the button is checked.
                if (toolButtonResume.Enabled == false)
                    Resume = false;
                // Tant qu'il y a quelquechose dans le tableau
                while (Queue.Count > 0)
                {
                    // Timers are paused per file so the idle listing and the close timeout cannot
                    // interfere with a transfer in progress.
                    timerIdle.Enabled = false;
                    timerCloseConnection.Enabled = false;
                    // Text mode forces ASCII and Binary mode forces binary. Auto decides per file
                    // from the remote name's extension through IsBinaryFile.
                    if (toolButtonText.Checked == true)
                        BinaryFile = false;
                    else if (toolButtonBinary.Checked == true)
                        BinaryFile = true;
                    else
                        BinaryFile = IsBinaryFile(Queue[0].RemoteFileName);

                    if (Queue[0].upload == true)
                    {
                        // The case setting changes only the remote name on upload. The local
                        // source name is used as it is.
                        if (CaseOfFileName == 0)
                            RemoteName = Queue[0].RemoteFileName.ToLower();
                        else if (CaseOfFileName == 1)
                            RemoteName = Queue[0].RemoteFileName.ToUpper();
                        else
                            RemoteName = Queue[0].RemoteFileName;
                        // Remote target folder: the remote base plus the relative folder with
                        // local separators turned into '/'. For "/pub" and "a\b" this gives
                        // "/pub/a/b/"; for an empty relative folder it gives "/pub/". For
                        // View/Edit uploads both parts are empty, so the target is the full remote
                        // name stored in RemoteFileName.
                        DestinationPath = AddDirSeparatorAtEnd(Queue[0].RemoteBaseDirectory, '/') + Queue[0].Directory.Replace(Path.DirectorySeparatorChar, '/');
                        DestinationPath = AddDirSeparatorAtEnd(DestinationPath, '/');

                        // Local source: base, relative folder and file name, each joined only
                        // where non-empty. "C:\Up", "a\b" and "x.txt" give "C:\Up\a\b\x.txt". With
                        // both empty, the file name alone is the full temporary path.
                        SourceFilename = AddDirSeparatorAtEnd(Queue[0].BaseDirectory, Path.DirectorySeparatorChar) + AddDirSeparatorAtEnd(Queue[0].Directory, Path.DirectorySeparatorChar) + Queue[0].FileName;
                        // Asked for every uploaded file, whether or not the folder exists. The
                        // send goes ahead whatever it returns.
                        FTPConnexion.MakeDirectory(DestinationPath);
                        // A source deleted since it was queued marks the row and moves on to the
                        // next entry.
                        if (File.Exists(SourceFilename) == true)
                        {
                            bool Error;
                            // The out flag from SendFile is handed to ResultOfTransfert as its
                            // Canceled argument, choosing between the cancelled and error labels
                            // on failure.
                            if (FTPConnexion.SendFile(SourceFilename, DestinationPath + RemoteName, BinaryFile, Resume, Queue[0], out Error) == true)
                            {
                                // Skipped after a cancel-all, because the queue was already
                                // cleared and Queue[0] no longer exists.
                                if (CancelAllTransfert == false)
                                    ResultOfTransfert(true, Queue[0], Error);

                            }
                            else
                            {
                                if (CancelAllTransfert == false)
                                    ResultOfTransfert(false, Queue[0], Error);
                            }
                        }
                        else
                        {
                            // The row keeps this label and the entry is dropped from the queue
                            // below.
                            Queue[0].lv.SubItems[2].Text = ErrorFileNotFound;
                        }
                    }
                    else
                    {
                        // For downloads, DestinationPath first holds the local folder, and
                        // SourceFilename is the local target file despite its name. "C:\Down" and
                        // "x/y" give "C:\Down\x\y\f.bin".
                        DestinationPath = AddDirSeparatorAtEnd(Queue[0].BaseDirectory, Path.DirectorySeparatorChar);
                        DestinationPath += AddDirSeparatorAtEnd(Queue[0].Directory.Replace('/', Path.DirectorySeparatorChar), Path.DirectorySeparatorChar);
                        SourceFilename = DestinationPath + Queue[0].FileName;
                        // A remote name or relative folder with ".." parts that resolves outside
                        // the local base folder is refused, and its row is marked as an error
                        // without writing anything.
                        if (IsInsideDirectory(Queue[0].BaseDirectory, SourceFilename) == false)
                        {
                            Queue[0].lv.SubItems[2].Text = ErrorError;
                        }
                        else
                        {
                            // Creates the local folder tree before receiving. Existing folders are
                            // left as they are.
                            Directory.CreateDirectory(DestinationPath);
                            bool ReadOnly = false;
                            if (File.Exists(SourceFilename) == true)
                            {
                                ReadOnly = (File.GetAttributes(SourceFilename) & FileAttributes.ReadOnly) != 0;
                            }

                            // A read-only target is never overwritten; its row stays, labelled.
                            if (ReadOnly == true)
                            {
                                Queue[0].lv.SubItems[2].Text = ErrorReadOnly;
                            }
                            else
                            {
                                // Remote source: remote base, relative folder and remote name
                                // joined with '/', for example "/pub/x/y/f.bin".
                                DestinationPath = AddDirSeparatorAtEnd(Queue[0].RemoteBaseDirectory, '/');
                                DestinationPath += AddDirSeparatorAtEnd(Queue[0].Directory, '/');
                                DestinationPath += Queue[0].RemoteFileName;
                                bool Error;
                                // Same out-flag handling as the upload branch.
                                if (FTPConnexion.GetFile(SourceFilename, DestinationPath, BinaryFile, Resume, Queue[0], out Error) == true)
                                {
                                    if (CancelAllTransfert == false)
                                        ResultOfTransfert(true, Queue[0], Error);
                                }
                                else
                                {
                                    if (CancelAllTransfert == false)
                                        ResultOfTransfert(false, Queue[0], Error);
                                }

                            }
                        }
                    }
                    // The finished head is removed only when no cancel-all happened. A cancel-all
                    // has emptied the list, so this guard also ends the loop safely.
                    if (CancelAllTransfert == false)
                        Queue.Remove(Queue[0]);
                    // The timers come back after each file, so a long queue keeps them paused only
                    // while a file is moving.
                    timerIdle.Enabled = true;
                    ReinitCloseConnection();
                    timerCloseConnection.Enabled = true;
                }
                // Je remet sur le bon répertoire car si il y a eu des ajouts, le listeview serait faux
                FTPConnexion.SetCurrentDirectory(textBoxRemoteDir.Text);
                ListRemoteDir();
                ListLocalDir();
            }
            // Unlocks the remote pane and disables Cancel, whether or not there was a connection.
            SetTransfert(false);
        }
        /// <summary>
        /// Callback pour l'affichage des messages en cours d'opération
        /// </summary>
        /// <param name="FileName">Nom du fichier/directory</param>
        public void FileOrDirectoryDeleted(string FileName)
        {
            // Called by ClassFTP while removing items. DoEvents repaints the label so progress is
            // visible during a long delete.
            labelFile.Text = FileName;
            Application.DoEvents();
        }
        /// <summary>
        /// Called by ClassFTP with the ClassTransfert that was passed to SendFile or GetFile. It
        /// writes the percentage into that entry's row, 42 giving "42%". DoEvents here is what lets
        /// a Cancel click be handled while the transfer is still running.
        /// </summary>
        private void File_Progress_Change(object sender, object MyObject, int Pourcentage)
        {
            ClassTransfert MyClassTransfert = MyObject as ClassTransfert;

            MyClassTransfert.lv.SubItems[2].Text = Pourcentage.ToString() + "%";
            Application.DoEvents();
        }
        /// <summary>
        /// Supprime les fichiers selectionnés
        /// </summary>
        private void DeleteSelectedRemoteFile()
        {
            // Asks once, then deletes the selected remote rows one by one, hiding the list behind
            // progress labels and pausing the timers. A failure shows the path and stops, leaving
            // the rest of the selection. The pane is then restored and relisted.
            string Path;
            if (MessageBox.Show(MsgDeleteFile, MsgQuestion, MessageBoxButtons.YesNo, MessageBoxIcon.Question) == DialogResult.Yes)
            {
                Cursor = Cursors.WaitCursor;
                textBoxRemoteDir.Visible = false;
                listViewRemoteFile.Visible = false;
                labelProgress.Visible = true;
                labelFile.Visible = true;
                labelProgress.Text = DeletingInProgress;
                timerIdle.Enabled = false;
                timerCloseConnection.Enabled = false;

                // Each successful delete removes its row from the list, which also removes it from
                // the selection, so SelectedItems[0] moves on to the next item.
                while (listViewRemoteFile.SelectedItems.Count > 0)
                {

                    // Paths are built from the folder box plus the row name: "/pub" and "a.txt"
                    // give "/pub/a.txt".
                    Path = AddDirSeparatorAtEnd(textBoxRemoteDir.Text, '/') + listViewRemoteFile.SelectedItems[0].Text;
                    labelFile.Text = listViewRemoteFile.SelectedItems[0].Text;
                    // Image 0 means a file, removed with RemoveFile. Anything else is sent to
                    // RemoveDirectory, which reports each removed item through
                    // FileOrDirectoryDeleted.
                    if (listViewRemoteFile.SelectedItems[0].ImageIndex == 0)
                    {
                        if (FTPConnexion.RemoveFile(Path) == true)
                        {
                            listViewRemoteFile.Items.Remove(listViewRemoteFile.SelectedItems[0]);
                        }
                        else
                        {
                            MessageBox.Show(string.Format(ErrorCantDelete, Path), ErrorError, MessageBoxButtons.OK, MessageBoxIcon.Error);
                            break;
                        }
                    }
                    else
                    {
                        if (FTPConnexion.RemoveDirectory(Path) == false)
                        {
                            MessageBox.Show(string.Format(ErrorCantDelete, Path), ErrorError, MessageBoxButtons.OK, MessageBoxIcon.Error);
                            break;
                        }
                        else
                        {
                            listViewRemoteFile.Items.Remove(listViewRemoteFile.SelectedItems[0]);
                        }
                    }
                    // Si FTPConnexion == null
                    // alors ca veut dire que quelquechose à mal tourné
                    if (FTPConnexion == null)
                        return;
                }
                // Timers and the pane come back only when the loop ends normally or through a
                // failure's break.
                timerIdle.Enabled = true;
                ReinitCloseConnection();
                timerCloseConnection.Enabled = true;
                textBoxRemoteDir.Visible = true;
                listViewRemoteFile.Visible = true;
                labelProgress.Visible = false;
                labelFile.Visible = false;
                Cursor = Cursors.Default;
                ListRemoteDir();
            }
        }
        /// <summary>
        /// Queues every file under a remote folder for download, then recurses into its subfolders.
        /// It changes the server's current folder to each one to list it, so the caller must set
        /// the current folder back afterwards, as toolButtonDownload_Click does.
        /// </summary>
        private void GetADirectory(string DirectoryName)
        {
            labelFile.Text = DirectoryName;
            FTPConnexion.SetCurrentDirectory(DirectoryName);
            List<ClassFTPDirectoryName> list_directory;
            List<ClassFTPFileName> list_file;
            if (FTPConnexion.ListCurrentDirectory(out list_directory, out list_file) == true)
            {
                for (int i = 0; i < list_file.Count; i++)
                {
                    ListViewItem lv = new ListViewItem();
                    // The row shows the full remote path of the file.
                    lv.Text = (AddDirSeparatorAtEnd(DirectoryName, '/') + list_file[i].Name);
                    lv.SubItems.Add(textBoxLocalCurrentDirectory.Text);
                    lv.SubItems.Add(Waiting);
                    lv.SubItems.Add("<<--");
                    listViewTransfert.Items.Add(lv);
                    ClassTransfert MyQueue = new ClassTransfert();
                    MyQueue.lv = lv;
                    MyQueue.BaseDirectory = textBoxLocalCurrentDirectory.Text;
                    // The relative folder is the remote path minus the remote folder box plus '/':
                    // "/pub" and "/pub/x/y" give "x/y". SendOrGetAFileInQueue recreates it under
                    // the current local folder.
                    MyQueue.Directory = (DirectoryName).Substring((AddDirSeparatorAtEnd(textBoxRemoteDir.Text, '/')).Length);
                    MyQueue.FileName = list_file[i].Name;
                    MyQueue.upload = false;
                    MyQueue.RemoteBaseDirectory = textBoxRemoteDir.Text;
                    MyQueue.RemoteFileName = list_file[i].Name;
                    Queue.Add(MyQueue);
                    Application.DoEvents();
                }
                // Subfolders are visited after this folder's files, depth first.
                for (int i = 0; i < list_directory.Count; i++)
                {
                    GetADirectory(AddDirSeparatorAtEnd(DirectoryName, '/') + list_directory[i].Name);
                }
            }
        }
        /// <summary>
        /// Asks once, then deletes every selected local item directly rather than to the recycle
        /// bin. Folders are deleted with their contents. A failing item shows an error box and the
        /// loop goes on with the next one. The pane is then relisted.
        /// </summary>
        private void DeleteSelectedLocalFile()
        {
            int i;
            if (MessageBox.Show(MsgDeleteFinallyFile, MsgQuestion, MessageBoxButtons.YesNo, MessageBoxIcon.Question) == DialogResult.Yes)
            {
                Cursor = Cursors.WaitCursor;
                for (i = 0; i < listViewLocalFile.SelectedItems.Count; i++)
                {
                    try
                    {
                        // A ".." row is a folder row, so it is handled by the folder branch.
                        if (listViewLocalFile.SelectedItems[i].ImageIndex == 0)
                            File.Delete(AddDirSeparatorAtEnd(textBoxLocalCurrentDirectory.Text, Path.DirectorySeparatorChar) + listViewLocalFile.SelectedItems[i].Text);
                        else
                            Directory.Delete(AddDirSeparatorAtEnd(textBoxLocalCurrentDirectory.Text, Path.DirectorySeparatorChar) + listViewLocalFile.SelectedItems[i].Text, true);
                    }
                    catch
                    {
                        MessageBox.Show(string.Format(ErrorCantDelete, listViewLocalFile.SelectedItems[i].Text), ErrorError, MessageBoxButtons.OK, MessageBoxIcon.Error);
                    }
                }
                Cursor = Cursors.Default;

                ListLocalDir();
            }
        }
        /// <summary>
        /// Moves or renames a local file or folder. It chooses File.Move or Directory.Move from the
        /// first selected row's icon, so a row must be selected. It returns false and shows an
        /// error when the move throws.
        /// </summary>
        private bool RenameLocalFileOrDirectory(string OldFileName, string NewFileName)
        {
            bool Return = false;
            try
            {
                if (listViewLocalFile.SelectedItems[0].ImageIndex == 0)
                    File.Move(OldFileName, NewFileName);
                else
                    Directory.Move(OldFileName, NewFileName);
                Return = true;
            }
            catch
            {
                MessageBox.Show(ErrorRenameError, ErrorError, MessageBoxButtons.OK, MessageBoxIcon.Error);

            }
            return Return;
        }
        /// <summary>
        /// An editor that cannot be started is told as a missing one.
        /// </summary>
        private void EditViewFile(string FileName)
        {
            // An editor that cannot be started is told as a missing one.
            if (EditorPath != "")
            {
                try
                {
                    Process.Start(EditorPath, "\"" + FileName + "\"");
                }
                catch
                {
                    MessageBox.Show(ErrorNoEditorDefine, ErrorError, MessageBoxButtons.OK, MessageBoxIcon.Error);
                }
            }
            else
                MessageBox.Show(ErrorNoEditorDefine, ErrorError, MessageBoxButtons.OK, MessageBoxIcon.Error);
        }
        /// <summary>
        /// Active ou désactive les trucs quand un transfert est en cours
        /// </summary>
        /// <param name="enabled"></param>
        private void SetTransfert(bool enabled)
        {
            // Locks the remote pane and the command button and enables Cancel while enabled is
            // true. It reverses all four when false.
            textBoxRemoteDir.Enabled = !enabled;
            listViewRemoteFile.Enabled = !enabled;
            toolButtonCommand.Enabled = !enabled;
            toolButtonCancel.Enabled = enabled;
        }
        /// <summary>
        /// The Mono runtime defines a type named Mono.Runtime, which the Microsoft runtime does
        /// not, so its presence identifies Mono.
        /// </summary>
        public static bool IsRunningOnMono()
        {
            return Type.GetType("Mono.Runtime") != null;
        }
        /// <summary>
        /// Called whenever the window is activated. Any temp file from View/Edit whose write time
        /// changed since download is offered for upload. Every temp file is then deleted and the
        /// list cleared, so each edit is offered only once. An activation while a check runs (the
        /// question closing, the upload pumping messages) does nothing.
        /// </summary>
        private void CheckFileEdited()
        {
            // Pauses the scheduled-start timer and swaps the waiting queue out, so that only the
            // edited files are uploaded now. The locked remote pane stays locked while questions
            // are shown. The timer's previous state and the old queue are put back at the end.
            int i;
            ClassTransfert MyQueue;
            List<ClassTransfert> OldQueue;
            if (CheckingFileEdited)
                return;
            CheckingFileEdited = true;
            bool OldTimer = timerTimer.Enabled;
            timerTimer.Enabled = false;
            // The waiting transfers are set aside in OldQueue and put back at the end, so that
            // only the edited files are sent now.
            OldQueue = Queue;
            Queue = new List<ClassTransfert>();

            SetTransfert(true);
            for (i = 0; i < FileEdited.Count; i++)
            {
                // Any difference from the write time recorded right after download counts as an
                // edit.
                if (FileEdited[i].FileDateTime != File.GetLastWriteTime(FileEdited[i].TemporaryFileName))
                {
                    if (MessageBox.Show(string.Format(MsgFileChanged, FileEdited[i].FileName), MsgQuestion, MessageBoxButtons.YesNo, MessageBoxIcon.Question) == DialogResult.Yes)
                    {
                        // The row shows the remote name and the temporary file path.
                        ListViewItem lv = new ListViewItem();
                        lv.Text = FileEdited[i].RemoteFileName;
                        lv.SubItems.Add(FileEdited[i].TemporaryFileName);
                        lv.SubItems.Add(Waiting);
                        lv.SubItems.Add("-->>");
                        listViewTransfert.Items.Add(lv);
                        MyQueue = new ClassTransfert();
                        MyQueue.lv = lv;
                        // Empty base and relative folders make SendOrGetAFileInQueue use FileName
                        // as the full local path and RemoteFileName as the full remote path.
                        MyQueue.BaseDirectory = "";
                        MyQueue.Directory = "";
                        MyQueue.FileName = FileEdited[i].TemporaryFileName;
                        MyQueue.upload = true;
                        MyQueue.RemoteBaseDirectory = "";
                        MyQueue.RemoteFileName = FileEdited[i].RemoteFileName;
                        Queue.Add(MyQueue);
                        // Sends this one entry at once, which also relists both panes.
                        SendOrGetAFileInQueue();
                    }

                }
                // Each temporary copy is deleted after its check, whether it was uploaded,
                // declined or unchanged.
                try
                {
                    File.Delete(FileEdited[i].TemporaryFileName);
                }
                catch
                {
                    MessageBox.Show(string.Format(ErrorCantDelete, FileEdited[i].TemporaryFileName), ErrorError, MessageBoxButtons.OK, MessageBoxIcon.Error);
                }

            }
            // Cleared after the loop, so every entry is offered only once.
            FileEdited.Clear();
            SetTransfert(false);
            // Restores the queue that was waiting before the check.
            Queue = OldQueue;
            timerTimer.Enabled = OldTimer;
            CheckingFileEdited = false;
        }
        /// <summary>
        /// Intercepts activation messages before passing every message on to the base form.
        /// </summary>
        protected override void WndProc(ref Message m)
        {
            if (m.Msg == WM_ACTIVATE)
            {
                // The low word of WParam is the activation state. Any value other than
                // WA_INACTIVE, whether by click or by keyboard, runs the check for edited files.
                if ((m.WParam.ToInt32() & 0xffff) != WA_INACTIVE)
                {
                    if (m.LParam != IntPtr.Zero)
                    {
                        CheckFileEdited();
                    }
                    else
                    {
                        CheckFileEdited();
                    }
                }
            }
            base.WndProc(ref m);
        }
        /// <summary>
        /// Binary search for where Item should go in lvi, which is already sorted ascending by the
        /// text of column SubItemPos. With names a, c, e and item d: the middle is c and d is after
        /// it, so the search moves to e. d is before e, which is at Start, so the result is 2,
        /// giving a, c, d, e. An equal text returns that row's index, placing the new row before
        /// it.
        /// </summary>
        private int ListViewPositionNameOrderByAsc(List<ListViewItem> lvi, ListViewItem Item, int SubItemPos, int Start, int End)
        {
            int p_int_Position, str_Compare;
            int Return = 0;
            p_int_Position = Start + ((End - Start) / 2);
            // Uses string.CompareTo, the culture-aware comparison, not an ordinal one.
            str_Compare = (Item.SubItems[SubItemPos].Text).CompareTo(lvi[p_int_Position].SubItems[SubItemPos].Text);
            if (str_Compare < 0)
            {
                if (p_int_Position == Start)
                    Return = Start;
                else
                    Return = ListViewPositionNameOrderByAsc(lvi, Item, SubItemPos, Start, p_int_Position - 1);
            }
            else if (str_Compare > 0)
            {
                if (p_int_Position == End)
                    Return = End + 1;
                else
                    Return = ListViewPositionNameOrderByAsc(lvi, Item, SubItemPos, p_int_Position + 1, End);
            }
            else
                Return = p_int_Position;
            return Return;
        }
        /// <summary>
        /// Mirror of the ascending search for a list sorted descending. With e, c, a and item d:
        /// the middle is c and d is after it, so the search moves to e. d is before e, which is at
        /// End, so the result is 1, giving e, d, c, a.
        /// </summary>
        private int ListViewPositionNameOrderByDesc(List<ListViewItem> lvi, ListViewItem Item, int SubItemPos, int Start, int End)
        {
            int p_int_Position, str_Compare;
            int Return = 0;
            p_int_Position = Start + ((End - Start) / 2);
            str_Compare = (Item.SubItems[SubItemPos].Text).CompareTo(lvi[p_int_Position].SubItems[SubItemPos].Text);
            if (str_Compare < 0)
            {
                if (p_int_Position == End)
                    Return = End + 1;
                else
                    Return = ListViewPositionNameOrderByDesc(lvi, Item, SubItemPos, p_int_Position + 1, End);
            }
            else if (str_Compare > 0)
            {
                if (p_int_Position == Start)
                    Return = Start;
                else
                    Return = ListViewPositionNameOrderByDesc(lvi, Item, SubItemPos, Start, p_int_Position - 1);
            }
            else
                Return = p_int_Position;
            return Return;
        }

        /// <summary>
        /// Insertion sort. It repeatedly takes the first row out of the list view and inserts it
        /// into lvi at the position found by the binary search, stopping after EndAt rows. With
        /// EndAt equal to the folder count, only folders are sorted into lvi and the files stay for
        /// a second call. An EndAt of 0 or less never matches, so every row is taken.
        /// </summary>
        private void OrderListViewName(ListView MyListView, List<ListViewItem> lvi, int EndAt, int Column, bool Asc)
        {
            int Position;
            int i = 0;
            while (MyListView.Items.Count > 0)
            {
                if (lvi.Count > 0)
                {
                    if (Asc == true)
                        Position = ListViewPositionNameOrderByAsc(lvi, MyListView.Items[0], Column, 0, lvi.Count - 1);
                    else
                        Position = ListViewPositionNameOrderByDesc(lvi, MyListView.Items[0], Column, 0, lvi.Count - 1);
                    lvi.Insert(Position, MyListView.Items[0]);
                    MyListView.Items.Remove(MyListView.Items[0]);
                }
                else
                {
                    lvi.Add(MyListView.Items[0]);
                    MyListView.Items.Remove(MyListView.Items[0]);
                }
                i++;
                // i counts rows already moved, so the check happens after the move and the loop
                // moves exactly EndAt rows.
                if (i == EndAt)
                    break;

            }
        }
        /// <summary>
        /// Binary search for the first file row, assuming all folder rows come before the files as
        /// ListLocalDir and ListRemoteDir add them. Returns -1 when the first row is a file, and the
        /// row count when there are no files.
        /// </summary>
        private int FilePositionInListView(ListView MyListView, int Start, int End)
        {
            // Example with three folders then two files: (0,4) looks at 2, a folder, and moves on
            // to (3,4). Row 3 is a file at Start and is above 0, so the result is 3, the folder
            // count. With two folders and no files, (0,1) goes to (1,1), a folder at End, so the
            // result is 2.
            int i;
            bool File_Or_Dir;
            int Return = -1;
            if (End < Start)
                return Return;
            i = Start + ((End - Start) / 2);
            File_Or_Dir = MyListView.Items[i].ImageIndex == 0; // FILE_IMAGE = 0, DIRECTORY_IMAGE = 1
            if (File_Or_Dir == false)
            {
                if (i < End)
                {
                    // Moves past the folder row just checked, but never beyond the last row.
                    if (i < MyListView.Items.Count - 1)
                        i++;
                    Return = FilePositionInListView(MyListView, i, End);
                }
                else
                {
                    Return = i + 1;

                }
            }
            else
            {
                if (i > Start)
                {
                    // Moves before the file row just checked, but never below row 0.
                    if (i > 0)
                        i--;
                    Return = FilePositionInListView(MyListView, Start, i);
                }
                else
                {
                    // A file found at index 0 leaves the result at -1, meaning the list starts
                    // with files.
                    if (i > 0)
                        Return = i;
                }
            }
            return Return;
        }
        /// <summary>
        /// Same insertion sort as OrderListViewName but by numeric size and with no stop count. The
        /// caller has already taken the folder rows out, because their empty size cells cannot be
        /// parsed as numbers.
        /// </summary>
        private void OrderListViewSize(ListView MyListView, List<ListViewItem> lvi, int Column, bool Asc)
        {
            while (MyListView.Items.Count > 0)
            {
                int Position;
                if (lvi.Count > 0)
                {
                    if (Asc == true)
                        Position = ListViewPositionSizeOrderByAsc(lvi, MyListView.Items[0], Column, 0, lvi.Count - 1);
                    else
                        Position = ListViewPositionSizeOrderByDesc(lvi, MyListView.Items[0], Column, 0, lvi.Count - 1);
                    lvi.Insert(Position, MyListView.Items[0]);
                    MyListView.Items.Remove(MyListView.Items[0]);
                }
                else
                {
                    lvi.Add(MyListView.Items[0]);
                    MyListView.Items.Remove(MyListView.Items[0]);
                }
            }
        }
        /// <summary>
        /// Removes every space, so a grouped size such as "1 234 567" can be parsed back as
        /// 1234567.
        /// </summary>
        private string DeleteSpace(string Text)
        {
            int i;
            string retour = "";
            for (i = 0; i < Text.Length; i++)
            {
                if (Text[i] != ' ')
                    retour = retour + Text[i];
            }
            return retour;
        }
        /// <summary>
        /// Binary search like the name version, but on sizes parsed as long after the grouping
        /// spaces are removed. A size cell that is empty or not a number would make long.Parse
        /// throw, which is why only file rows reach this method.
        /// </summary>
        private int ListViewPositionSizeOrderByAsc(List<ListViewItem> lvi, ListViewItem Item, int SubItemPos, int Start, int End)
        {
            long Size, Compare;
            int p_int_Position;
            int Return = 0;
            p_int_Position = Start + ((End - Start) / 2);
            Compare = long.Parse(DeleteSpace(Item.SubItems[SubItemPos].Text));
            Size = long.Parse(DeleteSpace(lvi[p_int_Position].SubItems[SubItemPos].Text));
            if (Compare < Size)
            {
                if (p_int_Position == Start)
                    Return = Start;
                else
                    Return = ListViewPositionSizeOrderByAsc(lvi, Item, SubItemPos, Start, p_int_Position - 1);
            }
            else if (Compare > Size)
            {
                if (p_int_Position == End)
                    Return = End + 1;
                else
                    Return = ListViewPositionSizeOrderByAsc(lvi, Item, SubItemPos, p_int_Position + 1, End);
            }
            else
                Return = p_int_Position;
            return Return;
        }
        /// <summary>
        /// Descending mirror of the size search. Larger sizes go toward the start.
        /// </summary>
        private int ListViewPositionSizeOrderByDesc(List<ListViewItem> lvi, ListViewItem Item, int SubItemPos, int Start, int End)
        {
            long Size, Compare;
            int p_int_Position;
            int Return = 0;
            p_int_Position = Start + ((End - Start) / 2);
            Compare = long.Parse(DeleteSpace(Item.SubItems[SubItemPos].Text));
            Size = long.Parse(DeleteSpace(lvi[p_int_Position].SubItems[SubItemPos].Text));
            if (Compare < Size)
            {
                if (p_int_Position == End)
                    Return = End + 1;
                else
                    Return = ListViewPositionSizeOrderByDesc(lvi, Item, SubItemPos, p_int_Position + 1, End);
            }
            else if (Compare > Size)
            {
                if (p_int_Position == Start)
                    Return = Start;
                else
                    Return = ListViewPositionSizeOrderByDesc(lvi, Item, SubItemPos, Start, p_int_Position - 1);
            }
            else
                Return = p_int_Position;
            return Return;
        }
        /// <summary>
        /// Turns a dd/MM/yyyy HH:mm cell into a sortable number by reading fixed character
        /// positions: DD/MM/YYYY hh:mm becomes YYYYMMDDhhmm. The text must have at least 16
        /// characters in that layout, as ListLocalDir builds it.
        /// </summary>
        private long ConvDateTimeInLong(string TextToConvert)
        {
            string Heure, TextDate;
            long Return = -1;
            TextDate = TextToConvert.Substring(6, 4);
            TextDate += TextToConvert.Substring(3, 2);
            TextDate += TextToConvert.Substring(0, 2);
            Heure = TextToConvert.Substring(11, 2);
            // Any cell containing "PM" has 12 added to its hour, so "03 PM" sorts as hour 15.
            if (TextToConvert.IndexOf("PM") != -1)
            {
                Heure = (int.Parse(Heure) + 12).ToString();
                if (Heure.Length == 1)
                    Heure = "0" + Heure;
            }
            TextDate += Heure;
            TextDate += TextToConvert.Substring(14, 2);
            // If the digits do not form a number, TryParse leaves 0.
            long.TryParse(TextDate, out Return);
            return Return;
        }
        /// <summary>
        /// Binary search like the name version, comparing the numbers from ConvDateTimeInLong.
        /// </summary>
        private int ListViewPositionDateOrderByAsc(List<ListViewItem> lvi, ListViewItem Item, int SubItemPos, int Start, int End)
        {
            long Size, Compare;
            int p_int_Position;
            int Return = 0;
            p_int_Position = Start + ((End - Start) / 2);
            Compare = ConvDateTimeInLong(Item.SubItems[SubItemPos].Text);
            Size = ConvDateTimeInLong(lvi[p_int_Position].SubItems[SubItemPos].Text);
            if (Compare < Size)
            {
                if (p_int_Position == Start)
                    Return = Start;
                else
                    Return = ListViewPositionDateOrderByAsc(lvi, Item, SubItemPos, Start, p_int_Position - 1);
            }
            else if (Compare > Size)
            {
                if (p_int_Position == End)
                    Return = End + 1;
                else
                    Return = ListViewPositionDateOrderByAsc(lvi, Item, SubItemPos, p_int_Position + 1, End);
            }
            else
                Return = p_int_Position;
            return Return;
        }
        /// <summary>
        /// Descending mirror of the date search. Later times go toward the start.
        /// </summary>
        private int ListViewPositionDateOrderByDesc(List<ListViewItem> lvi, ListViewItem Item, int SubItemPos, int Start, int End)
        {
            long Size, Compare;
            int p_int_Position;
            int Return = 0;
            p_int_Position = Start + ((End - Start) / 2);
            Compare = ConvDateTimeInLong(Item.SubItems[SubItemPos].Text);
            Size = ConvDateTimeInLong(lvi[p_int_Position].SubItems[SubItemPos].Text);
            if (Compare < Size)
            {
                if (p_int_Position == End)
                    Return = End + 1;
                else
                    Return = ListViewPositionDateOrderByDesc(lvi, Item, SubItemPos, p_int_Position + 1, End);
            }
            else if (Compare > Size)
            {
                if (p_int_Position == Start)
                    Return = Start;
                else
                    Return = ListViewPositionDateOrderByDesc(lvi, Item, SubItemPos, Start, p_int_Position - 1);
            }
            else
                Return = p_int_Position;
            return Return;
        }
        /// <summary>
        /// Same insertion sort with a stop count as OrderListViewName, but by date, so folders and
        /// files can be sorted in two separate calls.
        /// </summary>
        private void OrderListViewDate(ListView MyListView, List<ListViewItem> lvi, int EndAt, int Column, bool Asc)
        {
            int Position;
            int i = 0;
            while (MyListView.Items.Count > 0)
            {
                if (lvi.Count > 0)
                {
                    if (Asc == true)
                        Position = ListViewPositionDateOrderByAsc(lvi, MyListView.Items[0], Column, 0, lvi.Count - 1);
                    else
                        Position = ListViewPositionDateOrderByDesc(lvi, MyListView.Items[0], Column, 0, lvi.Count - 1);
                    lvi.Insert(Position, MyListView.Items[0]);
                    MyListView.Items.Remove(MyListView.Items[0]);
                }
                else
                {
                    lvi.Add(MyListView.Items[0]);
                    MyListView.Items.Remove(MyListView.Items[0]);
                }
                i++;
                if (i == EndAt)
                    break;

            }
        }
        /// <summary>
        /// Asks for confirmation if a transfer is running and cancels the close on No. Otherwise it
        /// logs out and disconnects. The window bounds, column widths, splitters and local folder
        /// are saved in every case, even when the close is cancelled.
        /// </summary>
        private void MainForm_FormClosing(object sender, FormClosingEventArgs e)
        {
            RegistryKey PermanentKey;
            int value;

            if (FTPConnexion != null)
            {
                // Only a running transfer triggers the question. Queued entries alone do not.
                if (FTPConnexion.TransfertInProgress == true)
                    if (MessageBox.Show(MsgTransfertInProgress, MsgQuestion, MessageBoxButtons.YesNo, MessageBoxIcon.Question) == DialogResult.No)
                        e.Cancel = true;

                if (e.Cancel == false)
                {
                    if (FTPConnexion != null)
                    {
                        FTPConnexion.Logout();
                        FTPConnexion.Disconnect();
                    }
                }
            }

            // CreateSubKey creates the settings key on first run, so LoadConfig finds it next
            // time.
            PermanentKey = Registry.CurrentUser.CreateSubKey(CHEMIN_REGISTRE);
            if (PermanentKey != null)
            {
                PermanentKey.SetValue("Top", Location.Y, RegistryValueKind.DWord);
                PermanentKey.SetValue("Left", Location.X, RegistryValueKind.DWord);
                PermanentKey.SetValue("Width", Size.Width, RegistryValueKind.DWord);
                PermanentKey.SetValue("Height", Size.Height, RegistryValueKind.DWord);
                // Only maximised is kept as a state. The saved Top, Left, Width and Height are the
                // current bounds.
                if (WindowState == FormWindowState.Maximized)
                    value = 1;
                else
                    value = 0;
                PermanentKey.SetValue("WindowState", value, RegistryValueKind.DWord);
                PermanentKey.SetValue("columnHeader1DateTime", columnHeader1DateTime.Width, RegistryValueKind.DWord);
                PermanentKey.SetValue("columnHeader1Name", columnHeader1Name.Width, RegistryValueKind.DWord);
                PermanentKey.SetValue("columnHeader1Size", columnHeader1Size.Width, RegistryValueKind.DWord);
                PermanentKey.SetValue("columnHeader2DateTime", columnHeader2DateTime.Width, RegistryValueKind.DWord);
                PermanentKey.SetValue("columnHeader2Name", columnHeader2Name.Width, RegistryValueKind.DWord);
                PermanentKey.SetValue("columnHeader2Size", columnHeader2Size.Width, RegistryValueKind.DWord);
                PermanentKey.SetValue("columnHeader2Rights", columnHeader2Rights.Width, RegistryValueKind.DWord);
                PermanentKey.SetValue("columnHeaderFileName", columnHeaderFileName.Width, RegistryValueKind.DWord);
                PermanentKey.SetValue("columnHeaderProgress", columnHeaderProgress.Width, RegistryValueKind.DWord);
                PermanentKey.SetValue("columnHeaderDestination", columnHeaderDestination.Width, RegistryValueKind.DWord);
                PermanentKey.SetValue("splitContainer1", splitContainer1.SplitterDistance, RegistryValueKind.DWord);
                PermanentKey.SetValue("splitContainer2", splitContainer2.SplitterDistance, RegistryValueKind.DWord);
                PermanentKey.SetValue("LocalDir", textBoxLocalCurrentDirectory.Text, RegistryValueKind.String);
                PermanentKey.Close();
            }
        }
        /// <summary>
        /// Closes an inactive session. It skips the close while a transfer runs or while a
        /// scheduled start is armed, so the scheduled run still has its connection. Either way the
        /// interval is reset to the configured timeout.
        /// </summary>
        private void timerCloseConnection_Tick(object sender, EventArgs e)
        {
            if (FTPConnexion != null)
            {
                if (FTPConnexion.TransfertInProgress == false)
                {
                    if (toolButtonTimer.Checked == false)
                    {
                        CloseConnection();
                        timerCloseConnection.Enabled = false;
                    }
                }
            }
            timerCloseConnection.Interval = ConnectionTimeOut * 1000;
        }
        /// <summary>
        /// Sends a listing whose result is thrown away, so the control connection sees traffic
        /// while idle. Both timer intervals are then reset to the configured values.
        /// </summary>
        private void timerIdle_Tick(object sender, EventArgs e)
        {
            if (FTPConnexion != null)
            {
                List<ClassFTPDirectoryName> list_directory;
                List<ClassFTPFileName> list_file;
                FTPConnexion.ListCurrentDirectory(out list_directory, out list_file);
            }
            timerIdle.Interval = IdleTimeOut * 1000;
            timerCloseConnection.Interval = ConnectionTimeOut * 1000;
        }
        /// <summary>
        /// Marks every queued row as cancelled, empties the queue and tells ClassFTP to stop the
        /// current transfer. It also sets CancelAllTransfert, which stops SendOrGetAFileInQueue
        /// from touching Queue[0] afterwards. This click can only arrive during a transfer through
        /// DoEvents in the progress callback.
        /// </summary>
        private void toolButtonCancel_Click(object sender, EventArgs e)
        {
            if (FTPConnexion != null)
            {
                for (int i = 0; i < Queue.Count; i++)
                    Queue[i].lv.SubItems[2].Text = CancelButtonText;
                Queue.Clear();
                FTPConnexion.CancelTransfert = true;
                CancelAllTransfert = true;
            }
            toolButtonCancel.Enabled = false;
        }
        /// <summary>
        /// Keeps the name from before the edit, so AfterLabelEdit knows what to rename.
        /// </summary>
        private void listViewLocalFile_BeforeLabelEdit(object sender, LabelEditEventArgs e)
        {
            ListView lv = sender as ListView;

            CurrentFileRename = (lv as ListView).SelectedItems[0].Text;
        }
        /// <summary>
        /// Renames on disk when the edit is accepted. If the move fails, the edit is cancelled so
        /// the row shows the old name again.
        /// </summary>
        private void listViewLocalFile_AfterLabelEdit(object sender, LabelEditEventArgs e)
        {
            ListView lv = sender as ListView;

            // Label is null when the edit is left without changes or with Escape; nothing is
            // renamed then.
            if (e.Label != null)
            {
                if (lv.SelectedItems.Count > 0)
                {
                    string path = AddDirSeparatorAtEnd(textBoxLocalCurrentDirectory.Text, Path.DirectorySeparatorChar);
                    if (RenameLocalFileOrDirectory(path + CurrentFileRename, path + e.Label) == false)
                    {
                        e.CancelEdit = true;
                    }
                }
            }
        }
        /// <summary>
        /// A folder row changes the local folder and relists it. A file row opens the file in the
        /// configured editor, with the current local folder as working folder.
        /// </summary>
        private void listViewLocalFile_DoubleClick(object sender, EventArgs e)
        {
            ListView l = sender as ListView;
            Process p;

            if (l.SelectedItems.Count > 0)
            {
                if (l.SelectedItems[0].ImageIndex == 1)//DIRECTORY_IMAGE = 1
                {
                    // GetFullPath resolves "..": "C:\Up\a" with ".." gives "C:\Up". The process
                    // current folder is moved along with it.
                    textBoxLocalCurrentDirectory.Text = Path.GetFullPath(AddDirSeparatorAtEnd(textBoxLocalCurrentDirectory.Text, Path.DirectorySeparatorChar) + l.SelectedItems[0].Text);
                    Directory.SetCurrentDirectory(textBoxLocalCurrentDirectory.Text);
                    ListLocalDir();
                }
                else
                {
                    if (EditorPath != "")
                    {
                        try
                        {
                            p = new Process();
                            p.StartInfo.FileName = EditorPath;
                            p.StartInfo.Arguments = "\"" + AddDirSeparatorAtEnd(textBoxLocalCurrentDirectory.Text, Path.DirectorySeparatorChar) + l.SelectedItems[0].Text + "\"";
                            p.StartInfo.WorkingDirectory = textBoxLocalCurrentDirectory.Text;
                            p.Start();
                        }
                        catch
                        {
                            MessageBox.Show(ErrorEditorNotSpecified, ErrorError, MessageBoxButtons.OK, MessageBoxIcon.Error);
                        }
                    }
                    else
                    {
                        MessageBox.Show(ErrorEditorNotSpecified, ErrorError, MessageBoxButtons.OK, MessageBoxIcon.Error);
                    }
                }
            }
        }
        /// <summary>
        /// ".." asks the server for the parent folder and reads the new path back. Other folder
        /// rows append their name to the folder box and change to it. Double-clicking a file starts
        /// View/Edit on the selected rows.
        /// </summary>
        private void listViewRemoteFile_DoubleClick(object sender, EventArgs e)
        {
            ListView lv = sender as ListView;

            if (lv.SelectedItems.Count > 0)
            {
                if (lv.SelectedItems[0].ImageIndex == 1) // DIRECTORY_IMAGE = 1
                {
                    // The parent is taken from the server's answer, not cut from the text, so the
                    // box matches where the server really is.
                    if (lv.SelectedItems[0].Text == "..")
                    {
                        FTPConnexion.ChangeToParentDirectory();
                        if (FTPConnexion != null)
                        {
                            textBoxRemoteDir.Text = FTPConnexion.GetCurrentDirectory();
                        }
                        ListRemoteDir();
                        return;
                    }

                    // Folder paths are joined with '/': "/pub" and "x" give "/pub/x".
                    textBoxRemoteDir.Text = AddDirSeparatorAtEnd(textBoxRemoteDir.Text, '/') + lv.SelectedItems[0].Text;
                    FTPConnexion.SetCurrentDirectory(textBoxRemoteDir.Text);
                    ListRemoteDir();
                }
                else
                {
                    MenuViewEditRemoteFile_Click(sender, e);
                }
            }
        }
        /// <summary>
        /// Sends one raw command typed by the user when connected, then switches to the log tab,
        /// where the reply appears.
        /// </summary>
        private void toolButtonCommand_Click(object sender, EventArgs e)
        {
            FormCommand FormComm;
            FormComm = new FormCommand();
            FormComm.Text = CommandCaption;
            FormComm.labelText.Text = CommandText;
            FormComm.buttonCancel.Text = Cancel;
            FormComm.buttonOK.Text = Ok;

            if (FormComm.ShowDialog() == DialogResult.OK)
            {
                if (FTPConnexion != null)
                    FTPConnexion.SendCommand(FormComm.textBoxCmd.Text);
                tabControl1.SelectedTab = tabPageLog;
            }
        }
        /// <summary>
        /// Shows the about box with the current language captions.
        /// </summary>
        private void toolButtonAbout_Click(object sender, EventArgs e)
        {
            FormAbout FormAb;
            FormAb = new FormAbout();

            FormAb.buttonOK.Text = Ok;
            FormAb.labelLanguage.Text = AboutLanguage;
            FormAb.labelLanguageAuthor.Text = AboutLanguageAuthor;
            FormAb.Text = toolButtonAbout.Text;
            FormAb.ShowDialog();
        }
        /// <summary>
        /// Flips the check mark. SendOrGetAFileInQueue reads it as the resume choice.
        /// </summary>
        private void toolButtonResume_Click(object sender, EventArgs e)
        {
            if ((sender as ToolStripButton).Checked == true)
                (sender as ToolStripButton).Checked = false;
            else
                (sender as ToolStripButton).Checked = true;
        }
        /// <summary>
        /// Passes every caption and both registry paths to the bookmark dialog. On OK it drops any
        /// current session and connects with the chosen bookmark, setting up the connected state
        /// only if that succeeds.
        /// </summary>
        private void toolButtonBookmark_Click(object sender, EventArgs e)
        {
            FormBookmark FormBook;
            FormBook = new FormBookmark();
            FormBook.Text = BookmarkCatpion;
            FormBook.buttonClose.Text = CloseText;
            FormBook.buttonAdd.Text = AddText;
            FormBook.buttonConnect.Text = ConnectText;
            FormBook.buttonModify.Text = ModifyText;
            FormBook.buttonDelete.Text = DeleteText;
            FormBook.LoginConnectingTo = LoginConnectingTo;
            FormBook.CancelText = Cancel;
            FormBook.Ok = Ok;
            FormBook.LoginUser = LoginUser;
            FormBook.LoginPort = LoginPort;
            FormBook.LoginHost = LoginHost;
            FormBook.LoginPassword = LoginPassword;
            FormBook.LoginRemoteDirectory = LoginRemoteDirectory;
            FormBook.LoginPersonnal = LoginPersonnal;
            FormBook.LoginAnonymous = LoginAnonymous;
            FormBook.BookmarkName = BookmarkName;
            FormBook.BookmarkAlreadyExist = MsgBookmarkAlreadyExist;
            FormBook.Question = MsgQuestion;
            FormBook.BookMarkDelete = MsgBookMarkDelete;
            FormBook.YouMustSelectAConnection = ErrorYouMustSelectAConnection;
            FormBook.Error = ErrorError;
            FormBook.CHEMIN_BOOKMARK = CHEMIN_BOOKMARK;
            FormBook.CHEMIN_REGISTRE = CHEMIN_REGISTRE;
            if (FormBook.ShowDialog(this) == DialogResult.OK)
            {

                // The current session is closed before connecting, so its queue is discarded even
                // if the new connection fails.
                if (FTPConnexion != null)
                {
                    CloseConnection();
                }

                if (ConnectToFTPServer(FormBook.User, FormBook.Password, FormBook.Host, FormBook.Port, FormBook.RootDirectory) == true)
                {
                    SetConnection();
                }
            }
        }
        /// <summary>
        /// Prefills the remote folder plus "NewFolder" with that last part selected, so typing
        /// replaces it. For "/pub" the text is "/pub/NewFolder", with the selection starting at 5
        /// and 9 characters long. The full typed path is sent as the folder to create.
        /// </summary>
        private void MenuMakeDirectory_Click(object sender, EventArgs e)
        {
            FormCommand FormComm;
            int position;
            string NewFolder = "NewFolder";
            FormComm = new FormCommand();
            FormComm.Text = MakeDirectoryCaption;
            FormComm.labelText.Text = MakeDirectoryText;
            FormComm.buttonCancel.Text = Cancel;
            FormComm.buttonOK.Text = Ok;
            FormComm.textBoxCmd.Text = (AddDirSeparatorAtEnd(textBoxRemoteDir.Text, '/'));
            position = FormComm.textBoxCmd.Text.Length;
            FormComm.textBoxCmd.Text += NewFolder;
            FormComm.textBoxCmd.SelectionStart = position;
            FormComm.textBoxCmd.SelectionLength = NewFolder.Length;

            if (FormComm.ShowDialog() == DialogResult.OK)
            {
                // The remote pane is relisted only when the creation did not report failure.
                if (FTPConnexion.MakeDirectory(FormComm.textBoxCmd.Text) == ClassFTP.MAKE_DIRECTORY_FAILED)
                {
                    MessageBox.Show(ErrorCantCreateDirectory, ErrorError, MessageBoxButtons.OK, MessageBoxIcon.Error);
                }
                else
                    ListRemoteDir();
            }
        }
        /// <summary>
        /// Keeps the name from before the edit, for the remote rename.
        /// </summary>
        private void listViewRemoteFile_BeforeLabelEdit(object sender, LabelEditEventArgs e)
        {
            ListView lv = sender as ListView;

            CurrentFileRename = (lv as ListView).SelectedItems[0].Text;
        }
        /// <summary>
        /// Asks the server to rename the bare old name to the bare new one, both relative to the
        /// server's current folder. A refusal cancels the edit, restoring the old label, and shows
        /// the old name.
        /// </summary>
        private void listViewRemoteFile_AfterLabelEdit(object sender, LabelEditEventArgs e)
        {
            ListView lv = sender as ListView;

            if (e.Label != null)
            {
                if (lv.SelectedItems.Count > 0)
                {
                    if (FTPConnexion != null)
                    {
                        e.CancelEdit = (FTPConnexion.Rename(CurrentFileRename, e.Label) == false);
                        if (e.CancelEdit == true)
                        {
                            MessageBox.Show(string.Format(ErrorRenameError, CurrentFileRename), ErrorError, MessageBoxButtons.OK, MessageBoxIcon.Error);
                        }
                    }
                }
            }
        }
        /// <summary>
        /// Delete asks for confirmation and removes the selected remote rows, only while connected.
        /// </summary>
        private void listViewRemoteFile_KeyDown(object sender, KeyEventArgs e)
        {
            if (FTPConnexion != null)
            {
                if (e.KeyCode == Keys.Delete)
                {
                    DeleteSelectedRemoteFile();
                }
            }
        }
        /// <summary>
        /// Shows the window again and brings it to the front by toggling TopMost on and off, then
        /// hides the tray icon.
        /// </summary>
        private void notifyIcon1_DoubleClick(object sender, EventArgs e)
        {
            Show();
            TopMost = true;
            TopMost = false;
            notifyIcon1.Visible = false;
        }
        /// <summary>
        /// Hides the window and its taskbar button and shows the tray icon. Double-clicking the
        /// icon brings the window back.
        /// </summary>
        private void toolButtonSystray_Click(object sender, EventArgs e)
        {
            ShowInTaskbar = false;
            notifyIcon1.Visible = true;
            Hide();
        }
        /// <summary>
        /// Enter lists the typed folder. Handled keeps the Enter character out of the box.
        /// </summary>
        private void textBoxLocalCurrentDirectory_KeyPress(object sender, KeyPressEventArgs e)
        {
            TextBox t = sender as TextBox;
            if (e.KeyChar == '\r')
            {
                ListLocalDir();
                e.Handled = true;
            }
        }
        /// <summary>
        /// Enter changes the server to the typed folder and lists it, when connected.
        /// </summary>
        private void textBoxRemoteDir_KeyPress(object sender, KeyPressEventArgs e)
        {
            TextBox t = sender as TextBox;
            if (e.KeyChar == '\r')
            {
                if (FTPConnexion != null)
                {
                    FTPConnexion.SetCurrentDirectory(textBoxRemoteDir.Text);
                    ListRemoteDir();
                }
                e.Handled = true;
            }
        }
        /// <summary>
        /// Queues each selected local file for the current remote folder, and queues folders
        /// recursively through SendADirectory. Unless a scheduled start is armed, it then runs the
        /// queue and relists the remote pane.
        /// </summary>
        private void toolButtonUpload_Click(object sender, EventArgs e)
        {
            for (int i = 0; i < listViewLocalFile.SelectedItems.Count; i++)
            {
                string path = AddDirSeparatorAtEnd(textBoxLocalCurrentDirectory.Text, Path.DirectorySeparatorChar) + listViewLocalFile.SelectedItems[i].Text;
                // Single files get an empty relative folder, so they land directly in the remote
                // folder box's folder.
                if (listViewLocalFile.SelectedItems[i].ImageIndex == 0)//FILE_IMAGE = 0
                {
                    ListViewItem lv = new ListViewItem();
                    lv.Text = path;
                    lv.SubItems.Add(textBoxRemoteDir.Text);
                    lv.SubItems.Add(Waiting);
                    lv.SubItems.Add("-->>");
                    listViewTransfert.Items.Add(lv);
                    ClassTransfert MyQueue = new ClassTransfert();
                    MyQueue.lv = lv;
                    MyQueue.BaseDirectory = textBoxLocalCurrentDirectory.Text;
                    MyQueue.Directory = "";
                    MyQueue.FileName = listViewLocalFile.SelectedItems[i].Text;
                    MyQueue.upload = true;
                    MyQueue.RemoteBaseDirectory = textBoxRemoteDir.Text;
                    MyQueue.RemoteFileName = listViewLocalFile.SelectedItems[i].Text;
                    Queue.Add(MyQueue);
                }
                else
                {
                    SendADirectory(path);
                }
            }
            // With the schedule armed, the entries wait in the queue until timerTimer_Tick reaches
            // the start time.
            if ((toolButtonTimer.Checked == false) && (listViewLocalFile.SelectedItems.Count > 0))
            {
                SendOrGetAFileInQueue();
                ListRemoteDir();
            }
        }
        /// <summary>
        /// F5 relists both panes, the remote one only when connected. KeyPreview lets the form see
        /// the key before the focused control.
        /// </summary>
        private void MainForm_KeyDown(object sender, KeyEventArgs e)
        {
            if (e.KeyCode == Keys.F5)
            {
                if (FTPConnexion != null)
                {
                    ListRemoteDir();
                }
                ListLocalDir();
            }
        }
        /// <summary>
        /// For each selected transfer row, labels it cancelled and removes the matching entry from
        /// the queue.
        /// </summary>
        private void cancelToolStripMenuItem_Click(object sender, EventArgs e)
        {
            if (listViewTransfert.SelectedItems.Count > 0)
            {
                for (int i = 0; i < listViewTransfert.SelectedItems.Count; i++)
                {
                    for (int j = 0; j < Queue.Count; j++)
                    {
                        if (Queue[j].lv == listViewTransfert.SelectedItems[i])
                        {
                            listViewTransfert.SelectedItems[i].SubItems[2].Text = CancelButtonText;
                            Queue.Remove(Queue[j]);
                        }
                    }
                }
            }
        }
        /// <summary>
        /// The index advances only when no row was removed, because removing a row shifts the next
        /// one into position i.
        /// </summary>
        private void clearCanceledToolStripMenuItem_Click(object sender, EventArgs e)
        {
            for (int i = 0; i < listViewTransfert.Items.Count; )
            {
                if (listViewTransfert.Items[i].SubItems[2].Text == CancelButtonText)
                    listViewTransfert.Items.Remove(listViewTransfert.Items[i]);
                else
                    i++;
            }
        }
        /// <summary>
        /// Same removal walk as for cancelled rows, matching the error label instead.
        /// </summary>
        private void clearErrorToolStripMenuItem_Click(object sender, EventArgs e)
        {
            for (int i = 0; i < listViewTransfert.Items.Count; )
            {
                if (listViewTransfert.Items[i].SubItems[2].Text == ErrorError)
                    listViewTransfert.Items.Remove(listViewTransfert.Items[i]);
                else
                    i++;
            }
        }
        /// <summary>
        /// Same confirmation and delete path as pressing Delete in the remote list.
        /// </summary>
        private void MenuDeleteRemoteFiles_Click(object sender, EventArgs e)
        {
            DeleteSelectedRemoteFile();
        }
        /// <summary>
        /// Opens the schedule dialog, prefilled with the last schedule or, if none, the current
        /// time as dd/MM/yyyy and HH:mm, zero-padded. OK arms the schedule and starts the minute
        /// timer. Cancel disarms it and runs whatever is queued straight away.
        /// </summary>
        private void toolButtonTimer_Click(object sender, EventArgs e)
        {
            FormTimer FormTim;

            FormTim = new FormTimer();
            string day, hour;
            string Date;

            // Each part is zero-padded to two digits: 5 becomes "05". The layout matches the text
            // timerTimer_Tick builds for its comparison.
            day = DateTime.Now.Day.ToString();
            if (day.Length == 1)
                day = "0" + day;
            Date = day + "/";
            day = DateTime.Now.Month.ToString();
            if (day.Length == 1)
                day = "0" + day;
            Date = Date + day + "/" + DateTime.Now.Year;
            day = DateTime.Now.Hour.ToString();
            if (day.Length == 1)
                day = "0" + day;
            hour = day + ":";
            day = DateTime.Now.Minute.ToString();
            if (day.Length == 1)
                day = "0" + day;
            hour += day;

            FormTim.Text = TimerCaption;
            FormTim.labelActualTime.Text = TimerActualTime;
            FormTim.labelStartTime.Text = TimerStartTime;
            FormTim.buttonCancel.Text = Cancel;
            FormTim.buttonStart.Text = TimerStart;
            FormTim.checkBoxLogOut.Text = TimerLogoutAtEnd;

            FormTim.checkBoxLogOut.Checked = LogoutAtEnd;
            // A previous schedule is offered again instead of the current time.
            if (StartDate != "")
                FormTim.textBoxDate.Text = StartDate;
            else
                FormTim.textBoxDate.Text = Date;
            if (StartHour != "")
                FormTim.textBoxHour.Text = StartHour;
            else
                FormTim.textBoxHour.Text = hour;
            // While toolButtonTimer is checked, uploads, downloads and the close timeout all leave
            // the queue and the session waiting.
            if (FormTim.ShowDialog() == DialogResult.OK)
            {
                StartHour = FormTim.textBoxHour.Text;
                StartDate = FormTim.textBoxDate.Text;
                LogoutAtEnd = FormTim.checkBoxLogOut.Checked;
                toolButtonTimer.Checked = true;
                timerTimer.Enabled = true;
            }
            else
            {
                // Cancelling the dialog runs the queue immediately.
                toolButtonTimer.Checked = false;
                timerTimer.Enabled = false;
                SendOrGetAFileInQueue();

            }
        }
        /// <summary>
        /// Once a minute, compares the current time, formatted the same way as in the dialog, with
        /// the schedule. On a match it runs the queue, relists the remote pane and optionally
        /// disconnects. Otherwise it re-arms itself.
        /// </summary>
        private void timerTimer_Tick(object sender, EventArgs e)
        {
            Timer t = sender as Timer;

            // Disabled while checking and during the run, so a slow queue cannot cause overlapping
            // ticks.
            t.Enabled = false;
            t.Interval = 60000;
            string day;
            string Date;
            string hour;

            day = DateTime.Now.Day.ToString();
            if (day.Length == 1)
                day = "0" + day;
            Date = day + "/";
            day = DateTime.Now.Month.ToString();
            if (day.Length == 1)
                day = "0" + day;
            Date = Date + day + "/" + DateTime.Now.Year;
            day = DateTime.Now.Hour.ToString();
            if (day.Length == 1)
                day = "0" + day;
            hour = day + ":";
            day = DateTime.Now.Minute.ToString();
            if (day.Length == 1)
                day = "0" + day;
            hour += day;

            // The match is exact text at minute precision, so the schedule must use the same
            // zero-padded layout: "09:05", not "9:05".
            if ((StartDate == Date) && (StartHour == hour))
            {
                toolButtonTimer.Checked = false;
                SendOrGetAFileInQueue();
                if (FTPConnexion != null)
                {
                    ListRemoteDir();
                }
                if (LogoutAtEnd == true)
                {
                    CloseConnection();
                }
            }
            else
                t.Enabled = true;
        }
        /// <summary>
        /// Text, Binary and Auto act as a group of three: exactly one stays checked, and
        /// SendOrGetAFileInQueue reads them in that order.
        /// </summary>
        private void toolButtonText_Click(object sender, EventArgs e)
        {
            toolButtonText.Checked = true;
            toolButtonBinary.Checked = false;
            toolButtonAuto.Checked = false;
        }
        private void toolButtonBinary_Click(object sender, EventArgs e)
        {
            toolButtonText.Checked = false;
            toolButtonBinary.Checked = true;
            toolButtonAuto.Checked = false;
        }
        private void toolButtonAuto_Click(object sender, EventArgs e)
        {
            toolButtonText.Checked = false;
            toolButtonBinary.Checked = false;
            toolButtonAuto.Checked = true;
        }
        /// <summary>
        /// Queues each selected remote file for the current local folder and scans selected folders
        /// recursively through GetADirectory. Progress labels replace the list while scanning. It
        /// then returns the server to the folder box's folder and, unless a schedule is armed, runs
        /// the queue.
        /// </summary>
        private void toolButtonDownload_Click(object sender, EventArgs e)
        {
            labelProgress.Text = ReadRemoteDirInProgress;
            labelFile.Text = "";
            labelProgress.Visible = true;
            labelFile.Visible = true;
            textBoxRemoteDir.Visible = false;
            listViewRemoteFile.Visible = false;
            // Rows are read while the list is hidden. The selection is still available.
            for (int i = 0; i < listViewRemoteFile.SelectedItems.Count; i++)
            {
                if (listViewRemoteFile.SelectedItems[i].ImageIndex == 0)  // FILE_IMAGE = 0
                {
                    ListViewItem lv = new ListViewItem();
                    lv.Text = (AddDirSeparatorAtEnd(textBoxRemoteDir.Text, '/') + listViewRemoteFile.SelectedItems[i].Text);
                    lv.SubItems.Add(textBoxLocalCurrentDirectory.Text);
                    lv.SubItems.Add(Waiting);
                    lv.SubItems.Add("<<--");
                    listViewTransfert.Items.Add(lv);
                    ClassTransfert MyQueue = new ClassTransfert();
                    MyQueue.lv = lv;
                    MyQueue.BaseDirectory = textBoxLocalCurrentDirectory.Text;
                    MyQueue.Directory = "";
                    MyQueue.FileName = listViewRemoteFile.SelectedItems[i].Text;
                    MyQueue.upload = false;
                    MyQueue.RemoteBaseDirectory = textBoxRemoteDir.Text;
                    MyQueue.RemoteFileName = listViewRemoteFile.SelectedItems[i].Text;
                    Queue.Add(MyQueue);
                }
                else
                {
                    GetADirectory(AddDirSeparatorAtEnd(textBoxRemoteDir.Text, '/') + listViewRemoteFile.SelectedItems[i].Text);
                }
            }
            // GetADirectory leaves the server in the last scanned folder, so the current folder is
            // reset before anything else lists or transfers.
            FTPConnexion.SetCurrentDirectory(textBoxRemoteDir.Text);
            labelProgress.Visible = false;
            labelFile.Visible = false;
            textBoxRemoteDir.Visible = true;
            listViewRemoteFile.Visible = true;
            // The selection survives the scan, so its count tells whether anything was queued.
            if ((toolButtonTimer.Checked == false) && (listViewRemoteFile.SelectedItems.Count > 0))
            {
                SendOrGetAFileInQueue();
                ListRemoteDir();
            }
        }
        /// <summary>
        /// Prefills the local folder plus "NewFolder" with that part selected, then creates the
        /// typed path on OK. Directory.CreateDirectory also creates any missing parent folders. A
        /// failure shows an error, and the pane is relisted either way.
        /// </summary>
        private void makeDirectoryToolStripMenuItem_Click(object sender, EventArgs e)
        {
            FormCommand FormComm;
            int position;
            string NewFolder = "NewFolder";
            FormComm = new FormCommand();
            FormComm.Text = MakeDirectoryCaption;
            FormComm.labelText.Text = MakeDirectoryText;
            FormComm.buttonCancel.Text = Cancel;
            FormComm.buttonOK.Text = Ok;
            FormComm.textBoxCmd.Text = (AddDirSeparatorAtEnd(textBoxLocalCurrentDirectory.Text, Path.DirectorySeparatorChar));
            position = FormComm.textBoxCmd.Text.Length;
            FormComm.textBoxCmd.Text += NewFolder;
            FormComm.textBoxCmd.SelectionStart = position;
            FormComm.textBoxCmd.SelectionLength = NewFolder.Length;

            if (FormComm.ShowDialog() == DialogResult.OK)
            {
                try
                {
                    Directory.CreateDirectory(FormComm.textBoxCmd.Text);
                }
                catch
                {
                    MessageBox.Show(ErrorCantCreateDirectory, ErrorError, MessageBoxButtons.OK, MessageBoxIcon.Error);
                }
                ListLocalDir();
            }
        }
        /// <summary>
        /// Same confirmation and delete path as pressing Delete in the local list.
        /// </summary>
        private void DeleteLocalFile_Click(object sender, EventArgs e)
        {
            DeleteSelectedLocalFile();
        }
        private void listViewLocalFile_KeyDown(object sender, KeyEventArgs e)
        {
            if (e.KeyCode == Keys.Delete)
            {
                DeleteSelectedLocalFile();
            }
        }
        /// <summary>
        /// Renames the first selected local item through a text dialog. Old and new names are
        /// joined to the current local folder. The pane is relisted whether or not the move
        /// succeeded.
        /// </summary>
        private void MenuRenameLocalFile_Click(object sender, EventArgs e)
        {
            FormCommand FormComm;

            if (listViewLocalFile.SelectedItems.Count > 0)
            {
                FormComm = new FormCommand();
                string ActualFileName, BeforeActualFileName;
                FormComm.Text = RenameCaption;
                FormComm.labelText.Text = RenameText;
                FormComm.buttonCancel.Text = Cancel;
                FormComm.buttonOK.Text = Ok;
                FormComm.textBoxCmd.Text = listViewLocalFile.SelectedItems[0].Text;
                BeforeActualFileName = AddDirSeparatorAtEnd(textBoxLocalCurrentDirectory.Text, Path.DirectorySeparatorChar);
                ActualFileName = BeforeActualFileName + listViewLocalFile.SelectedItems[0].Text;

                if (FormComm.ShowDialog() == DialogResult.OK)
                {
                    RenameLocalFileOrDirectory(ActualFileName, BeforeActualFileName + FormComm.textBoxCmd.Text);
                    ListLocalDir();
                }
            }
        }
        /// <summary>
        /// Renames the first selected remote item using full paths under the folder box's folder,
        /// for example "/pub/a.txt" to "/pub/b.txt". The pane is relisted whether or not the server
        /// accepted it.
        /// </summary>
        private void MenuRenameRemoteFile_Click(object sender, EventArgs e)
        {
            FormCommand FormComm;
            if (listViewRemoteFile.SelectedItems.Count > 0)
            {

                FormComm = new FormCommand();
                string ActualFileName, BeforeActualFileName;
                FormComm.Text = RenameCaption;
                FormComm.labelText.Text = RenameText;
                FormComm.buttonCancel.Text = Cancel;
                FormComm.buttonOK.Text = Ok;
                FormComm.textBoxCmd.Text = listViewRemoteFile.SelectedItems[0].Text;
                BeforeActualFileName = AddDirSeparatorAtEnd(textBoxRemoteDir.Text, '/');
                ActualFileName = BeforeActualFileName + listViewRemoteFile.SelectedItems[0].Text;

                if (FormComm.ShowDialog() == DialogResult.OK)
                {
                    bool Retour;
                    Retour = FTPConnexion.Rename(ActualFileName, BeforeActualFileName + FormComm.textBoxCmd.Text);
                    if (Retour == false)
                    {
                        MessageBox.Show(string.Format(ErrorRenameError, listViewRemoteFile.SelectedItems[0].Text), ErrorError, MessageBoxButtons.OK, MessageBoxIcon.Error);
                    }
                    ListRemoteDir();
                }
            }
        }
        /// <summary>
        /// Opens every selected local row in the configured editor, one process per file.
        /// </summary>
        private void MenuViewEditLocalFile_Click(object sender, EventArgs e)
        {
            int i;
            string path;

            if (listViewLocalFile.SelectedItems.Count > 0)
            {
                path = AddDirSeparatorAtEnd(textBoxLocalCurrentDirectory.Text, Path.DirectorySeparatorChar);
                for (i = 0; i < listViewLocalFile.SelectedItems.Count; i++)
                {
                    EditViewFile(path + listViewLocalFile.SelectedItems[i].Text);
                }
            }
        }
        /// <summary>
        /// Downloads each selected remote file into a new temporary file and opens it in the
        /// editor. The file's write time right after download is remembered in FileEdited, so
        /// CheckFileEdited can offer the upload on the next activation.
        /// </summary>
        private void MenuViewEditRemoteFile_Click(object sender, EventArgs e)
        {
            int i;
            string path;
            ClassEditView cev;
            List<ClassTransfert> OldQueue;
            if (listViewRemoteFile.SelectedItems.Count > 0)
            {
                bool OldTimer = timerTimer.Enabled;
                timerTimer.Enabled = false;
                // Only the files to view go through a queue of their own; the waiting ones stay.
                OldQueue = Queue;
                Queue = new List<ClassTransfert>();
                path = AddDirSeparatorAtEnd(textBoxRemoteDir.Text, '/');
                SetTransfert(true);

                for (i = 0; i < listViewRemoteFile.SelectedItems.Count; i++)
                {
                    // RemoteFileName keeps the full remote path, which CheckFileEdited later uses
                    // as the upload target.
                    cev = new ClassEditView();
                    cev.RemoteFileName = path + listViewRemoteFile.SelectedItems[i].Text;
                    try
                    {
                        // GetTempFileName creates an empty, uniquely named file in the temporary
                        // folder. The download below fills that same file.
                        string FileName = Path.GetTempFileName();
                        cev.TemporaryFileName = FileName;
                        cev.FileName = listViewRemoteFile.SelectedItems[i].Text;


                        ListViewItem lv = new ListViewItem();
                        lv.Text = (path + listViewRemoteFile.SelectedItems[i].Text);
                        lv.SubItems.Add("");
                        lv.SubItems.Add(Waiting);
                        lv.SubItems.Add("<<--");
                        listViewTransfert.Items.Add(lv);
                        ClassTransfert MyQueue = new ClassTransfert();
                        MyQueue.lv = lv;
                        // The temporary folder is the local base and the temporary file's name is
                        // the target, so IsInsideDirectory accepts the path and the download
                        // overwrites the empty file.
                        MyQueue.BaseDirectory = AddDirSeparatorAtEnd(Path.GetTempPath(), Path.DirectorySeparatorChar);
                        MyQueue.Directory = "";
                        MyQueue.FileName = Path.GetFileName(FileName);
                        MyQueue.upload = false;
                        MyQueue.RemoteBaseDirectory = textBoxRemoteDir.Text;
                        MyQueue.RemoteFileName = listViewRemoteFile.SelectedItems[i].Text;
                        Queue.Add(MyQueue);
                        // Runs the one-entry queue at once. The waiting queue was set aside above
                        // and is restored after the loop.
                        SendOrGetAFileInQueue();
                        // Only a file present after the download is recorded and opened. Its write
                        // time then is the reference for detecting edits.
                        if (File.Exists(FileName) == true)
                        {
                            cev.FileDateTime = File.GetLastWriteTime(FileName);
                            FileEdited.Add(cev);
                            EditViewFile(FileName);
                        }
                    }
                    catch
                    {
                        MessageBox.Show(string.Format(ErrorCantCreateTemporaryFile,Path.GetTempPath()), ErrorError, MessageBoxButtons.OK, MessageBoxIcon.Error);
                    }
                }
                SetTransfert(false);
                Queue = OldQueue;
                timerTimer.Enabled = OldTimer;
            }
        }
        /// <summary>
        /// Sorts either file list by the clicked column while keeping ".." on top and folders
        /// before files. The ".." row is lifted out, then FilePositionInListView finds where the
        /// files start. Folders and files are sorted separately, added back in that order, and ".."
        /// is put back at index 0. Clicking the Rights column leaves the order as it is.
        /// </summary>
        private void listViewLocalFile_ColumnClick(object sender, ColumnClickEventArgs e)
        {
            List<ListViewItem> OrderList = new List<ListViewItem>();
            List<ListViewItem> BeforeOtherList = new List<ListViewItem>();
            ListView MyListView = sender as ListView;
            int i, j;
            ListViewItem DotDot = null;
            // On met Begin update pour de ne pas re-dessiner à chaque update de listview
            MyListView.BeginUpdate();
            // ".." is taken out so it neither gets sorted nor throws off the folder count.
            if (MyListView.Items.Count > 0)
            {
                if (MyListView.Items[0].Text == "..")
                {
                    DotDot = MyListView.Items[0];
                    MyListView.Items.Remove(MyListView.Items[0]);
                }
            }
            // j is the number of folder rows, or -1 when the list starts with files. With -1, the
            // first sort call takes every row.
            j = FilePositionInListView(MyListView, 0, MyListView.Items.Count - 1);
            // Column 2 holds the date, 1 the size and 0 the name in both lists.
            if (e.Column == 2) // Date
            {
                if (Colonne == e.Column)
                {
                    if (TrieAsc == true)
                    {
                        OrderListViewDate(MyListView, BeforeOtherList, j, e.Column, false);
                        OrderListViewDate(MyListView, OrderList, MyListView.Items.Count, e.Column, false);

                    }
                    else
                    {
                        OrderListViewDate(MyListView, BeforeOtherList, j, e.Column, true);
                        OrderListViewDate(MyListView, OrderList, MyListView.Items.Count, e.Column, true);
                    }
                    TrieAsc = !TrieAsc;
                }
                else
                {
                    OrderListViewDate(MyListView, BeforeOtherList, j, e.Column, true);
                    OrderListViewDate(MyListView, OrderList, MyListView.Items.Count, e.Column, true);
                    TrieAsc = true;
                }
            }
            else if (e.Column == 1) // Size
            {
                // For sizes, folder rows are moved aside unsorted first, because their size cells
                // are empty and cannot be parsed. Only the file rows are sorted.
                for (i = 0; i < j; i++)
                {
                    BeforeOtherList.Add(MyListView.Items[0]);
                    MyListView.Items.Remove(MyListView.Items[0]);
                }
                if (Colonne == e.Column)
                {
                    if (TrieAsc == true)
                    {
                        OrderListViewSize(MyListView, OrderList, e.Column, false);
                    }
                    else
                    {
                        OrderListViewSize(MyListView, OrderList, e.Column, true);
                    }
                    TrieAsc = !TrieAsc;
                }
                else
                {
                    OrderListViewSize(MyListView, OrderList, e.Column, true);
                    TrieAsc = true;
                }
            }
            else if (e.Column == 0) // filename  
            {
                if (Colonne == e.Column)
                {
                    if (TrieAsc == true)
                    {
                        OrderListViewName(MyListView, BeforeOtherList, j, e.Column, false);
                        OrderListViewName(MyListView, OrderList, MyListView.Items.Count, e.Column, false);
                    }
                    else
                    {
                        OrderListViewName(MyListView, BeforeOtherList, j, e.Column, true);
                        OrderListViewName(MyListView, OrderList, MyListView.Items.Count, e.Column, true);
                    }
                    TrieAsc = !TrieAsc;
                }
                else
                {
                    OrderListViewName(MyListView, BeforeOtherList, j, e.Column, true);
                    OrderListViewName(MyListView, OrderList, MyListView.Items.Count, e.Column, true);
                    TrieAsc = true;
                }
            }
            // Remembered for both lists, since this handler serves both.
            Colonne = e.Column;
            // Folders go back first and files after, so the folder-before-file order that
            // FilePositionInListView relies on still holds.
            for (i = 0; i < BeforeOtherList.Count; i++)
            {
                MyListView.Items.Add(BeforeOtherList[i]);
            }
            for (i = 0; i < OrderList.Count; i++)
            {
                MyListView.Items.Add(OrderList[i]);
            }
            // ".." returns to the top whatever the sort direction.
            if (DotDot != null)
                MyListView.Items.Insert(0, DotDot);
            MyListView.EndUpdate();
        }

    }
}
