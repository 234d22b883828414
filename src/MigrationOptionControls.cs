/*
 * Exports the calendar entries of a Lotus Notes NSF database as one iCalendar (.ics) file each,
 * from a user control where the source file and destination folder are chosen. Export runs
 * readRegistry, loadDominoAssembly and StartConversion in that order on the UI thread to load the
 * matching interop assembly, create a NotesSession and open the database. A BackgroundWorker then
 * runs getCalenderTable, which walks the "($Meetings)" view, reports repeated ApptUNID values in a
 * CSV file and passes each other document through addCalendarTableData to createIcsFile. Instance
 * fields carry paths, session, entry lists and counters between these steps, and label updates
 * return to the UI thread through Invoke.
 */
using Domino;
using PrinoVex.Gadgets;
using System;
using System.Collections;
using System.Collections.Generic;
using System.ComponentModel;
using System.Data;
using System.Drawing;
using System.Reflection;
using System.IO;
using System.Runtime.InteropServices;
using System.Text;
using System.Windows.Forms;
using Microsoft.Win32;
using log4net;

namespace NSFCalendarToICS.Controls
{
    public class MigrationOptionControls : UserControl
    {
        #region Controls

        private System.ComponentModel.IContainer components = null;
        private System.Windows.Forms.Panel topPanel;
        private System.Windows.Forms.Panel bottomPanel;
        private System.Windows.Forms.Label lblSelectPstFile;
        private System.Windows.Forms.Label lblICSCount;
        private System.Windows.Forms.GroupBox grpBxCountDetails;
        private System.Windows.Forms.Label lblICSFileName;
        private System.Windows.Forms.Button btnExport;
        private System.Windows.Forms.TextBox txtDestinationPath;
        private System.Windows.Forms.Label lblSelectDestPath;
        private System.Windows.Forms.TextBox txtFilePath;
        private System.Windows.Forms.Button btnBrowseDetn;
        private System.Windows.Forms.Panel mainPanel;
        private System.Windows.Forms.Button btnBrowser;
        private System.Windows.Forms.Button btnCancel;
        private System.Windows.Forms.Label lbleTop;
        /// <summary>
        /// Reused on every source browse; btnBrowser_Click resets its file name, default extension
        /// and filter before each showing, so earlier choices do not carry over into the dialog.
        /// </summary>
        private System.Windows.Forms.OpenFileDialog openSourceFileDialog;
        /// <summary>
        /// Its SelectedPath becomes m_strPathToSave, the folder every ICS file and the duplicate
        /// CSV report are written to.
        /// </summary>
        private System.Windows.Forms.FolderBrowserDialog openDestinationFolderDialog;
        /// <summary>
        /// Public, and set in InitializeComponent to report progress and accept cancellation. Its
        /// DoWork handler runs the whole document export off the UI thread, and StartConversion is
        /// the only place in this class that starts it.
        /// </summary>
        public System.ComponentModel.BackgroundWorker backgroundWorker;
        /// <summary>
        /// Value labels beside the captions in the Progress Details box: UpdateLabels fills this
        /// one with the number of ICS files written, lblDisplayFileName with the last file name and
        /// lblDisplayDuplicate with the duplicate count.
        /// </summary>
        private System.Windows.Forms.Label lblDisplayICScnt;
        private System.Windows.Forms.Label lblDisplayFileName;
        /// <summary>
        /// Hidden by the constructor and again by RunWorkerCompleted; UpdateLabels makes it visible
        /// in marquee style, so it shows activity rather than a percentage of the export.
        /// </summary>
        private System.Windows.Forms.ProgressBar progressBar;
        private System.Windows.Forms.Label lblDuplicatecount;
        private System.Windows.Forms.Label lblDisplayDuplicate;

        #endregion

        #region Variable Declaration

        /// <summary>
        /// Created by loadDominoAssembly through reflection. StartConversion treats null as a
        /// failed load and stops before opening any database; a failure that happens before the
        /// assignment leaves any earlier session in place.
        /// </summary>
        private NotesSession _lotusNotesSession;
        /// <summary>
        /// Opened in StartConversion from m_strNSFPath on the UI thread, then used by the worker
        /// thread in getCalenderTable for every view lookup and every document fetch by note ID or
        /// UNID.
        /// </summary>
        private NotesDatabase _serverDatabase;
        /// <summary>
        /// Set by getCalenderTable to the "($Meetings)" view; the end of that method releases the
        /// COM wrapper and sets the field back to null.
        /// </summary>
        public NotesView _CalendarView;
        /// <summary>
        /// Shared cursor for the document currently being read in getCalenderTable. Each pass
        /// assigns it in turn, and the COM wrapper is released when the pass is done with that
        /// document.
        /// </summary>
        public NotesDocument _DocCalendar;

        /// <summary>
        /// Owning form whose menus, buy item and status strip label are toggled or rewritten by the
        /// export, restore, completion and mouse handlers of this control.
        /// </summary>
        private FrmMain objMainForm;
        ArrayList m_objListOfAppt = new ArrayList();
        ArrayList m_strRealCalEntries = new ArrayList();
        /// <summary>
        /// Unique ApptUNID values in the order first met in the view. Only non-empty values are
        /// added; a value already present sends the document to the CSV report instead, and the
        /// third pass of getCalenderTable reopens each entry here by UNID.
        /// </summary>
        ArrayList m_objRealCalEntries = new ArrayList();
        /// <summary>
        /// Note IDs of view documents whose ApptUNID reads as null or empty. They are kept apart
        /// because they cannot be checked for repeats or reopened by UNID, and they are exported
        /// after all the unique UNIDs.
        /// </summary>
        ArrayList m_objIdCALEntries = new ArrayList();
        /// <summary>
        /// Copy of the unique UNID count, taken in getCalenderTable once the duplicate scan is
        /// finished and before any file is written.
        /// </summary>
        int m_iRealCalEntries = 0;
        /// <summary>
        /// Full path of the chosen NSF file, set only by btnBrowser_Click. The empty string means
        /// no file has been chosen yet, which btnExport_Click checks before anything starts.
        /// </summary>
        string m_strNSFPath = "";
        /// <summary>
        /// Destination folder from btnBrowseDetn_Click; the ICS files and the duplicate CSV report
        /// are written directly into it. Empty means not chosen, which blocks the export.
        /// </summary>
        string m_strPathToSave = "";
        /// <summary>
        /// Scratch folder for extracted attachments, built in StartConversion under the application
        /// startup folder and deleted with its contents by the worker after all ICS files are
        /// written.
        /// </summary>
        string m_strAttachmentPath = "";
        /// <summary>
        /// Registry value read by readRegistry; loadDominoAssembly switches on it to pick the
        /// interop assembly folder, and null or an unknown string falls into the default case.
        /// </summary>
        string m_strLotusNotesVer = "";

        /// <summary>
        /// Static counter naming the Dup_N folders for attachments whose file name already exists
        /// in the scratch folder. Being static and never reset here, the numbering continues across
        /// exports and across control instances in the same process.
        /// </summary>
        static int m_siAttachCnt = 0;
        int m_intICSCount;
        /// <summary>
        /// Number of documents handed to addCalendarTableData. The demo limit compares it with 15,
        /// and it counts a document even when its Form value means no ICS file is written for it.
        /// </summary>
        int m_ICSCount;
        int m_ipercent;
        float m_fProgBarPercent;
        static int ccount;
        /// <summary>
        /// CSV report path, chosen by createcsv on the first duplicate and reused by every later
        /// call while m_boolfilecreated stays true.
        /// </summary>
        string f_strfilepath = null;
        /// <summary>
        /// Running duplicate count: incremented once per document whose ApptUNID was already seen,
        /// logged after the scan and passed to UpdateLabels with every file written.
        /// </summary>
        int m_duplcnt = 0;
        /// <summary>
        /// Writer for the CSV report. createcsv opens a new appending writer on every call and
        /// closes it after the row, so no handle stays open between duplicates.
        /// </summary>
        public System.IO.StreamWriter m_filestreamwriter = null;
        /// <summary>
        /// Set once the CSV title and header lines are written. While false, createcsv searches for
        /// a free file name; once true it reuses f_strfilepath and writes rows only. Nothing in
        /// this class sets it back to false.
        /// </summary>
        bool m_boolfilecreated = false;

        /// <summary>
        /// Signature for marshalling label updates to the UI thread: file name, files written so
        /// far and duplicates so far. createIcsFile wraps UpdateLabels in one of these and passes
        /// it to Invoke together with a three-element argument array in that order.
        /// </summary>
        public delegate void UpdateLabelsDelegate(string ICSFileName, int ICSFileCount, int DuplicateCount);
        public event UpdateLabelsDelegate objLabelEvent;

        DataTable CalendarTable = null;
        /// <summary>
        /// Set true by loadDominoAssembly when loading the assembly or creating the session throws,
        /// and false after a successful load.
        /// </summary>
        private bool m_unableToLoadAss = false;
        /// <summary>
        /// Count of ICS files reported to the labels. It is incremented only in the Invoke branch
        /// of createIcsFile, which is the branch taken while that method runs on the worker thread.
        /// </summary>
        int m_calendarcount = 0;
        /// <summary>
        /// Shared static logger for the whole class; the nested StructTimeZone also writes through
        /// it from its parsing code.
        /// </summary>
        public static log4net.ILog m_objLogFile = LogManager.GetLogger("MigrationOptionControls class");
        /// <summary>
        /// StructTimeZone records loaded from the Windows registry by getAllTimeZones and searched
        /// by timezoneConversion. The list holds boxed copies, so changing a value returned by a
        /// lookup does not change the list.
        /// </summary>
        ArrayList f_arylstTimeZones = new ArrayList();
        #endregion

        #region Constructor Desctructor
        /// <summary>
        /// Takes the owning form whose menus the export toggles. The progress bar stays hidden
        /// until the first label update, and Export stays disabled until one of the Browse handlers
        /// enables it. UpdateLabels is attached to objLabelEvent after the controls exist.
        /// </summary>
        public MigrationOptionControls(FrmMain objMainForm)
        {
            this.objMainForm = objMainForm;
            InitializeComponent();
            progressBar.Visible = false;
            btnExport.Enabled = false;
            objLabelEvent += new UpdateLabelsDelegate(UpdateLabels);
        }

        /// <summary>
        /// Standard designer disposal: owned components are disposed only when disposing is true,
        /// and the base control then releases its own resources.
        /// </summary>
        protected override void Dispose(bool disposing)
        {
            if (disposing && (components != null))
            {
                components.Dispose();
            }
            base.Dispose(disposing);
        }
        #endregion

        #region Component Designer generated code

        /// <summary>
        /// Designer-generated layout. Besides sizing and placing the panels, labels and buttons, it
        /// wires every button's Click, MouseMove and MouseLeave handler and the worker's DoWork and
        /// RunWorkerCompleted handlers, so renaming or deleting any handler method below means
        /// changing the matching subscription here as well. The top panel image comes from the
        /// control's resource file and the other two from project resources.
        /// </summary>
        private void InitializeComponent()
        {
            System.ComponentModel.ComponentResourceManager resources = new System.ComponentModel.ComponentResourceManager(typeof(MigrationOptionControls));
            this.mainPanel = new System.Windows.Forms.Panel();
            this.grpBxCountDetails = new System.Windows.Forms.GroupBox();
            this.lblDisplayDuplicate = new System.Windows.Forms.Label();
            this.lblDuplicatecount = new System.Windows.Forms.Label();
            this.lblDisplayICScnt = new System.Windows.Forms.Label();
            this.lblDisplayFileName = new System.Windows.Forms.Label();
            this.progressBar = new System.Windows.Forms.ProgressBar();
            this.lblICSCount = new System.Windows.Forms.Label();
            this.lblICSFileName = new System.Windows.Forms.Label();
            this.btnBrowseDetn = new System.Windows.Forms.Button();
            this.btnBrowser = new System.Windows.Forms.Button();
            this.txtDestinationPath = new System.Windows.Forms.TextBox();
            this.lblSelectDestPath = new System.Windows.Forms.Label();
            this.lblSelectPstFile = new System.Windows.Forms.Label();
            this.txtFilePath = new System.Windows.Forms.TextBox();
            this.bottomPanel = new System.Windows.Forms.Panel();
            this.btnExport = new System.Windows.Forms.Button();
            this.btnCancel = new System.Windows.Forms.Button();
            this.topPanel = new System.Windows.Forms.Panel();
            this.lbleTop = new System.Windows.Forms.Label();
            this.openSourceFileDialog = new System.Windows.Forms.OpenFileDialog();
            this.openDestinationFolderDialog = new System.Windows.Forms.FolderBrowserDialog();
            this.backgroundWorker = new System.ComponentModel.BackgroundWorker();
            this.mainPanel.SuspendLayout();
            this.grpBxCountDetails.SuspendLayout();
            this.bottomPanel.SuspendLayout();
            this.topPanel.SuspendLayout();
            this.SuspendLayout();
            // 
            // mainPanel
            // 
            this.mainPanel.BackgroundImage = global::NSFCalendarToICS.Properties.Resources.back;
            this.mainPanel.BackgroundImageLayout = System.Windows.Forms.ImageLayout.Stretch;
            this.mainPanel.Controls.Add(this.grpBxCountDetails);
            this.mainPanel.Controls.Add(this.btnBrowseDetn);
            this.mainPanel.Controls.Add(this.btnBrowser);
            this.mainPanel.Controls.Add(this.txtDestinationPath);
            this.mainPanel.Controls.Add(this.lblSelectDestPath);
            this.mainPanel.Controls.Add(this.lblSelectPstFile);
            this.mainPanel.Controls.Add(this.txtFilePath);
            this.mainPanel.Dock = System.Windows.Forms.DockStyle.Fill;
            this.mainPanel.Location = new System.Drawing.Point(0, 39);
            this.mainPanel.Margin = new System.Windows.Forms.Padding(0);
            this.mainPanel.Name = "mainPanel";
            this.mainPanel.Size = new System.Drawing.Size(847, 341);
            this.mainPanel.TabIndex = 19;
            this.mainPanel.Paint += new System.Windows.Forms.PaintEventHandler(this.mainPanel_Paint);
            // 
            // grpBxCountDetails
            // 
            this.grpBxCountDetails.BackColor = System.Drawing.Color.Transparent;
            this.grpBxCountDetails.BackgroundImageLayout = System.Windows.Forms.ImageLayout.Stretch;
            this.grpBxCountDetails.Controls.Add(this.lblDisplayDuplicate);
            this.grpBxCountDetails.Controls.Add(this.lblDuplicatecount);
            this.grpBxCountDetails.Controls.Add(this.lblDisplayICScnt);
            this.grpBxCountDetails.Controls.Add(this.lblDisplayFileName);
            this.grpBxCountDetails.Controls.Add(this.progressBar);
            this.grpBxCountDetails.Controls.Add(this.lblICSCount);
            this.grpBxCountDetails.Controls.Add(this.lblICSFileName);
            this.grpBxCountDetails.Font = new System.Drawing.Font("Verdana", 8.25F, System.Drawing.FontStyle.Bold, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.grpBxCountDetails.ForeColor = System.Drawing.Color.MidnightBlue;
            this.grpBxCountDetails.Location = new System.Drawing.Point(44, 158);
            this.grpBxCountDetails.Name = "grpBxCountDetails";
            this.grpBxCountDetails.Size = new System.Drawing.Size(739, 131);
            this.grpBxCountDetails.TabIndex = 23;
            this.grpBxCountDetails.TabStop = false;
            this.grpBxCountDetails.Text = "Progress Details";
            this.grpBxCountDetails.Enter += new System.EventHandler(this.grpBxCountDetails_Enter);
            // 
            // lblDisplayDuplicate
            // 
            this.lblDisplayDuplicate.AutoSize = true;
            this.lblDisplayDuplicate.BackColor = System.Drawing.Color.Transparent;
            this.lblDisplayDuplicate.Font = new System.Drawing.Font("Verdana", 8.25F, System.Drawing.FontStyle.Bold, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.lblDisplayDuplicate.ForeColor = System.Drawing.Color.MidnightBlue;
            this.lblDisplayDuplicate.Location = new System.Drawing.Point(160, 78);
            this.lblDisplayDuplicate.Name = "lblDisplayDuplicate";
            this.lblDisplayDuplicate.Size = new System.Drawing.Size(0, 13);
            this.lblDisplayDuplicate.TabIndex = 31;
            // 
            // lblDuplicatecount
            // 
            this.lblDuplicatecount.AutoSize = true;
            this.lblDuplicatecount.BackColor = System.Drawing.Color.Transparent;
            this.lblDuplicatecount.Font = new System.Drawing.Font("Verdana", 8.25F, System.Drawing.FontStyle.Bold, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.lblDuplicatecount.ForeColor = System.Drawing.Color.MidnightBlue;
            this.lblDuplicatecount.Location = new System.Drawing.Point(20, 78);
            this.lblDuplicatecount.Name = "lblDuplicatecount";
            this.lblDuplicatecount.Size = new System.Drawing.Size(121, 13);
            this.lblDuplicatecount.TabIndex = 30;
            this.lblDuplicatecount.Text = "Duplicate Count  :";
            // 
            // lblDisplayICScnt
            // 
            this.lblDisplayICScnt.AutoSize = true;
            this.lblDisplayICScnt.Location = new System.Drawing.Point(160, 51);
            this.lblDisplayICScnt.Name = "lblDisplayICScnt";
            this.lblDisplayICScnt.Size = new System.Drawing.Size(0, 13);
            this.lblDisplayICScnt.TabIndex = 29;
            // 
            // lblDisplayFileName
            // 
            this.lblDisplayFileName.AutoSize = true;
            this.lblDisplayFileName.Location = new System.Drawing.Point(160, 28);
            this.lblDisplayFileName.Name = "lblDisplayFileName";
            this.lblDisplayFileName.Size = new System.Drawing.Size(0, 13);
            this.lblDisplayFileName.TabIndex = 28;
            // 
            // progressBar
            // 
            this.progressBar.Dock = System.Windows.Forms.DockStyle.Bottom;
            this.progressBar.Location = new System.Drawing.Point(3, 106);
            this.progressBar.Name = "progressBar";
            this.progressBar.Size = new System.Drawing.Size(733, 22);
            this.progressBar.TabIndex = 27;
            this.progressBar.Click += new System.EventHandler(this.progressBar_Click);
            // 
            // lblICSCount
            // 
            this.lblICSCount.AutoSize = true;
            this.lblICSCount.BackColor = System.Drawing.Color.Transparent;
            this.lblICSCount.Font = new System.Drawing.Font("Verdana", 8.25F, System.Drawing.FontStyle.Bold, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.lblICSCount.ForeColor = System.Drawing.Color.MidnightBlue;
            this.lblICSCount.Location = new System.Drawing.Point(23, 51);
            this.lblICSCount.Name = "lblICSCount";
            this.lblICSCount.Size = new System.Drawing.Size(118, 13);
            this.lblICSCount.TabIndex = 24;
            this.lblICSCount.Text = "ICS Count           :";
            // 
            // lblICSFileName
            // 
            this.lblICSFileName.AutoSize = true;
            this.lblICSFileName.BackColor = System.Drawing.Color.Transparent;
            this.lblICSFileName.Font = new System.Drawing.Font("Verdana", 8.25F, System.Drawing.FontStyle.Bold, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.lblICSFileName.ForeColor = System.Drawing.Color.MidnightBlue;
            this.lblICSFileName.Location = new System.Drawing.Point(23, 28);
            this.lblICSFileName.Name = "lblICSFileName";
            this.lblICSFileName.Size = new System.Drawing.Size(118, 13);
            this.lblICSFileName.TabIndex = 23;
            this.lblICSFileName.Text = "ICS File Name    :";
            // 
            // btnBrowseDetn
            // 
            this.btnBrowseDetn.BackColor = System.Drawing.Color.White;
            this.btnBrowseDetn.Font = new System.Drawing.Font("Verdana", 8.25F, System.Drawing.FontStyle.Bold, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.btnBrowseDetn.ForeColor = System.Drawing.Color.MidnightBlue;
            this.btnBrowseDetn.Location = new System.Drawing.Point(676, 81);
            this.btnBrowseDetn.Name = "btnBrowseDetn";
            this.btnBrowseDetn.Size = new System.Drawing.Size(93, 31);
            this.btnBrowseDetn.TabIndex = 19;
            this.btnBrowseDetn.Text = "Browse";
            this.btnBrowseDetn.UseVisualStyleBackColor = false;
            this.btnBrowseDetn.MouseLeave += new System.EventHandler(this.btnBrowseDetn_MouseLeave);
            this.btnBrowseDetn.MouseMove += new System.Windows.Forms.MouseEventHandler(this.btnBrowseDetn_MouseMove);
            this.btnBrowseDetn.Click += new System.EventHandler(this.btnBrowseDetn_Click);
            // 
            // btnBrowser
            // 
            this.btnBrowser.BackColor = System.Drawing.Color.White;
            this.btnBrowser.Font = new System.Drawing.Font("Verdana", 8.25F, System.Drawing.FontStyle.Bold, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.btnBrowser.ForeColor = System.Drawing.Color.MidnightBlue;
            this.btnBrowser.Location = new System.Drawing.Point(676, 31);
            this.btnBrowser.Name = "btnBrowser";
            this.btnBrowser.Size = new System.Drawing.Size(93, 30);
            this.btnBrowser.TabIndex = 18;
            this.btnBrowser.Text = "Browse";
            this.btnBrowser.UseVisualStyleBackColor = false;
            this.btnBrowser.MouseLeave += new System.EventHandler(this.btnBrowser_MouseLeave);
            this.btnBrowser.MouseMove += new System.Windows.Forms.MouseEventHandler(this.btnBrowser_MouseMove);
            this.btnBrowser.Click += new System.EventHandler(this.btnBrowser_Click);
            // 
            // txtDestinationPath
            // 
            this.txtDestinationPath.Font = new System.Drawing.Font("Verdana", 8.25F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.txtDestinationPath.ForeColor = System.Drawing.SystemColors.WindowText;
            this.txtDestinationPath.Location = new System.Drawing.Point(207, 86);
            this.txtDestinationPath.Name = "txtDestinationPath";
            this.txtDestinationPath.ReadOnly = true;
            this.txtDestinationPath.Size = new System.Drawing.Size(452, 21);
            this.txtDestinationPath.TabIndex = 17;
            this.txtDestinationPath.TextChanged += new System.EventHandler(this.txtDestinationPath_TextChanged);
            // 
            // lblSelectDestPath
            // 
            this.lblSelectDestPath.AutoSize = true;
            this.lblSelectDestPath.BackColor = System.Drawing.Color.Transparent;
            this.lblSelectDestPath.Font = new System.Drawing.Font("Verdana", 8.25F, System.Drawing.FontStyle.Bold, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.lblSelectDestPath.ForeColor = System.Drawing.Color.MidnightBlue;
            this.lblSelectDestPath.Location = new System.Drawing.Point(41, 89);
            this.lblSelectDestPath.Name = "lblSelectDestPath";
            this.lblSelectDestPath.Size = new System.Drawing.Size(162, 13);
            this.lblSelectDestPath.TabIndex = 16;
            this.lblSelectDestPath.Text = "Select Destination Path:";
            // 
            // lblSelectPstFile
            // 
            this.lblSelectPstFile.AutoSize = true;
            this.lblSelectPstFile.BackColor = System.Drawing.Color.Transparent;
            this.lblSelectPstFile.Font = new System.Drawing.Font("Verdana", 8.25F, System.Drawing.FontStyle.Bold, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.lblSelectPstFile.ForeColor = System.Drawing.Color.MidnightBlue;
            this.lblSelectPstFile.Location = new System.Drawing.Point(52, 36);
            this.lblSelectPstFile.Name = "lblSelectPstFile";
            this.lblSelectPstFile.Size = new System.Drawing.Size(151, 13);
            this.lblSelectPstFile.TabIndex = 10;
            this.lblSelectPstFile.Text = "Select Lotus File Path:";
            // 
            // txtFilePath
            // 
            this.txtFilePath.Font = new System.Drawing.Font("Verdana", 8.25F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.txtFilePath.ForeColor = System.Drawing.SystemColors.WindowText;
            this.txtFilePath.Location = new System.Drawing.Point(207, 36);
            this.txtFilePath.Name = "txtFilePath";
            this.txtFilePath.ReadOnly = true;
            this.txtFilePath.Size = new System.Drawing.Size(452, 21);
            this.txtFilePath.TabIndex = 11;
            this.txtFilePath.TextChanged += new System.EventHandler(this.txtFilePath_TextChanged);
            // 
            // bottomPanel
            // 
            this.bottomPanel.BackgroundImage = global::NSFCalendarToICS.Properties.Resources.back3;
            this.bottomPanel.Controls.Add(this.btnExport);
            this.bottomPanel.Controls.Add(this.btnCancel);
            this.bottomPanel.Dock = System.Windows.Forms.DockStyle.Bottom;
            this.bottomPanel.Location = new System.Drawing.Point(0, 380);
            this.bottomPanel.Name = "bottomPanel";
            this.bottomPanel.Size = new System.Drawing.Size(847, 55);
            this.bottomPanel.TabIndex = 1;
            // 
            // btnExport
            // 
            this.btnExport.BackColor = System.Drawing.Color.White;
            this.btnExport.Font = new System.Drawing.Font("Verdana", 8.25F, System.Drawing.FontStyle.Bold, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.btnExport.ForeColor = System.Drawing.Color.MidnightBlue;
            this.btnExport.Location = new System.Drawing.Point(287, 8);
            this.btnExport.Name = "btnExport";
            this.btnExport.Size = new System.Drawing.Size(125, 40);
            this.btnExport.TabIndex = 17;
            this.btnExport.Text = "Export";
            this.btnExport.UseVisualStyleBackColor = false;
            this.btnExport.MouseLeave += new System.EventHandler(this.btnExport_MouseLeave);
            this.btnExport.MouseMove += new System.Windows.Forms.MouseEventHandler(this.btnExport_MouseMove);
            this.btnExport.Click += new System.EventHandler(this.btnExport_Click);
            // 
            // btnCancel
            // 
            this.btnCancel.BackColor = System.Drawing.Color.White;
            this.btnCancel.Font = new System.Drawing.Font("Verdana", 8.25F, System.Drawing.FontStyle.Bold, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.btnCancel.ForeColor = System.Drawing.Color.MidnightBlue;
            this.btnCancel.Location = new System.Drawing.Point(428, 8);
            this.btnCancel.Name = "btnCancel";
            this.btnCancel.Size = new System.Drawing.Size(125, 40);
            this.btnCancel.TabIndex = 18;
            this.btnCancel.Text = "Cancel";
            this.btnCancel.UseVisualStyleBackColor = false;
            this.btnCancel.MouseLeave += new System.EventHandler(this.btnCancel_MouseLeave);
            this.btnCancel.MouseMove += new System.Windows.Forms.MouseEventHandler(this.btnCancel_MouseMove);
            this.btnCancel.Click += new System.EventHandler(this.btnCancel_Click);
            // 
            // topPanel
            // 
            this.topPanel.BackgroundImage = ((System.Drawing.Image)(resources.GetObject("topPanel.BackgroundImage")));
            this.topPanel.Controls.Add(this.lbleTop);
            this.topPanel.Dock = System.Windows.Forms.DockStyle.Top;
            this.topPanel.Location = new System.Drawing.Point(0, 0);
            this.topPanel.Name = "topPanel";
            this.topPanel.Size = new System.Drawing.Size(847, 39);
            this.topPanel.TabIndex = 0;
            // 
            // lbleTop
            // 
            this.lbleTop.AutoSize = true;
            this.lbleTop.BackColor = System.Drawing.Color.Transparent;
            this.lbleTop.Font = new System.Drawing.Font("Verdana", 8.25F, System.Drawing.FontStyle.Bold, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.lbleTop.ForeColor = System.Drawing.Color.White;
            this.lbleTop.Location = new System.Drawing.Point(15, 12);
            this.lbleTop.Name = "lbleTop";
            this.lbleTop.Size = new System.Drawing.Size(197, 13);
            this.lbleTop.TabIndex = 0;
            this.lbleTop.Text = "Export Lotus Calendar To ICS";
            // 
            // openSourceFileDialog
            // 
            this.openSourceFileDialog.FileName = "openFileDialog1";
            this.openSourceFileDialog.FileOk += new System.ComponentModel.CancelEventHandler(this.openSourceFileDialog_FileOk);
            // 
            // backgroundWorker
            // 
            this.backgroundWorker.WorkerReportsProgress = true;
            this.backgroundWorker.WorkerSupportsCancellation = true;
            this.backgroundWorker.DoWork += new System.ComponentModel.DoWorkEventHandler(this.backgroundWorker_DoWork);
            this.backgroundWorker.RunWorkerCompleted += new System.ComponentModel.RunWorkerCompletedEventHandler(this.backgroundWorker_RunWorkerCompleted);
            // 
            // MigrationOptionControls
            // 
            this.AutoScaleDimensions = new System.Drawing.SizeF(6F, 13F);
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
            this.Controls.Add(this.mainPanel);
            this.Controls.Add(this.bottomPanel);
            this.Controls.Add(this.topPanel);
            this.Name = "MigrationOptionControls";
            this.Size = new System.Drawing.Size(847, 435);
            this.mainPanel.ResumeLayout(false);
            this.mainPanel.PerformLayout();
            this.grpBxCountDetails.ResumeLayout(false);
            this.grpBxCountDetails.PerformLayout();
            this.bottomPanel.ResumeLayout(false);
            this.topPanel.ResumeLayout(false);
            this.topPanel.PerformLayout();
            this.ResumeLayout(false);
        }

        #endregion

        #region Methods

        #region Read Registry
        /// <summary>
        /// Reads the CurVer value under the "Lotus.NotesSession" key of HKEY_CLASSES_ROOT. The loop
        /// returns the data of the first value name GetValueNames reports and then stops, giving a
        /// string such as "Lotus.NotesSession.7.0" for loadDominoAssembly to switch on. A missing
        /// key leaves the result null, and any exception, including ToString on a null value, is
        /// logged and also yields null.
        /// </summary>
        public string readRegistry()
        {
            string lotusVer = null;
            string key = "Lotus.NotesSession\\CurVer";
            Microsoft.Win32.RegistryKey rKey;
            string[] keyNames;
            try
            {
                // OpenSubKey opens the key read-only and returns null when it does not exist,
                // which skips the loop and leaves the version null.
                rKey = Microsoft.Win32.Registry.ClassesRoot.OpenSubKey(key);
                if (rKey != null)
                {
                    keyNames = rKey.GetValueNames();
                    // Only the first value is wanted; the break makes the foreach act as "take the
                    // first one, if any".
                    foreach (string valueName in keyNames)
                    {
                        lotusVer = rKey.GetValue(valueName).ToString();
                        break;
                    }
                }

            }
            catch (Exception ex)
            {
                m_objLogFile.Error("MigrationOptionControls class -> readRegistry() : " + ex.Message);
                m_objLogFile.Error("Stack Strace :: " + ex.StackTrace);
            }
            return lotusVer;
        }
        #endregion

        #region LoadDominoAssembly
        /// <summary>
        /// Chooses Interop.Domino.dll under Assembly\&lt;version&gt; beside the executable from
        /// m_strLotusNotesVer: the 6.5, 6.53 and 7.0 ProgID strings have their own folders, and
        /// anything else, null included, uses Assembly\Default. It then finds the type named
        /// NotesSessionClass, creates an instance, casts it to the NotesSession type this class is
        /// compiled against, and initialises it. Any failure sets m_unableToLoadAss, is logged and
        /// shows the not-configured alert, but does not throw, so the caller carries on.
        /// </summary>
        private void loadDominoAssembly()
        {
            try
            {
                Assembly objAssembly = null;
                m_objLogFile.Error(" -> Lotus Notes Ver :: " + m_strLotusNotesVer);
                string assemblyPath = null;
                switch (m_strLotusNotesVer)
                {
                    case "Lotus.NotesSession.6.5":
                        assemblyPath = System.IO.Path.Combine(Application.StartupPath, @"Assembly\6.5\Interop.Domino.dll");
                        objAssembly = Assembly.LoadFrom(assemblyPath);
                        break;
                    case "Lotus.NotesSession.6.53":
                        assemblyPath = System.IO.Path.Combine(Application.StartupPath, @"Assembly\6.53\Interop.Domino.dll");
                        objAssembly = Assembly.LoadFrom(assemblyPath);
                        break;
                    case "Lotus.NotesSession.7.0":
                        assemblyPath = System.IO.Path.Combine(Application.StartupPath, @"Assembly\7.0\Interop.Domino.dll");
                        objAssembly = Assembly.LoadFrom(assemblyPath);
                        break;
                    default:
                        assemblyPath = System.IO.Path.Combine(Application.StartupPath, @"Assembly\Default\Interop.Domino.dll");
                        objAssembly = Assembly.LoadFrom(assemblyPath);
                        break;
                }
                // GetTypes can throw when some types of the loaded assembly fail to load; that
                // exception lands in the catch below like any other failure.
                System.Type[] types = objAssembly.GetTypes();

                Type objSessionType = null;
                foreach (Type type in types)
                {
                    // Matched by simple name only, so the namespace inside the loaded interop does
                    // not matter. When no type matches, objSessionType stays null and
                    // Activator.CreateInstance throws ArgumentNullException, which the catch
                    // handles.
                    if (type.Name == "NotesSessionClass")
                    {
                        objSessionType = type;
                        break;
                    }
                }
                _lotusNotesSession = (NotesSession)Activator.CreateInstance(objSessionType);
                // The session has to be initialised before StartConversion calls GetDatabase on
                // it.
                _lotusNotesSession.Initialize(null);
                m_unableToLoadAss = false;
            }
            catch (Exception ex)
            {

                // _lotusNotesSession is not cleared here. When the failure comes before the
                // assignment on a first run, it is still null, and that is what makes
                // StartConversion stop and restore the controls.
                m_unableToLoadAss = true;
                m_objLogFile.Error("FilterUsrCntrl class -> loadDominoAssembly() : " + ex.Message);
                m_objLogFile.Error("Stack Strace :: " + ex.StackTrace);
                PrinoVex.Gadgets.Util.ShowAlert("PrinoVex", "PrinoVex Lotus Calendar To ICS v1.0.0.0", "Lotus Notes is not properly Configured/Installed.", PrinoVex.Gadgets.Choice.OK, PrinoVex.Gadgets.IconType.ERROR);

            }
        }
        #endregion

        #region NSFCommonFunction

        /// <summary>
        /// Runs the three setup steps in the order they depend on: the version string chooses the
        /// assembly, and the assembly provides the session StartConversion needs. readRegistry and
        /// loadDominoAssembly catch their own errors, so StartConversion runs every time and
        /// decides by whether a session exists. It is called on the UI thread from btnExport_Click,
        /// so the window waits until the worker has been started or setup has failed.
        /// </summary>
        private void NsfCommonFunction()
        {
            try
            {
                m_strLotusNotesVer = readRegistry();
                loadDominoAssembly();
                StartConversion();
            }
            catch (Exception ex)
            {
                m_objLogFile.Info("in read registry");
                m_objLogFile.Error("MigrationOptionControls ->  NsfCommonFunction()  : " + ex.Message);
                m_objLogFile.Error("Stack Strace : " + ex.StackTrace);
            }
        }
        #endregion

        #region Migration Start Conversion

        /// <summary>
        /// Opens the database and starts the worker, or puts the controls back. Every path that
        /// ends without starting the worker calls restoreControls, because RunWorkerCompleted,
        /// which re-enables the menus after a normal export, only fires for a worker that actually
        /// ran. Exceptions, including RunWorkerAsync on a worker that is still busy, are shown in
        /// an alert and also restore the controls.
        /// </summary>
        public void StartConversion()
        {

            try
            {

                #region Checking for the Lotus Path
                // No alert on this path: loadDominoAssembly has already shown one when it failed.
                if (_lotusNotesSession == null)
                {
                    m_objLogFile.Error("[MigrationOptionControls Class] -> The Server Session is null.");
                    restoreControls();
                }
                #endregion
                else
                {

                    #region Reading The Source LotusNSF File
                    // When the database cannot be opened, the menus and Browse buttons are
                    // restored here, because RunWorkerCompleted never runs to do it.
                    _serverDatabase = _lotusNotesSession.GetDatabase("", m_strNSFPath, false);
                    // GetDatabase with an empty server name opens the file locally; a null result
                    // is reported to the user as a corrupted or encrypted file.
                    if (_serverDatabase == null)
                    {
                        m_objLogFile.Error("[MigrationOptionControls Class] -> The Server Database object is null.");
                        PrinoVex.Gadgets.Util.ShowAlert("PrinoVex", "PrinoVex Lotus Calendar To ICS v1.0.0.0", "Nsf File is Corrupted or Encrypted.", PrinoVex.Gadgets.Choice.OK, PrinoVex.Gadgets.IconType.INFORMATION);
                        restoreControls();
                        return;
                    }

                    #endregion

                    #region Creating the Attachment Folder

                    // The folder takes the NSF file name without its extension and sits under the
                    // application startup folder, not under the destination: a source file named
                    // team.nsf gives a folder named team there. The worker deletes this folder and
                    // everything in it after the export.
                    m_strAttachmentPath = System.IO.Path.Combine(Application.StartupPath, System.IO.Path.GetFileNameWithoutExtension(m_strNSFPath));
                    if (!(System.IO.Directory.Exists(m_strAttachmentPath)))
                    {
                        System.IO.Directory.CreateDirectory(m_strAttachmentPath);
                    }
                    #endregion

                    #region Application -> DoEvents()
                    // Processes pending window messages so the disabled buttons and menus are
                    // painted before the worker starts.
                    Application.DoEvents();
                    #endregion

                    #region Cehck and Run Background Process
                    // Returns at once; DoWork runs getCalenderTable on a thread-pool thread and
                    // RunWorkerCompleted later runs back on the UI thread.
                    backgroundWorker.RunWorkerAsync();
                    #endregion
                }
            }
            catch (Exception excpt)
            {
                m_objLogFile.Error("MigrationOptionControls ->  StartConversion() : " + excpt.Message);
                m_objLogFile.Error("Stack Strace : " + excpt.StackTrace);
                PrinoVex.Gadgets.Util.ShowAlert("PrinoVex", "PrinoVex Lotus Calendar To ICS v1.0.0.0", excpt.Message, PrinoVex.Gadgets.Choice.OK, PrinoVex.Gadgets.IconType.ERROR);
                restoreControls();
            }
        }
        #endregion

        #region Restore Controls

        /// <summary>
        /// Re-enables what btnExport_Click disabled when the export cannot start, so that another
        /// file or folder can be chosen.
        /// </summary>
        private void restoreControls()
        {
            objMainForm.Menu_Home.Enabled = true;
            objMainForm.menu_Open.Enabled = true;
            // Export stays disabled even here: a Browse click enables it again, so the user picks
            // a file or folder before retrying.
            btnExport.Enabled = false;
            btnBrowseDetn.Enabled = true;
            btnBrowser.Enabled = true;
            btnCancel.Enabled = true;
            objMainForm.filToolStripMenuItem.Enabled = true;
            objMainForm.Menu_Help.Enabled = true;
            objMainForm.Menu_Exit.Enabled = true;
            objMainForm.Menu_ContactSupport.Enabled = true;
            objMainForm.helpContentsToolStripMenuItem.Enabled = true;
            objMainForm.helpToolStripMenuItem.Enabled = true;
            // The buy menu is re-enabled only in the demo version, the same rule the completion
            // handler follows.
            if (!PrinoVex.Gadgets.Util.IsFullVersion())
            {
                objMainForm.buyOnline.Enabled = true;
            }
        }
        #endregion

        #region Get Calendar Entries from NSF

        /// <summary>
        /// Collects the export set and drives the per-document work on the worker thread, in four
        /// passes. First it walks the "($Meetings)" view and records each note ID; then it reopens
        /// each by ID and sorts it by ApptUNID into the unique list, the CSV report for a repeat,
        /// or the no-UNID list; then it exports each unique UNID; last it exports the no-UNID
        /// documents. Time zones are loaded first because createIcsFile looks them up for every
        /// file. Errors are logged per document or per pass.
        /// </summary>
        private void getCalenderTable(string p_strAttachmentPath)
        {
            try
            {
                getAllTimeZones();

                #region Migrate Calendar
                string strApptUNID = null;
                // Documents are read from this view name; when GetView gives null, all passes are
                // skipped and only the cleanup at the end runs.
                _CalendarView = _serverDatabase.GetView("($Meetings)");
                if (_CalendarView != null)
                {

                    _DocCalendar = _CalendarView.GetFirstDocument();
                    if (_DocCalendar != null)
                    {
                        int count = 0;
                        int len = 0;
                        ArrayList noteIds = null;
                        // The view's entry count is the upper bound for the walk, so the
                        // collection stops after that many IDs even if GetNextDocument would go
                        // on.
                        if (_CalendarView.AllEntries.Count > 0)
                        {
                            count = _CalendarView.AllEntries.Count;
                            noteIds = new ArrayList();
                            try
                            {
                                // Records the current note ID before moving on, and stops early
                                // when GetNextDocument returns null. With three documents A, B, C
                                // and a count of 3: A is added and B fetched, B is added and C
                                // fetched, then C is added and the next fetch is null, so all
                                // three IDs are kept.
                                while (len < count)
                                {

                                    noteIds.Add(_DocCalendar.NoteID);
                                    // The previous wrapper is kept until the next document has
                                    // been fetched, because GetNextDocument takes it as its
                                    // argument; only then is it released.
                                    NotesDocument prevCalDoc = _DocCalendar;
                                    _DocCalendar = _CalendarView.GetNextDocument(_DocCalendar);
                                    if (_DocCalendar == null)
                                    {
                                        break;
                                    }
                                    if (Marshal.IsComObject(prevCalDoc)) Marshal.ReleaseComObject(prevCalDoc);
                                    len++;
                                }
                            }
                            catch (Exception ex)
                            {
                                m_objLogFile.Error("getCalenderTable()-----[Calendar While Loop] :: " + ex.Message);
                                m_objLogFile.Error("Stack Strace :: " + ex.StackTrace);
                            }


                            // Releases the document still held when the loop stopped on the count
                            // rather than on a null fetch.
                            if (_DocCalendar != null && Marshal.IsComObject(_DocCalendar))
                            {
                                Marshal.ReleaseComObject(_DocCalendar);
                            }
                            _DocCalendar = null;

                            try
                            {
                                # region calculating duplicate entries
                                // Second pass: each recorded ID is reopened and its ApptUNID
                                // decides where it goes. A failure on one ID is logged and the
                                // loop moves on to the next ID.
                                for (int ix = 0; ix < noteIds.Count; ix++)
                                {
                                    try
                                    {
                                        _DocCalendar = _serverDatabase.GetDocumentByID(noteIds[ix].ToString());
                                        if (_DocCalendar != null)
                                        {
                                            string temp_ApptUNID = readCalendarAttribute(_DocCalendar, "ApptUNID");
                                            if (!string.IsNullOrEmpty(temp_ApptUNID))
                                            {
                                                // The first document with a given UNID is the one
                                                // exported; each later one is written to the CSV
                                                // report with its subject and counted as a
                                                // duplicate. Example: UNIDs X, Y, X give a unique
                                                // list of X and Y and a duplicate count of 1.
                                                if (!m_objRealCalEntries.Contains(temp_ApptUNID))
                                                {
                                                    m_objRealCalEntries.Add(temp_ApptUNID);
                                                }
                                                else
                                                {

                                                    string subject = readCalendarAttribute(_DocCalendar, "subject");
                                                    createcsv(temp_ApptUNID, subject);
                                                    m_duplcnt = m_duplcnt + 1;
                                                }

                                            }

                                            else
                                            {
                                                // Documents without a UNID keep their note ID for
                                                // the fourth pass. The document is fetched again by
                                                // the same ID and the first wrapper released; the
                                                // fresh one is released just below.
                                                m_objIdCALEntries.Add(_DocCalendar.NoteID);
                                                NotesDocument noUnidCalDoc = _DocCalendar;
                                                _DocCalendar = _serverDatabase.GetDocumentByID(_DocCalendar.NoteID);
                                                if (Marshal.IsComObject(noUnidCalDoc)) Marshal.ReleaseComObject(noUnidCalDoc);
                                            }


                                        }
                                        if (_DocCalendar != null && Marshal.IsComObject(_DocCalendar))
                                        {
                                            Marshal.ReleaseComObject(_DocCalendar);
                                        }
                                        _DocCalendar = null;
                                    }
                                    catch (Exception ex)
                                    {
                                        m_objLogFile.Error("getCalenderTable()->[Inside ForLoop-GetCalId Calculating duplicate entries]" + ex.Message);
                                        m_objLogFile.Error("Stack Strace ::" + ex.StackTrace);
                                    }
                                }
                                #endregion

                                // Fixed from here on, since the export passes below only read the
                                // unique list.
                                m_iRealCalEntries = m_objRealCalEntries.Count;
                                m_objLogFile.Info("Duplicates " + m_duplcnt);
                                # region unique entries
                                for (int j = 0; j < m_objRealCalEntries.Count; j++)
                                {
                                    // Demo limit: once 15 documents have been handed on, the whole
                                    // method returns, so with 20 unique UNIDs only the first 15
                                    // are processed and the no-UNID pass never runs.
                                    if (!PrinoVex.Gadgets.Util.IsFullVersion())
                                    {
                                        if (m_ICSCount >= 15)
                                        {
                                            return;
                                        }
                                    }
                                    strApptUNID = m_objRealCalEntries[j].ToString();
                                    if (!string.IsNullOrEmpty(strApptUNID))
                                    {
                                        _DocCalendar = _serverDatabase.GetDocumentByUNID(strApptUNID);
                                    }
                                    if (_DocCalendar != null)
                                    {
                                        addCalendarTableData(_DocCalendar, j);
                                        // Counted once the document is handed on, whether or not
                                        // addCalendarTableData writes a file for it, so a document
                                        // with another Form value still uses up part of the demo
                                        // limit.
                                        m_ICSCount++;
                                    }
                                    else
                                    {
                                        m_objLogFile.Error("calendar document empty at entry" + j);
                                    }
                                }


                                #endregion

                                #region No ApptUNID
                                // Fourth pass: documents without ApptUNID are reopened by note ID
                                // and exported; their ICS files get an empty UID line. The demo
                                // limit is checked against the same counter as the unique pass, so
                                // entries exported there count here too.
                                for (int j = 0; j < m_objIdCALEntries.Count; j++)
                                {
                                    if (!PrinoVex.Gadgets.Util.IsFullVersion())
                                    {
                                        if (m_ICSCount >= 15)
                                        {
                                            return;
                                        }
                                    }
                                    _DocCalendar = _serverDatabase.GetDocumentByID(m_objIdCALEntries[j].ToString());

                                    if (_DocCalendar != null)
                                    {
                                        readCalendarAttribute(_DocCalendar, "ApptUNID");
                                        addCalendarTableData(_DocCalendar, j);
                                        m_ICSCount++;
                                    }
                                    else
                                    {
                                        m_objLogFile.Error("calendar document empty at entry" + j);
                                    }
                                }

                                #endregion
                            }
                            catch (Exception ex)
                            {
                                m_objLogFile.Error("getCalenderTable()->[Calendar For Loop] ::" + ex.Message);
                                m_objLogFile.Error("Stack Strace ::" + ex.StackTrace);
                            }
                        }

                        
                    }
                }

                #endregion
            }
            #region Outer Catch

            catch (Exception Ex)
            {
                m_objLogFile.Error("Message::" + Ex.Message);
                m_objLogFile.Error("Stack Trace::" + Ex.StackTrace);
            }

            #endregion

            // Final release of whichever document and view wrappers are still referenced, so the
            // Notes COM objects are freed on the worker thread that used them.
            if (_DocCalendar != null && Marshal.IsComObject(_DocCalendar))
            {
                Marshal.ReleaseComObject(_DocCalendar);
            }
            _DocCalendar = null;
            if (_CalendarView != null && Marshal.IsComObject(_CalendarView))
            {
                Marshal.ReleaseComObject(_CalendarView);
            }
            _CalendarView = null;
        }

        #endregion

        #region  Create Table and Add Data

        /// <summary>
        /// Appends one duplicate row to the CSV report in the destination folder. On the first call
        /// it chooses the first free name among Migration.csv, Migration1.csv, Migration2.csv and
        /// so on, then writes a title line and the Appunid,Subject header. Each call opens, flushes
        /// and closes its own writer, so the file is complete on disk after every row. Errors are
        /// logged with the stack trace only and never reach the duplicate scan.
        /// </summary>
        public void createcsv(string Appunid, string subject)
        {
            int dup_cnt = 0;

            try
            {

                if (!m_boolfilecreated)
                {

                    f_strfilepath = m_strPathToSave + "\\Migration.csv";
                    // Example: with Migration.csv and Migration1.csv present, dup_cnt goes to 1,
                    // finds Migration1.csv taken, goes to 2 and settles on Migration2.csv.
                    while (System.IO.File.Exists(f_strfilepath))
                    {
                        f_strfilepath = m_strPathToSave + "\\Migration" + ++dup_cnt + ".csv";
                    }
                }
                // The true argument opens the file for appending and creates it when it does not
                // exist yet.
                m_filestreamwriter = new StreamWriter(f_strfilepath, true);

                if (!m_boolfilecreated)
                {
                    m_filestreamwriter.WriteLine("Duplicate Calendar Entries");
                    m_filestreamwriter.WriteLine("Appunid,Subject");
                    m_boolfilecreated = true;
                }
                // The subject is quoted as CSV does, with inner quotes doubled, so a subject that
                // contains a comma stays in one column.
                m_filestreamwriter.WriteLine(Appunid + ",\"" + ("" + subject).Replace("\"", "\"\"") + "\"");
                m_filestreamwriter.Flush();  // brute force writing
                m_filestreamwriter.Close();
            }
            catch (Exception ex)
            {
                m_objLogFile.Error("createcsv error" + ex.StackTrace);

            }

        }
        /// <summary>
        /// Builds an empty table whose column order is the contract for the positional Rows.Add in
        /// addCalendarTableData: inserting, removing or reordering a column here shifts every later
        /// value into the wrong column there. DateTime columns receive DateTime.MinValue rather
        /// than DBNull for missing dates, and RepeatFor and AlarmOffset are int columns. A new
        /// table is built for every document.
        /// </summary>
        private DataTable createCalendarTable()
        {
            DataTable Table = new DataTable();
            try
            {
                Table.Columns.Add("Parent_Id", typeof(int));
                Table.Columns.Add("DeliveryPriority", typeof(string));
                Table.Columns.Add("Folder_Name", typeof(string));
                Table.Columns.Add("Folder_Path", typeof(string));
                Table.Columns.Add("AppointmentType", typeof(string));
                Table.Columns.Add("ApptUNID", typeof(string));
                Table.Columns.Add("Body", typeof(string));
                Table.Columns.Add("bodyFormat", typeof(string));
                Table.Columns.Add("DispDuration", typeof(string));
                Table.Columns.Add("dispDuration_1", typeof(string));
                Table.Columns.Add("dispRepeatAdjust", typeof(string));
                Table.Columns.Add("dispRepeatDateList", typeof(string));
                Table.Columns.Add("dispRepeateDates", typeof(string));
                Table.Columns.Add("dispRepeateText", typeof(string));
                Table.Columns.Add("dispRestrictAttendence", typeof(string));
                Table.Columns.Add("Encrypt", typeof(string));
                Table.Columns.Add("EndDate", typeof(DateTime));
                Table.Columns.Add("EndDateTime", typeof(DateTime));
                Table.Columns.Add("EndTimeZone", typeof(string));
                Table.Columns.Add("EnterBlindCopyTo", typeof(string));
                Table.Columns.Add("EnterCopyTo", typeof(string));
                Table.Columns.Add("EnterSendTo", typeof(string));
                Table.Columns.Add("Form", typeof(string));
                Table.Columns.Add("From", typeof(string));
                Table.Columns.Add("Location", typeof(string));
                Table.Columns.Add("Notes", typeof(string));
                Table.Columns.Add("OnlineLocation", typeof(string));
                Table.Columns.Add("OnlineMeeting", typeof(string));
                Table.Columns.Add("OnlinePlace", typeof(string));
                Table.Columns.Add("OrgConfidential", typeof(string));
                Table.Columns.Add("StartDate", typeof(DateTime));
                // Named in upper case here; createIcsFile reads it as "StartDateTime", which
                // DataTable resolves through its case-insensitive match when no exact name exists.
                Table.Columns.Add("STARTDATETIME", typeof(DateTime));
                Table.Columns.Add("StartTime", typeof(DateTime));
                Table.Columns.Add("StartTimeZone", typeof(string));
                Table.Columns.Add("AltFYINames", typeof(string));
                Table.Columns.Add("AltOptionalNames", typeof(string));
                Table.Columns.Add("AltRequiredNames", typeof(string));
                Table.Columns.Add("UpdateSeq", typeof(string));
                Table.Columns.Add("BlindCopyTo", typeof(string));
                Table.Columns.Add("CopyTo", typeof(string));
                Table.Columns.Add("DeliveryReport", typeof(string));
                Table.Columns.Add("dispRepeateDateList", typeof(string));
                Table.Columns.Add("dispNum", typeof(string));
                Table.Columns.Add("EndTime", typeof(DateTime));
                Table.Columns.Add("INetBlindCopyTo", typeof(string));
                Table.Columns.Add("INetCopyTo", typeof(string));
                Table.Columns.Add("INetSendTo ", typeof(string));
                Table.Columns.Add("IsExternal", typeof(string));
                Table.Columns.Add("MeetingPassword", typeof(string));
                Table.Columns.Add("MeetingType", typeof(string));
                Table.Columns.Add("OrgRepeat", typeof(string));
                Table.Columns.Add("Presenters", typeof(string));
                Table.Columns.Add("RepeatAdjust", typeof(string));
                Table.Columns.Add("RepeatFor", typeof(int));
                Table.Columns.Add("RepeatForUnit", typeof(string));
                Table.Columns.Add("RepeatHow", typeof(string));
                Table.Columns.Add("RepeatInterval", typeof(string));
                Table.Columns.Add("Repeats", typeof(string));
                Table.Columns.Add("RepeatStartDate", typeof(DateTime));
                Table.Columns.Add("RepeatUnit", typeof(string));
                Table.Columns.Add("RepeatUntil", typeof(DateTime));
                Table.Columns.Add("RepeatWeekends", typeof(string));
                Table.Columns.Add("SendTo", typeof(string));
                Table.Columns.Add("Attachments", typeof(string));
                Table.Columns.Add("LastDate", typeof(DateTime));
                Table.Columns.Add("CalendarStartDateTime", typeof(DateTime));
                Table.Columns.Add("CalendarEndDateTime", typeof(DateTime));
                Table.Columns.Add("RepeatInstStartDateTime", typeof(DateTime));
                Table.Columns.Add("RepeatInstEndDateTime", typeof(DateTime));
                Table.Columns.Add("AlarmSet", typeof(string));
                Table.Columns.Add("AlarmOffset", typeof(int));
                Table.Columns.Add("Category", typeof(string));
                Table.Columns.Add("PublicAccess", typeof(string));
                Table.Columns.Add("Subject", typeof(string));
                Table.Columns.Add("BusyPriority", typeof(string));
                Table.Columns.Add("Chair", typeof(string));

            }
            catch (Exception ex)
            {
                m_objLogFile.Error("MigrationOptionControls class -> createCalendarTable() :  On " + ex.StackTrace + ex.Message);
            }
            return Table;
        }
        /// <summary>
        /// Turns one Notes calendar document into a one-row table and hands it to createIcsFile.
        /// Only documents whose first Form value is "Appointment" or "Notice" are converted; any
        /// other Form is skipped without a log line. Multi-value name and category items are
        /// flattened to delimited strings, dates fall back to DateTime.MinValue, and an exception
        /// anywhere skips the document after logging. The finally block releases the document's COM
        /// wrapper. p_ICSCount is passed straight through to createIcsFile.
        /// </summary>
        private void addCalendarTableData(NotesDocument p_DocCalendar, int p_ICSCount)
        {
            string l_strAttachmentPath = m_strAttachmentPath;

            #region Variables
            DateTime dtCalendarEndDateTime = DateTime.MinValue;
            DateTime dtCalendarStartDateTime = DateTime.MinValue;
            DateTime dtRepeatInstStartDateTime = DateTime.MinValue;
            DateTime dtRepeatInstEndDateTime = DateTime.MinValue;
            DateTime dtCalRepeatUntil = DateTime.MinValue;
            #endregion
            #region Add Calendar
            if (p_DocCalendar != null)
            {
                    try
                    {
                        // String == compares case-sensitively, so only these two exact spellings
                        // pass.
                        if (p_DocCalendar.GetItemValue("Form")[0].ToString() == "Appointment" ||
                            p_DocCalendar.GetItemValue("Form")[0].ToString() == "Notice")
                        {
                            string l_strNoticeType = readCalendarAttribute(p_DocCalendar, "NOTICETYPE");
                            string l_strCalBody = readCalendarAttribute(p_DocCalendar, "Body");
                            // Every body is labelled plain text; createIcsFile writes the Body
                            // value as text regardless of this label.
                            string l_strCalBodyFormat = "Plain Text";
                            string l_strCalAppTypevar = readCalendarAttribute(p_DocCalendar, "AppointmentType");
                            string l_strappuuid = readCalendarAttribute(p_DocCalendar, "ApptUNID");

                            string l_strCalOrgConfidential = readCalendarAttribute(p_DocCalendar, "OrgConfidential");
                            string l_strCategory = null;
                            string strFullCategory = null;
                            string strIndividualCategory = null;
                            strFullCategory = "";
                            // Categories are joined with commas, skipping empty values: ["Work",
                            // "", "Travel"] gives "Work,Travel", and a list of only empty values
                            // gives "". When the first value is not a string, the else branch
                            // stores null for the category.
                            if (p_DocCalendar.GetItemValue("Categories").Length > 0)
                            {
                                strFullCategory = p_DocCalendar.GetItemValue("Categories").GetValue(0) as string;
                                if (strFullCategory != null)
                                {
                                    for (int i = 0; i < p_DocCalendar.GetItemValue("Categories").Length; i++)
                                    {
                                        strIndividualCategory = p_DocCalendar.GetItemValue("Categories").GetValue(i) as string;
                                        if (strIndividualCategory != null && strIndividualCategory != "")
                                        {
                                            l_strCategory = l_strCategory + strIndividualCategory + ",";
                                        }
                                    }
                                    if (l_strCategory != null && l_strCategory != "")
                                    {
                                        l_strCategory = l_strCategory.Remove(l_strCategory.Length - 1);
                                    }
                                    else
                                    {
                                        l_strCategory = "";
                                    }
                                }
                                else
                                {
                                    l_strCategory = p_DocCalendar.GetItemValue("Categories").GetValue(0) as string;
                                }
                            }
                            else
                            {
                                l_strCategory = "";
                            }

                            // The chair comes from AltChair; createIcsFile turns this text into
                            // the ORGANIZER line.
                            string l_strChair = readCalendarAttribute(p_DocCalendar, "AltChair");
                            string l_strPublicAccess = readCalendarAttribute(p_DocCalendar, "$PublicAccess");
                            string l_strBusyPriority = readCalendarAttribute(p_DocCalendar, "$BusyPriority");
                            string l_strSubject = readCalendarAttribute(p_DocCalendar, "Subject");
                            string l_strConferenceCallInfo = readCalendarAttribute(p_DocCalendar, "ConferenceCallInfo");
                            string l_strDispAlarms = readCalendarAttribute(p_DocCalendar, "dispAlarms");
                            string l_strDispAlarmsRd = readCalendarAttribute(p_DocCalendar, "dispAlarmsRd");
                            string l_strDispAppointmentType = readCalendarAttribute(p_DocCalendar, "dispAppointmentType");

                            string l_strCalDispDuration = readCalendarAttribute(p_DocCalendar, "DispDuration");
                            string l_strCalDispDuration1 = readCalendarAttribute(p_DocCalendar, "dispDuration_1");
                            string l_strCalDispRepAdjust = readCalendarAttribute(p_DocCalendar, "dispRepeatAdjust");
                            string l_strCalDispRepDateList = readCalendarAttribute(p_DocCalendar, "dispRepeatDateList");
                            string l_strCalDispRepeateDates = readCalendarAttribute(p_DocCalendar, "dispRepeateDates");
                            string l_strCalDispRepeateText = readCalendarAttribute(p_DocCalendar, "dispRepeateText");
                            string l_strCalDispRestrictAttendence = readCalendarAttribute(p_DocCalendar, "dispRestrictAttendence");
                            string l_strCalEncrypt = readCalendarAttribute(p_DocCalendar, "Encrypt");

                            string l_strCalEndTimeZone = readCalendarAttribute(p_DocCalendar, "EndTimeZone").ToString();
                            string l_strCalEnterBlindCopyTo = readCalendarAttribute(p_DocCalendar, "EnterBlindCopyTo");
                            string l_strCalEnterCopyTo = readCalendarAttribute(p_DocCalendar, "EnterCopyTo");
                            string l_strCalEnterSendTo = readCalendarAttribute(p_DocCalendar, "EnterSendTo");
                            string l_strCalForm = readCalendarAttribute(p_DocCalendar, "Form");
                            string l_strCalFrom = readCalendarAttribute(p_DocCalendar, "From");
                            string l_strCalNotes = readCalendarAttribute(p_DocCalendar, "Notes");
                            string l_strCalOnlineLocation = readCalendarAttribute(p_DocCalendar, "OnlineLocation");
                            string l_strCalOnlineMeeting = readCalendarAttribute(p_DocCalendar, "OnlineMeeting");
                            string l_strCalOnlinePlace = readCalendarAttribute(p_DocCalendar, "OnlinePlace");
                            string l_strCalResources = readCalendarAttribute(p_DocCalendar, "Resources");
                            string l_strCalReturnReceipt = readCalendarAttribute(p_DocCalendar, "ReturnReceipt");
                            string l_strCalAltFYINames = null;
                            string strFYINames = null;
                            string strIndFYINames = null;
                            // FYI names are joined with semicolons, which createIcsFile splits
                            // again to write one ATTENDEE line per name: ["A", "", "B"] gives
                            // "A;B". A first value that is not a string gives null.
                            if (p_DocCalendar.GetItemValue("AltFYINames").Length > 0)
                            {
                                strFYINames = p_DocCalendar.GetItemValue("AltFYINames").GetValue(0) as string;
                                if (strFYINames != null)
                                {
                                    for (int i = 0; i < p_DocCalendar.GetItemValue("AltFYINames").Length; i++)
                                    {
                                        strIndFYINames = p_DocCalendar.GetItemValue("AltFYINames").GetValue(i) as string;
                                        if (strIndFYINames != null && strIndFYINames != "")
                                        {
                                            l_strCalAltFYINames = l_strCalAltFYINames + strIndFYINames + ";";
                                        }
                                    }
                                    if (l_strCalAltFYINames != null && l_strCalAltFYINames != "")
                                    {
                                        l_strCalAltFYINames = l_strCalAltFYINames.Remove(l_strCalAltFYINames.Length - 1);
                                    }
                                    else
                                    {
                                        l_strCalAltFYINames = "";
                                    }
                                }
                                else
                                {
                                    l_strCalAltFYINames = p_DocCalendar.GetItemValue("AltFYINames").GetValue(0) as string;
                                }
                            }
                            else
                            {
                                l_strCalAltFYINames = "";
                            }

                            string l_strCalAltOptionalNames = null;
                            string strOptionalNames = null;
                            string strIndOptionalNames = null;
                            // Optional names follow the same joining rules as the FYI names above,
                            // and become ATTENDEE lines with the optional role.
                            if (p_DocCalendar.GetItemValue("AltOptionalNames").Length > 0)
                            {
                                strOptionalNames = p_DocCalendar.GetItemValue("AltOptionalNames").GetValue(0) as string;
                                if (strOptionalNames != null)
                                {
                                    for (int i = 0; i < p_DocCalendar.GetItemValue("AltOptionalNames").Length; i++)
                                    {
                                        strIndOptionalNames = p_DocCalendar.GetItemValue("AltOptionalNames").GetValue(i) as string;
                                        if (strIndOptionalNames != null && strIndOptionalNames != "")
                                        {
                                            l_strCalAltOptionalNames = l_strCalAltOptionalNames + strIndOptionalNames + ";";
                                        }
                                    }
                                    if (l_strCalAltOptionalNames != null && l_strCalAltOptionalNames != "")
                                    {
                                        l_strCalAltOptionalNames = l_strCalAltOptionalNames.Remove(l_strCalAltOptionalNames.Length - 1);
                                    }
                                    else
                                    {
                                        l_strCalAltOptionalNames = "";
                                    }
                                }
                                else
                                {
                                    l_strCalAltOptionalNames = p_DocCalendar.GetItemValue("AltOptionalNames").GetValue(0) as string;
                                }

                            }
                            else
                            {
                                l_strCalAltOptionalNames = "";
                            }
                            string l_strCalAltRequiredNames = null;
                            string strRequiredNames = null;
                            string strIndRequiredNames = null;
                            if (p_DocCalendar.GetItemValue("AltRequiredNames").Length > 0)
                            {
                                strRequiredNames = p_DocCalendar.GetItemValue("AltRequiredNames").GetValue(0) as string;
                                // Unlike the two lists above, an empty first value also goes to
                                // the else branch, which keeps that empty value; the check below
                                // then falls back to RequiredAttendees.
                                if (strRequiredNames != null && strRequiredNames != "")
                                {
                                    for (int i = 0; i < p_DocCalendar.GetItemValue("AltRequiredNames").Length; i++)
                                    {
                                        strIndRequiredNames = p_DocCalendar.GetItemValue("AltRequiredNames").GetValue(i) as string;
                                        if (strIndRequiredNames != null && strIndRequiredNames != "")
                                        {
                                            l_strCalAltRequiredNames = l_strCalAltRequiredNames + strIndRequiredNames + ";";
                                        }
                                    }
                                    if (l_strCalAltRequiredNames != null && l_strCalAltRequiredNames != "")
                                    {
                                        l_strCalAltRequiredNames = l_strCalAltRequiredNames.Remove(l_strCalAltRequiredNames.Length - 1);
                                    }
                                    else
                                    {
                                        l_strCalAltRequiredNames = "";
                                    }
                                }
                                else
                                {
                                    l_strCalAltRequiredNames = p_DocCalendar.GetItemValue("AltRequiredNames").GetValue(0) as string;
                                }
                            }
                            // When AltRequiredNames produced nothing, RequiredAttendees is joined
                            // the same way instead, so a document with only that item still gets
                            // required ATTENDEE lines.
                            if (l_strCalAltRequiredNames == "" || l_strCalAltRequiredNames == null)
                            {
                                if (p_DocCalendar.GetItemValue("RequiredAttendees").Length > 0)
                                {
                                    strRequiredNames = p_DocCalendar.GetItemValue("RequiredAttendees").GetValue(0) as string;
                                    if (strRequiredNames != null)
                                    {
                                        for (int i = 0; i < p_DocCalendar.GetItemValue("RequiredAttendees").Length; i++)
                                        {
                                            strIndRequiredNames = p_DocCalendar.GetItemValue("RequiredAttendees").GetValue(i) as string;
                                            if (strIndRequiredNames != null && strIndRequiredNames != "")
                                            {
                                                l_strCalAltRequiredNames = l_strCalAltRequiredNames + strIndRequiredNames + ";";
                                            }
                                        }
                                        if (l_strCalAltRequiredNames != null && l_strCalAltRequiredNames != "")
                                        {
                                            l_strCalAltRequiredNames = l_strCalAltRequiredNames.Remove(l_strCalAltRequiredNames.Length - 1);
                                        }
                                        else
                                        {
                                            l_strCalAltRequiredNames = "";
                                        }
                                    }
                                    else
                                    {
                                        l_strCalAltRequiredNames = p_DocCalendar.GetItemValue("RequiredAttendees").GetValue(0) as string;
                                    }
                                }
                            }
                            string l_strCalBlindCopyTo = readCalendarAttribute(p_DocCalendar, "BlindCopyTo");
                            string l_strCalCopyTo = readCalendarAttribute(p_DocCalendar, "CopyTo");
                            string l_strCalDeliveryReport = readCalendarAttribute(p_DocCalendar, "DeliveryReport");
                            string l_strCalDispRepeateDateList = readCalendarAttribute(p_DocCalendar, "dispRepeateDateList");
                            string l_strCalDispNum = readCalendarAttribute(p_DocCalendar, "dispNum");
                            string l_strCalINetBlindCopyTo = readCalendarAttribute(p_DocCalendar, "INetBlindCopyTo");
                            string l_strCalINetCopyTo = readCalendarAttribute(p_DocCalendar, "INetCopyTo");
                            string l_strCalINetSendTo = readCalendarAttribute(p_DocCalendar, "INetSendTo");
                            string l_strCalIsExternal = readCalendarAttribute(p_DocCalendar, "IsExternal");
                            string l_strCalMeetingPassword = readCalendarAttribute(p_DocCalendar, "MeetingPassword");
                            string l_strCalMeetingType = readCalendarAttribute(p_DocCalendar, "MeetingType");
                            string l_strCalOrgRepeat = readCalendarAttribute(p_DocCalendar, "OrgRepeat");
                            string l_strCalPresenters = readCalendarAttribute(p_DocCalendar, "Presenters");
                            string l_strCalRepeatAdjust = "";
                            string strRepeatAdjust = "";
                            // RepeatAdjust values are joined with semicolons and the trailing one
                            // trimmed: ["1", "3"] gives "1;3". createIcsFile splits this again for
                            // BYDAY, and a semicolon in it also switches off the RRULE for monthly
                            // units.
                            for (int i = 0; i < p_DocCalendar.GetItemValue("RepeatAdjust").Length; i++)
                            {
                                strRepeatAdjust = p_DocCalendar.GetItemValue("RepeatAdjust").GetValue(i) as string;
                                if (strRepeatAdjust != null && strRepeatAdjust != "")
                                {
                                    l_strCalRepeatAdjust = l_strCalRepeatAdjust + strRepeatAdjust + ";";
                                }
                            }
                            if (l_strCalRepeatAdjust != null && l_strCalRepeatAdjust != "")
                            {
                                l_strCalRepeatAdjust = l_strCalRepeatAdjust.TrimEnd(';');

                            }
                            string l_strCalRepeatForUnit = readCalendarAttribute(p_DocCalendar, "RepeatForUnit");
                            string l_strCalRepeatHow = readCalendarAttribute(p_DocCalendar, "RepeatHow");
                            string l_strCalRepeatInterval = readCalendarAttribute(p_DocCalendar, "RepeatInterval");
                            string l_strCalRepeats = readCalendarAttribute(p_DocCalendar, "Repeats");
                            // Repeats falls back to OrgRepeat when empty; only the text "1" makes
                            // createIcsFile write an RRULE.
                            if (l_strCalRepeats == "" || l_strCalRepeats == null)
                            {
                                l_strCalRepeats = readCalendarAttribute(p_DocCalendar, "OrgRepeat");
                            }

                            string l_strCalRepeatUnit = readCalendarAttribute(p_DocCalendar, "RepeatUnit");
                            string l_strCalRepeatWeekends = readCalendarAttribute(p_DocCalendar, "RepeatWeekends");
                            string l_strCalSendTo = readCalendarAttribute(p_DocCalendar, "SendTo");
                            string l_strCalLocation = readCalendarAttribute(p_DocCalendar, "Location");
                            string l_strCalUpdateSeq = readCalendarAttribute(p_DocCalendar, "UpdateSeq");

                            DateTime dtCalEndDate = DateTime.MinValue;
                            DateTime dtCalStartTime = DateTime.MinValue;
                            DateTime dtCalEndTime = DateTime.MinValue;
                            DateTime dtCalStartDateTime = DateTime.MinValue;
                            DateTime dtCalEndDateTime = DateTime.MinValue;
                            DateTime dtCalRepeatStartDate = DateTime.MinValue;
                            DateTime dtCalLastDate = DateTime.MinValue;
                            string l_strCalStartTimeZone = null;

                            // StartTimeZone and EndTimeZone are kept as raw text; createIcsFile
                            // splits them on "ZN=" to get the zone names it looks up.
                            l_strCalStartTimeZone = readCalendarAttribute(p_DocCalendar, "StartTimeZone");

                            DateTime dtCalStartDate = DateTime.MinValue;
                            int iCalCalenderDateTime = 0;
                            int iCalRepeatInstanceDates = 0;


                            // CalendarDateTime's first value becomes the calendar start and its
                            // last value the end: with three values the second index is 2, and
                            // with one value both ends read the same value. A DBNull or empty
                            // value leaves DateTime.MinValue; any other value is cast to DateTime,
                            // and a value of another type throws and skips the document.
                            if (!p_DocCalendar.GetItemValue("CalendarDateTime")[0].Equals(System.DBNull.Value))
                            {
                                if (!string.IsNullOrEmpty(p_DocCalendar.GetItemValue("CalendarDateTime")[0].ToString()))
                                {
                                    dtCalendarStartDateTime = (DateTime)p_DocCalendar.GetItemValue("CalendarDateTime")[0];


                                }
                                else if (p_DocCalendar.GetItemValue("CalendarDateTime")[0].ToString() == null)
                                {
                                    dtCalendarStartDateTime = DateTime.MinValue;
                                }
                                else
                                {
                                    dtCalendarStartDateTime = DateTime.MinValue;
                                }
                            }
                            // Length - 1 selects the last value of the item for the end date-time.
                            iCalCalenderDateTime = p_DocCalendar.GetItemValue("CalendarDateTime").Length;
                            iCalCalenderDateTime = iCalCalenderDateTime - 1;
                            if (!p_DocCalendar.GetItemValue("CalendarDateTime")[iCalCalenderDateTime].Equals(System.DBNull.Value))
                            {
                                if (!string.IsNullOrEmpty(p_DocCalendar.GetItemValue("CalendarDateTime")[iCalCalenderDateTime].ToString()))
                                {
                                    dtCalendarEndDateTime = (DateTime)p_DocCalendar.GetItemValue("CalendarDateTime")[iCalCalenderDateTime];
                                }
                                else if (p_DocCalendar.GetItemValue("CalendarDateTime")[iCalCalenderDateTime].ToString() == null)
                                {
                                    dtCalendarEndDateTime = DateTime.MinValue;
                                }
                                else
                                {
                                    dtCalendarEndDateTime = DateTime.MinValue;
                                }
                            }

                            // RepeatInstanceDates gives the first and last instance in the same
                            // way as CalendarDateTime above, with the same DBNull and empty-text
                            // rules.
                            iCalRepeatInstanceDates = 0;
                            if (!p_DocCalendar.GetItemValue("RepeatInstanceDates")[0].Equals(System.DBNull.Value))
                            {
                                if (!string.IsNullOrEmpty(p_DocCalendar.GetItemValue("RepeatInstanceDates")[0].ToString()))
                                {
                                    dtRepeatInstStartDateTime = (DateTime)p_DocCalendar.GetItemValue("RepeatInstanceDates")[0];
                                }
                                else if (p_DocCalendar.GetItemValue("RepeatInstanceDates")[0].ToString() == null)
                                {
                                    dtRepeatInstStartDateTime = DateTime.MinValue;
                                }
                                else
                                {
                                    dtRepeatInstStartDateTime = DateTime.MinValue;
                                }
                            }
                            iCalRepeatInstanceDates = p_DocCalendar.GetItemValue("RepeatInstanceDates").Length;
                            iCalRepeatInstanceDates = iCalRepeatInstanceDates - 1;
                            if (!p_DocCalendar.GetItemValue("RepeatInstanceDates")[iCalRepeatInstanceDates].Equals(System.DBNull.Value))
                            {
                                if (!string.IsNullOrEmpty(p_DocCalendar.GetItemValue("RepeatInstanceDates")[iCalRepeatInstanceDates].ToString()))
                                {
                                    dtRepeatInstEndDateTime = (DateTime)p_DocCalendar.GetItemValue("RepeatInstanceDates")[iCalRepeatInstanceDates];
                                }
                                else if (p_DocCalendar.GetItemValue("RepeatInstanceDates")[iCalRepeatInstanceDates].ToString() == null)
                                {
                                    dtRepeatInstEndDateTime = DateTime.MinValue;
                                }
                                else
                                {
                                    dtRepeatInstEndDateTime = DateTime.MinValue;
                                }
                            }


                            // lastDate, RepeatUntil and RepeatStartDate each take only their first
                            // value, with the same DBNull and empty-text rules as above.
                            if (!p_DocCalendar.GetItemValue("lastDate")[0].Equals(System.DBNull.Value))
                            {
                                if (!string.IsNullOrEmpty(p_DocCalendar.GetItemValue("lastDate")[0].ToString()))
                                {
                                    dtCalLastDate = (DateTime)p_DocCalendar.GetItemValue("lastDate")[0];
                                }
                                else if (p_DocCalendar.GetItemValue("lastDate")[0].ToString() == null)
                                {
                                    dtCalLastDate = DateTime.MinValue;
                                }
                                else
                                {
                                    dtCalLastDate = DateTime.MinValue;
                                }
                            }

                            if (!p_DocCalendar.GetItemValue("RepeatUntil")[0].Equals(System.DBNull.Value))
                            {
                                if (!string.IsNullOrEmpty(p_DocCalendar.GetItemValue("RepeatUntil")[0].ToString()))
                                {
                                    dtCalRepeatUntil = (DateTime)p_DocCalendar.GetItemValue("RepeatUntil")[0];
                                }
                                else if (p_DocCalendar.GetItemValue("RepeatUntil")[0].ToString() == null)
                                {
                                    dtCalRepeatUntil = DateTime.MinValue;
                                }
                                else
                                {
                                    dtCalRepeatUntil = DateTime.MinValue;
                                }
                            }
                            if (!p_DocCalendar.GetItemValue("RepeatStartDate")[0].Equals(System.DBNull.Value))
                            {
                                if (!string.IsNullOrEmpty(p_DocCalendar.GetItemValue("RepeatStartDate")[0].ToString()))
                                {
                                    dtCalRepeatStartDate = (DateTime)p_DocCalendar.GetItemValue("RepeatStartDate")[0];
                                }
                                else if (p_DocCalendar.GetItemValue("RepeatStartDate")[0].ToString() == null)
                                {
                                    dtCalRepeatStartDate = DateTime.MinValue;
                                }
                                else
                                {
                                    dtCalRepeatStartDate = DateTime.MinValue;
                                }
                            }

                            //If Repeated Entry Ends the Date is not mentioned
                            if (!p_DocCalendar.GetItemValue("EndDate")[0].Equals(System.DBNull.Value))
                            {
                                if (!string.IsNullOrEmpty(p_DocCalendar.GetItemValue("EndDate")[0].ToString()))
                                {
                                    try
                                    {
                                        // A date stored as text instead of a DateTime value makes
                                        // this cast throw and reach the catch below.
                                        dtCalEndDate = (DateTime)p_DocCalendar.GetItemValue("EndDate")[0];
                                    }
                                    catch (Exception ex)
                                    {
                                        // Text fallback: the value is split on '-' and its three
                                        // pieces are read as year, month and day, giving that date
                                        // at midnight. Text in any other layout throws again and
                                        // the outer catch skips the whole document.
                                        string strDate = p_DocCalendar.GetItemValue("EndDate")[0].ToString();
                                        string[] strSplit = strDate.Split('-');
                                        dtCalEndDate = new DateTime(Convert.ToInt32(strSplit[0]), Convert.ToInt32(strSplit[1]), Convert.ToInt32(strSplit[2]));
                                    }
                                }
                                else
                                {
                                    dtCalEndDate = DateTime.MinValue;
                                }
                            }
                            if (!p_DocCalendar.GetItemValue("EndDateTime")[0].Equals(System.DBNull.Value))
                            {
                                if (!string.IsNullOrEmpty(p_DocCalendar.GetItemValue("EndDateTime")[0].ToString()))
                                {
                                    // EndDateTime, STARTDATETIME and EndTime are cast directly,
                                    // without the type test StartTime gets below.
                                    dtCalEndDateTime = (DateTime)p_DocCalendar.GetItemValue("EndDateTime")[0];
                                }
                                else
                                {
                                    dtCalEndDateTime = DateTime.MinValue;
                                }
                            }
                            //If Repeated Entry Starts the Date is not mentioned
                            if (!p_DocCalendar.GetItemValue("StartDate")[0].Equals(System.DBNull.Value))
                            {
                                if (!string.IsNullOrEmpty(p_DocCalendar.GetItemValue("StartDate")[0].ToString()))
                                {
                                    try
                                    {
                                        dtCalStartDate = (DateTime)p_DocCalendar.GetItemValue("StartDate")[0];
                                    }
                                    catch (Exception ex)
                                    {
                                        string strDate = p_DocCalendar.GetItemValue("StartDate")[0].ToString();
                                        string[] strSplit = strDate.Split('-');
                                        // Same year-month-day text fallback as for EndDate.
                                        dtCalStartDate = new DateTime(Convert.ToInt32(strSplit[0]), Convert.ToInt32(strSplit[1]), Convert.ToInt32(strSplit[2]));
                                    }
                                }
                                else
                                {
                                    dtCalStartDate = DateTime.MinValue;
                                }
                            }
                            if (!p_DocCalendar.GetItemValue("STARTDATETIME")[0].Equals(System.DBNull.Value))
                            {
                                if (!string.IsNullOrEmpty(p_DocCalendar.GetItemValue("STARTDATETIME")[0].ToString()))
                                {
                                    dtCalStartDateTime = (DateTime)p_DocCalendar.GetItemValue("STARTDATETIME")[0];
                                }
                                else
                                {
                                    dtCalStartDateTime = DateTime.MinValue;
                                }
                            }

                            if (!p_DocCalendar.GetItemValue("StartTime")[0].Equals(System.DBNull.Value))
                            {
                                // StartTime is used only when its runtime type is System.DateTime;
                                // a value of any other type gives DateTime.MinValue instead of an
                                // exception.
                                if (!(string.IsNullOrEmpty(p_DocCalendar.GetItemValue("StartTime")[0].ToString())) && p_DocCalendar.GetItemValue("StartTime")[0].GetType().ToString().Equals("System.DateTime"))
                                {
                                    dtCalStartTime = (DateTime)p_DocCalendar.GetItemValue("StartTime")[0];
                                }
                                else
                                {
                                    dtCalStartTime = DateTime.MinValue;
                                }
                            }
                            if (!p_DocCalendar.GetItemValue("EndTime")[0].Equals(System.DBNull.Value))
                            {
                                if (!string.IsNullOrEmpty(p_DocCalendar.GetItemValue("EndTime")[0].ToString()))
                                {
                                    dtCalEndTime = (DateTime)p_DocCalendar.GetItemValue("EndTime")[0];
                                }
                                else
                                {
                                    dtCalEndTime = DateTime.MinValue;
                                }
                            }

                            int l_intCalRepeatFor = 0;

                            // An empty first value means 0; otherwise Convert.ToInt32 takes the
                            // number or numeric text, and non-numeric text throws and skips the
                            // document. createIcsFile writes this value as COUNT only for daily
                            // repeats with no interval.
                            if (p_DocCalendar.GetItemValue("RepeatFor")[0].ToString() == "")
                            {
                                l_intCalRepeatFor = 0;
                            }
                            else
                            {
                                l_intCalRepeatFor = Convert.ToInt32(p_DocCalendar.GetItemValue("RepeatFor")[0]);

                            }
                            string strRepeats = "";
                            DateTime dtRepeatDateTimeVal = DateTime.MinValue;
                            DateTime dtDateTimeVal = DateTime.MinValue;
                            if (p_DocCalendar.GetItemValue("RepeatInstanceDates").Length > 0)
                            {
                                if (!p_DocCalendar.GetItemValue("RepeatInstanceDates")[0].Equals(System.DBNull.Value))
                                {
                                    if (!string.IsNullOrEmpty(p_DocCalendar.GetItemValue("RepeatInstanceDates")[0].ToString()))
                                    {
                                        dtRepeatDateTimeVal = (DateTime)p_DocCalendar.GetItemValue("RepeatInstanceDates")[0];
                                        for (int i = 0; i < p_DocCalendar.GetItemValue("RepeatInstanceDates").Length; i++)
                                        {
                                            dtDateTimeVal = (DateTime)p_DocCalendar.GetItemValue("RepeatInstanceDates")[i];
                                            if (dtDateTimeVal != DateTime.MinValue)
                                            {
                                                strRepeats = strRepeats + dtDateTimeVal.ToString() + ",";
                                            }
                                        }
                                        if (strRepeats != null && strRepeats != "")
                                        {
                                            strRepeats = strRepeats.Remove(strRepeats.Length - 1);
                                        }
                                        else
                                        {
                                            strRepeats = "";
                                        }
                                    }
                                }
                                else
                                {
                                    strRepeats = "";
                                }
                            }
                            else
                            {
                                strRepeats = "";
                            }
                            if (strRepeats == "" || strRepeats == null)
                            {
                                if (p_DocCalendar.GetItemValue("RepeatDates").Length > 0)
                                {
                                    if (!p_DocCalendar.GetItemValue("RepeatDates")[0].Equals(System.DBNull.Value))
                                    {
                                        if (!string.IsNullOrEmpty(p_DocCalendar.GetItemValue("RepeatDates")[0].ToString()))
                                        {
                                            dtRepeatDateTimeVal = (DateTime)p_DocCalendar.GetItemValue("RepeatDates")[0];
                                            for (int i = 0; i < p_DocCalendar.GetItemValue("RepeatDates").Length; i++)
                                            {
                                                dtDateTimeVal = (DateTime)p_DocCalendar.GetItemValue("RepeatDates")[i];
                                                if (dtDateTimeVal != DateTime.MinValue)
                                                {
                                                    strRepeats = strRepeats + dtDateTimeVal.ToString() + ",";
                                                }
                                            }
                                            if (strRepeats != null && strRepeats != "")
                                            {
                                                strRepeats = strRepeats.Remove(strRepeats.Length - 1);
                                            }
                                            else
                                            {
                                                strRepeats = "";
                                            }
                                        }
                                    }
                                    else
                                    {
                                        strRepeats = "";
                                    }
                                }
                                else
                                {
                                    strRepeats = "";
                                }
                            }
                            string l_strCalAlarmSet = "";
                            // Alarms is tried first; a value that is not a string gives null
                            // through as and falls through to the $Alarm item.
                            if (p_DocCalendar.GetItemValue("Alarms")[0] != null)
                            {
                                if (p_DocCalendar.GetItemValue("Alarms")[0].ToString() != string.Empty)
                                {
                                    l_strCalAlarmSet = p_DocCalendar.GetItemValue("Alarms")[0] as string;
                                }
                            }
                            if (l_strCalAlarmSet == null || l_strCalAlarmSet == "")
                            {
                                if (p_DocCalendar.GetItemValue("$Alarm")[0] != null)
                                {
                                    if (p_DocCalendar.GetItemValue("$Alarm")[0].ToString() != string.Empty)
                                    {
                                        l_strCalAlarmSet = p_DocCalendar.GetItemValue("$Alarm")[0].ToString();
                                    }
                                }
                            }
                            string l_strCalAlarmOffset = "";
                            int l_intCalAlarmOffset = 0;
                            // $AlarmOffset text is trimmed and parsed: " -15" becomes -15, which
                            // createIcsFile writes as TRIGGER:-PT15M. A DBNull offset leaves 0.
                            if (!(p_DocCalendar.GetItemValue("$AlarmOffset")[0].Equals(System.DBNull.Value)))
                            {
                                l_strCalAlarmOffset = p_DocCalendar.GetItemValue("$AlarmOffset")[0].ToString();
                                if (l_strCalAlarmOffset != null && l_strCalAlarmOffset != "")
                                {
                                    l_strCalAlarmOffset = l_strCalAlarmOffset.Trim();
                                    l_intCalAlarmOffset = Convert.ToInt32(l_strCalAlarmOffset);
                                }
                            }

                            // Label used for both folder columns of the row and in attachment
                            // error logs; the files themselves go to m_strAttachmentPath.
                            string l_strCalAttachmentsFold = "Calendar";
                            string l_strCalAttachments = null;
                            try
                            {
                                // The returned string lists the saved file paths separated by
                                // semicolons, or is null when nothing was saved; createIcsFile
                                // embeds each listed file. An exception here is logged and the
                                // document is still exported without attachments.
                                if (p_DocCalendar.HasItem("$File"))
                                {
                                    l_strCalAttachments = getAttachment(p_DocCalendar, l_strCalAttachmentsFold, l_strAttachmentPath, l_strSubject);

                                }
                            }
                            catch (Exception e)
                            {
                                m_objLogFile.Error(e.StackTrace);
                            }

                            // DeliveryPriority becomes the X-MICROSOFT-CDO-IMPORTANCE value in the
                            // ICS file.
                            string l_strCalDeliveryPriority = readCalendarAttribute(p_DocCalendar, "DeliveryPriority");
                            string l_strCalAltChair = readCalendarAttribute(p_DocCalendar, "AltChair");
                            // A new table per document holds exactly one row, which is why the
                            // code below reads row 0.
                            DataTable objDataTable = createCalendarTable();

                            // The values must follow the column order of createCalendarTable. The
                            // literal "False" fills the SendTo column, and both folder columns
                            // receive "Calendar".
                            objDataTable.Rows.Add(new object[] {0,l_strCalDeliveryPriority,l_strCalAttachmentsFold,
                            l_strCalAttachmentsFold,
                            l_strCalAppTypevar,
                            l_strappuuid,
                            l_strCalBody,
                            l_strCalBodyFormat, 
                            l_strCalDispDuration,
                            l_strCalDispDuration1,
                            l_strCalDispRepAdjust,
                            l_strCalDispRepDateList, 
                            l_strCalDispRepeateDates,
                            l_strCalDispRepeateText,
                            l_strCalDispRestrictAttendence,
                            l_strCalEncrypt,
                            dtCalEndDate,
                            dtCalEndDateTime,
                            l_strCalEndTimeZone,
                            l_strCalEnterBlindCopyTo,
                            l_strCalEnterCopyTo,
                            l_strCalEnterSendTo,
                            l_strCalForm,
                            l_strCalFrom,
                            l_strCalLocation,
                            l_strCalNotes,
                            l_strCalOnlineLocation,
                            l_strCalOnlineMeeting,
                            l_strCalOnlinePlace,
                            l_strCalOrgConfidential,
                            dtCalStartDate,
                            dtCalStartDateTime,
                            dtCalStartTime,
                            l_strCalStartTimeZone,
                            l_strCalAltFYINames,
                            l_strCalAltOptionalNames,
                            l_strCalAltRequiredNames, 
                            l_strCalUpdateSeq,
                            l_strCalBlindCopyTo,
                            l_strCalCopyTo, 
                            l_strCalDeliveryReport,
                            l_strCalDispRepeateDateList,
                            l_strCalDispNum,
                            dtCalEndTime,
                            l_strCalINetBlindCopyTo,
                            l_strCalINetCopyTo,
                            l_strCalINetSendTo,
                            l_strCalIsExternal,
                            l_strCalMeetingPassword,
                            l_strCalMeetingType,
                            l_strCalOrgRepeat,
                            l_strCalPresenters,
                            l_strCalRepeatAdjust, 
                            l_intCalRepeatFor,
                            l_strCalRepeatForUnit,
                            l_strCalRepeatHow,
                            l_strCalRepeatInterval,
                            l_strCalRepeats,
                            dtCalRepeatStartDate,
                            l_strCalRepeatUnit,
                            dtCalRepeatUntil,
                            l_strCalRepeatWeekends, 
                            "False",
                            l_strCalAttachments,
                            dtCalLastDate,
                            dtCalendarStartDateTime,
                            dtCalendarEndDateTime,
                            dtRepeatInstStartDateTime,
                            dtRepeatInstEndDateTime,
                            l_strCalAlarmSet,
                            l_intCalAlarmOffset,
                            l_strCategory,
                            l_strPublicAccess,
                            l_strSubject,
                            l_strBusyPriority,
                            l_strChair
                            }
                            );


                            // The row just added is the only one in the table.
                            DataRow dr = objDataTable.Rows[0];
                            if (dr != null)
                            {
                                //convert appointment row into ICS file.
                                if (!string.IsNullOrEmpty(l_strCalAppTypevar) && l_strCalAppTypevar == "2")
                                {
                                    // The occurrence count becomes COUNT in the RRULE:
                                    // AppointmentType "2" counts RepeatDates, every other type
                                    // counts RepeatInstanceDates. A document with five instance
                                    // dates writes COUNT=5.
                                    createIcsFile(dr, p_DocCalendar.GetItemValue("RepeatDates").Length, p_ICSCount);
                                }
                                else
                                {
                                    createIcsFile(dr, p_DocCalendar.GetItemValue("RepeatInstanceDates").Length, p_ICSCount);
                                }
                            }

                            // The row is removed once its file has been written; the table goes
                            // out of scope with this method.
                            objDataTable.Rows.Remove(dr);

                            dr = null;
                        }
                    }
                    catch (Exception Ex)
                    {
                        m_objLogFile.Error("MigrationOptionControls class -> addCalendarTableData() : " + Ex.Message);
                        m_objLogFile.Error("Stack Strace :: " + Ex.StackTrace);
                    }
                    finally
                    {
                        // Releases the COM wrapper whether conversion succeeded or not; setting
                        // the parameter to null affects only this method's copy.
                        if (p_DocCalendar != null && Marshal.IsComObject(p_DocCalendar))
                        {
                            Marshal.ReleaseComObject(p_DocCalendar);
                        }
                        p_DocCalendar = null;
                    }
            }// end of notesdocument not null

            else
            {
                m_objLogFile.Info("calendar documment is null");
            }
            #endregion
        }
        #endregion

        #region Read Calendar Value
        /// <summary>
        /// Returns the first value of an item as a string. A first value of another type, such as a
        /// date or a number, gives null through as, while an exception, such as reading past the
        /// end of an empty value array, gives "" and is logged with the item name. Callers
        /// therefore test for both null and "".
        /// </summary>
        private string readCalendarAttribute(NotesDocument docCalendarDoc, string key)
        {
            string l_strCalValue = "";
            try
            {
                l_strCalValue = docCalendarDoc.GetItemValue(key).GetValue(0) as string;
            }
            catch (Exception Ex)
            {
                l_strCalValue = "";
                m_objLogFile.Error("MigrationOptionControls class -> readCalendarAttribute() :: " + Ex.Message);
                m_objLogFile.Error("Property Name :: " + key);

            }
            return l_strCalValue;
        }
        #endregion

        #region Get Attachement

        /// <summary>
        /// Extracts every file listed in the document's $FILE items into p_strAttachmentPath and
        /// returns their full paths joined with semicolons, or null when none were saved or on
        /// error. Each listed name is reduced to the text after its last comma and its invalid
        /// file-name characters replaced. A name that already exists goes into a new Dup_N
        /// subfolder, so a second a.pdf becomes &lt;folder&gt;\Dup_1\a.pdf on the first collision
        /// in the process.
        /// </summary>
        private static string getAttachment(NotesDocument docAttachment, string FolderName,
            string p_strAttachmentPath, string Subject)
        {
            string savedFiles = null;

            string savedFiles2 = null;
            string fileSavePath = null;
            try
            {
                // When Items is not available as an object array there is nothing to scan, and
                // null is returned.
                object[] notesEmbeddedItem = docAttachment.Items as object[];
                string[] strsplit = null;
                if (notesEmbeddedItem == null)
                {
                    return savedFiles;
                }

                if (notesEmbeddedItem.Length > 0)
                {
                    foreach (NotesItem item in notesEmbeddedItem)
                    {
                        // Only items named exactly "$FILE" are scanned; each of their values is
                        // used as an attachment name for GetAttachment.
                        if (item.Name == "$FILE")
                        {
                            string firstFileName = item.Values.GetValue(0) as string;
                            // Extra log lines are written only for subjects containing this fixed
                            // phrase; they do not change what is extracted.
                            if (Subject.Contains("Anniversary of rag"))
                            {
                                m_objLogFile.Info("Subject:: " + Subject + System.Environment.NewLine + "Attach:: " + firstFileName);
                            }
                            foreach (object value in ((object[])item.Values))
                            {
                                if (Subject.Contains("Anniversary of rag"))
                                {
                                    m_objLogFile.Info("============================================");
                                    m_objLogFile.Info("Sub:: " + Subject + System.Environment.NewLine + "Attach:: " + firstFileName);
                                    m_objLogFile.Info("============================================");
                                }
                                // A null value ends this item's list; values after it are not
                                // read.
                                if (value == null)
                                {
                                    break;
                                }
                                // A null result skips extraction for this value, and the loop
                                // continues with the next one.
                                NotesEmbeddedObject f_objNotesEmbAttachfile = docAttachment.GetAttachment(value.ToString());
                                if (f_objNotesEmbAttachfile != null)
                                {

                                    string fileName = value.ToString();
                                    if (fileName != null && fileName != "")
                                    {
                                        // Only the part after the last comma is kept as the file
                                        // name, so "x,report.doc" becomes "report.doc".
                                        if (fileName.Contains(","))
                                        {
                                            strsplit = fileName.Split(',');
                                            fileName = strsplit[strsplit.Length - 1];
                                        }
                                        // Characters invalid in a file name become underscores, so
                                        // "a:b?.txt" is saved as "a_b_.txt".
                                        char[] invalidChars = Path.GetInvalidFileNameChars();
                                        foreach (char invalidChar in invalidChars)
                                        {
                                            fileName = fileName.Replace(invalidChar, '_');
                                        }
                                        FileInfo path = new FileInfo(Path.Combine(p_strAttachmentPath, fileName));
                                        // Collision path: the static counter is bumped first, so
                                        // the first collision in the process uses Dup_1, the next
                                        // Dup_2, and so on; each collision gets its own folder,
                                        // and CreateDirectory does nothing when the folder already
                                        // exists.
                                        if (path.Exists)
                                        {
                                            m_siAttachCnt++;
                                            string dup_name = System.IO.Path.Combine(p_strAttachmentPath, "Dup_" + m_siAttachCnt);
                                            System.IO.Directory.CreateDirectory(dup_name);
                                            fileSavePath = Path.Combine(dup_name, fileName);
                                            try
                                            {
                                                // A failed extraction is logged and its path is left
                                                // out of the returned list, so createIcsFile only
                                                // sees files that were written.
                                                f_objNotesEmbAttachfile.ExtractFile(fileSavePath);
                                                savedFiles2 += fileSavePath + ";";
                                            }
                                            catch (Exception ex)
                                            {
                                                m_objLogFile.Error(" getAttachment()[f_objNotesEmbAttachfile.ExtractFile() in Dup Folder] :: " + ex.Message);
                                                m_objLogFile.Error(ex.StackTrace);
                                                m_objLogFile.Error(" Folder Name     :: " + FolderName);
                                                m_objLogFile.Error(" Attachment Name :: " + fileName);
                                            }


                                        }
                                        else
                                        {
                                            fileSavePath = Path.Combine(p_strAttachmentPath, fileName);
                                            try
                                            {
                                                f_objNotesEmbAttachfile.ExtractFile(fileSavePath);
                                                savedFiles2 += fileSavePath + ";";
                                            }
                                            catch (Exception ex)
                                            {
                                                m_objLogFile.Error(" getAttachment()[f_objNotesEmbAttachfile.ExtractFile()] :: " + ex.Message);
                                                m_objLogFile.Error(" Folder Name     :: " + FolderName);
                                                m_objLogFile.Error(" Attachment Name :: " + fileName);
                                            }
                                        }

                                    }
                                }
                                // Each embedded-object wrapper is released right after use,
                                // whether extraction succeeded or not.
                                if (f_objNotesEmbAttachfile != null && Marshal.IsComObject(f_objNotesEmbAttachfile))
                                {
                                    Marshal.ReleaseComObject(f_objNotesEmbAttachfile);
                                }
                                f_objNotesEmbAttachfile = null;
                            }
                        }
                    }
                    // Drops the final semicolon: "p1;p2;" becomes "p1;p2".
                    if (savedFiles2 != null && savedFiles2 != "")
                    {
                        savedFiles = savedFiles2.Remove(savedFiles2.Length - 1);
                    }
                    else
                    {
                        savedFiles = null;
                    }
                }
            }
            catch (Exception Ex)
            {
                m_objLogFile.Error("NsfToExchangeConversion  -> getAttachment() : " + Ex.Message);
                m_objLogFile.Error(" Stack Strace : " + Ex.StackTrace);
                return null;

            }
            return savedFiles;
        }

        #endregion

        #region timezone functions

        /// <summary>
        /// Fills f_arylstTimeZones with one StructTimeZone per subkey of the Windows "Time Zones" registry
        /// key. This must run before timezoneConversion is used, and getCalenderTable calls it
        /// first for that reason. Each call appends, so a second run adds every zone again; lookups
        /// still return the first match.
        /// </summary>
        public void getAllTimeZones()
        {
            #region windows timezones
            try
            {
                // The registry lists one subkey per Windows time zone, named by its standard name.
                // If the key cannot be opened, the resulting exception is logged at debug level
                // and the list stays as it was.
                using (RegistryKey timezoneskey = Registry.LocalMachine.OpenSubKey(@"SOFTWARE\Microsoft\Windows NT\CurrentVersion\Time Zones"))
                {
                    foreach (string timezonename in timezoneskey.GetSubKeyNames())
                    {
                        StructTimeZone temptimezone = new StructTimeZone();

                        using (RegistryKey timezonekey = timezoneskey.OpenSubKey(timezonename))
                        {
                            // Display is the offset text, such as "(UTC+05:30) Chennai", that
                            // getoffset parses.
                            temptimezone.f_strdisplayname = (string)timezonekey.GetValue("Display");

                            // The key name, not the display text, is what timezoneConversion
                            // compares against.
                            temptimezone.f_strstandardname = timezonename;
                            // getoffset has to run before Add: adding boxes a copy of the struct,
                            // so fields set afterwards would not reach the list.
                            temptimezone.getoffset();
                            f_arylstTimeZones.Add(temptimezone);
                        }
                    }
                }
            }
            catch (Exception ex)
            {
                m_objLogFile.Debug(ex.Message);
            }
            #endregion
        }
        /// <summary>
        /// Looks up a zone by its registry key name, such as "India Standard Time", which is
        /// compared whatever its case, as registry key names are. When no zone matches, it returns
        /// a default struct whose offset name is null, so the TZOFFSET lines come out empty.
        /// </summary>
        public StructTimeZone timezoneConversion(string timezonename)
        {
            StructTimeZone temptimezone = new StructTimeZone();
            try
            {
                foreach (StructTimeZone timezonerow in f_arylstTimeZones)
                {
                    try
                    {
                        // A record with a null standard name throws here; that is logged and the
                        // search goes on with the next record.
                        if (timezonerow.f_strstandardname.Equals(timezonename, StringComparison.OrdinalIgnoreCase))
                        {

                            // Returns a copy of the stored struct, since foreach unboxes each
                            // entry.
                            return timezonerow;
                        }
                    }

                    catch (Exception ex)
                    {
                        m_objLogFile.Debug(ex.Message);
                    }

                }
            }

            catch (Exception ex)
            {
                m_objLogFile.Debug(ex.Message);
            }
            return temptimezone;
        }
        /// <summary>
        /// One Windows time zone: registry key name, display text, and the offset parsed from the
        /// display text by getoffset. f_strofsetname holds the sign, hours and minutes without a
        /// colon, such as "+0530", and is the value createIcsFile writes into TZOFFSETFROM and
        /// TZOFFSETTO.
        /// </summary>
        public struct StructTimeZone
        {
            public string f_strdisplayname;
            public string f_strstandardname;
            public int f_inthroffset;
            public int f_intminoffset;
            public string f_stroffsetsign;
            public string f_strofsetname;
            /// <summary>
            /// Parses the offset from display text containing '+' or '-'. Tracing "(GMT+05:30)
            /// Chennai": the sign is the first '+' or '-', so "+"; the text before the first ")" is
            /// "(GMT+05:30"; splitting on the signs and taking the last piece gives "05:30";
            /// splitting on ':' gives "05" and "30". The result is the name "+0530", 5 hours and 30
            /// minutes. Text with no sign, such as "(GMT) Dublin", gives 0, 0 and "0000".
            /// </summary>
            public  void getoffset()
            {
                try
                {


                    if (!string.IsNullOrEmpty(f_strdisplayname))
                    {
                        if (f_strdisplayname.Contains("+") || f_strdisplayname.Contains("-"))
                        {
                            string[] displayParts;
                            char[] signChars = { '+', '-' };
                            int f_intsignindex;
                            string[] bracketremove = { "(","GMT", ")" };

                            //remove bracket values

                            displayParts = f_strdisplayname.Split(bracketremove, StringSplitOptions.RemoveEmptyEntries);
                            f_strofsetname = displayParts[0];

                            //get and set the sign value

                            f_intsignindex = f_strdisplayname.IndexOfAny(signChars);

                            f_stroffsetsign = f_strdisplayname[f_intsignindex].ToString();

                            //remove time zone alias name

                            string[] closingBracket = { ")" };
                            string gmtOffsetText = f_strdisplayname.Split(closingBracket, StringSplitOptions.RemoveEmptyEntries)[0];

                            string[] signParts = gmtOffsetText.Split(signChars);
                            string hourMinuteText = signParts[signParts.Length - 1];
                            char[] colon = { ':' };
                            string[] hourMinuteParts = hourMinuteText.Split(colon);




                            f_strofsetname = f_stroffsetsign + hourMinuteParts[0] + hourMinuteParts[1];






                            //set the offset numeric values

                            if (!string.IsNullOrEmpty(hourMinuteParts[0]) && !string.IsNullOrEmpty(hourMinuteParts[1]))
                            {
                                f_inthroffset = Convert.ToInt32(hourMinuteParts[0]);
                                f_intminoffset = Convert.ToInt32(hourMinuteParts[1]);


                            }



                        }
                        else
                        {
                            f_inthroffset = 0;
                            f_intminoffset = 0;
                            f_strofsetname = "0000";

                        }
                    }
                    else
                    {
                        // Empty display text leaves every offset field at its default, so the
                        // offset name stays null.
                        m_objLogFile.Info("display name is null in getoffset");
                    }


                }


                catch (Exception ex)
                {
                    // With no colon in the offset, reading the second part throws; the sign and
                    // the provisional name from the first split are kept, and the hour and minute
                    // stay 0.
                    m_objLogFile.Debug(ex.StackTrace);
                }
            }


        }
        public DateTime getTime(DateTime Date,DateTime Time)
        {
            DateTime temptime;
            try
            {
                temptime = new DateTime(Date.Year, Date.Month, Date.Day, Time.Hour, Time.Minute, Time.Second);
            }
            catch (Exception ex)
            {
                temptime = DateTime.MinValue;
                m_objLogFile.Debug(ex.Message);
            }
            return temptime;
        }
        /// <summary>
        /// Replaces every character invalid in a file name, then every character invalid in a path,
        /// with '_': "Q1: plan/review?" becomes "Q1_ plan_review_". A null subject throws inside
        /// the try, is logged, and null is returned.
        /// </summary>
        public string replaceInvalidChars(string p_subject)
        {
            try
            {
                foreach (char c in System.IO.Path.GetInvalidFileNameChars())
                {
                    p_subject = p_subject.Replace(c, '_');
                }
                foreach (char c in System.IO.Path.GetInvalidPathChars())
                {
                    p_subject = p_subject.Replace(c, '_');
                }
            }
            catch (Exception ex)
            {
                m_objLogFile.Error("MigrationOptionControls  -> replaceInvalidChars() : " + ex.Message);
                m_objLogFile.Error(" Stack Strace : " + ex.StackTrace);
            }
            return p_subject;
        }
        public DateTime conversion(DateTime p_datetime, int p_hroffset, int p_minoffset, string p_offsetsign)
        {
            try
            {
                TimeSpan timspan = new TimeSpan(p_hroffset, p_minoffset, 0);
                if (p_offsetsign.Contains("+"))
                {
                    p_datetime = p_datetime.Subtract(timspan);
                }
                else
                {
                    if (p_offsetsign.Contains("-"))
                    {
                        p_datetime = p_datetime.Add(timspan);

                    }
                }


            }
            catch (Exception ex)
            {
                m_objLogFile.Error(ex.StackTrace ?? "");
            }
            return p_datetime;
        }
        #endregion
        #region Create ICS
        /// <summary>
        /// Writes one .ics file for one table row into m_strPathToSave. The file is named after the
        /// subject, with a numeric suffix when the name is taken; the calendar header with its
        /// VTIMEZONE block is appended first, then one ATTACH line per saved attachment, then every
        /// remaining event property gathered in strEvent in a single append. After writing it
        /// reports the file name and counts to the UI thread. p_repeatOccurenceLength feeds COUNT
        /// in the RRULE. Errors are logged, and the finally block closes Filepath.FileHandle.
        /// </summary>
        private void createIcsFile(DataRow p_objDataRow,int p_repeatOccurenceLength, int iIndex)
        {
            string ICSfileName = null;
            int f_intnameunique = 1;
            string ICSfilepath = null;
            StructTimeZone tempstructtimezone;
            string tempstarttimezone = null;
            string tempendtimezone = null;
            string starttimezonename = null;
            string endtimezonename = null;
            string offsetstarttimezonename = null;
            string offsetendtimezonename = null;

            DateTime starttime = DateTime.MinValue;
            DateTime endtime = DateTime.MinValue;
            DateTime startdate = DateTime.MinValue;
            DateTime enddate = DateTime.MinValue;
            DateTime startdatetime = DateTime.MinValue;
            DateTime enddatetime = DateTime.MinValue;
            byte[] data=null;

            try
            {
                ICSfileName = p_objDataRow["Subject"].ToString();
                // An empty subject names the file "no subject.ics", while the SUMMARY line further
                // down is left blank.
                if (string.IsNullOrEmpty(ICSfileName))
                {
                    ICSfileName = "no subject";
                }
                // Round-trips the name through UTF-8; well-formed text comes back unchanged, while
                // unpaired surrogates come back as the replacement character.
                data = System.Text.Encoding.UTF8.GetBytes(ICSfileName);
              
                if (data != null)
                {
                    ICSfileName = Encoding.UTF8.GetString(data);
                }

                ICSfileName = replaceInvalidChars(ICSfileName);
                // Unique naming: with "Team sync.ics" taken the loop tries "Team sync1.ics", then
                // "Team sync2.ics", counting up from 1 until a free name is found.
                ICSfilepath = m_strPathToSave + "\\" + ICSfileName + ".ics";
                while (File.Exists(ICSfilepath))
                {
                    ICSfilepath = m_strPathToSave + "\\" + ICSfileName + (f_intnameunique++) + ".ics";
                }
                // The chosen path is handed to Filepath.createfile before any content is appended
                // to it.
                Filepath.createfile(ICSfilepath, null);

                // These casts never meet DBNull: addCalendarTableData always fills the date
                // columns, with DateTime.MinValue where a date was missing.
                starttime = (DateTime)p_objDataRow["StartTime"];
                endtime = (DateTime)p_objDataRow["EndTime"];
                startdate = (DateTime)p_objDataRow["StartDate"];
                enddate = (DateTime)p_objDataRow["EndDate"];
                // The column is named STARTDATETIME; this lookup finds it through DataTable's
                // case-insensitive name match.
                startdatetime = (DateTime)p_objDataRow["StartDateTime"];
                enddatetime = (DateTime)p_objDataRow["EndDateTime"];
              
                // Zone names come from the text after "ZN=": the start zone uses the last piece
                // and the end zone the second piece. Text without "ZN=" splits into one piece and
                // gives an empty name. A zone text whose last piece is "Eastern" is looked up
                // below as "Eastern Standard Time".
                string[] sep = new String[] { "ZN=" };
                tempstarttimezone = p_objDataRow["StartTimeZone"] as string;
                tempendtimezone = p_objDataRow["EndTimeZone"] as string;
                try
                {
                    // Both zone texts must be present; otherwise the names and offsets stay null,
                    // the entry is logged, and the header is written with empty TZID and offset
                    // values.
                    if (!(String.IsNullOrEmpty(tempstarttimezone) || String.IsNullOrEmpty(tempendtimezone)))
                    {
                        string[] zoneParts = tempstarttimezone.Split(sep, StringSplitOptions.RemoveEmptyEntries);
                        if (zoneParts.Length > 1)
                        {
                            starttimezonename = zoneParts[zoneParts.Length - 1];
                        }
                        else
                        {
                            starttimezonename = "";
                        }
                        zoneParts = tempendtimezone.Split(sep, StringSplitOptions.RemoveEmptyEntries);
                        if (zoneParts.Length > 1)
                        {
                            endtimezonename = zoneParts[1];
                        }
                        else
                        {
                            endtimezonename = "";
                        }
                        // In either branch, each name is looked up as it stands when it already
                        // contains "Standard Time" and with " Standard Time" appended otherwise.
                        // An unmatched name gives a null offset name through timezoneConversion's
                        // default struct.
                        if (starttimezonename.Contains("Standard Time") || endtimezonename.Contains("Standard Time"))
                        {
                            if (starttimezonename.Contains("Standard Time"))
                            {
                                tempstructtimezone = timezoneConversion(starttimezonename);
                                offsetstarttimezonename = tempstructtimezone.f_strofsetname;
                            }
                            else
                            {
                                tempstructtimezone = timezoneConversion(starttimezonename + " Standard Time");
                                offsetstarttimezonename = tempstructtimezone.f_strofsetname;
                            }

                            if (endtimezonename.Contains("Standard Time"))
                            {
                                tempstructtimezone = timezoneConversion(endtimezonename);
                                offsetendtimezonename = tempstructtimezone.f_strofsetname;
                            }
                            else
                            {
                                tempstructtimezone = timezoneConversion(endtimezonename + " Standard Time");
                                offsetendtimezonename = tempstructtimezone.f_strofsetname;
                            }
                        }
                        else
                        {
                            tempstructtimezone = timezoneConversion(starttimezonename + " Standard Time");
                            offsetstarttimezonename = tempstructtimezone.f_strofsetname;
                            tempstructtimezone = timezoneConversion(endtimezonename + " Standard Time");
                            offsetendtimezonename = tempstructtimezone.f_strofsetname;
                        }

                    }
                    else
                    {
                        m_objLogFile.Info("zone is null entry  subject  " + ICSfileName);
                    }
                }
                catch (Exception ex)
                {
                    m_objLogFile.Error(ex.StackTrace);
                }
                string strEvent = "";
                string strOptionalNames = "";
                string strDisplay = "";
                string strCategory = "";
                string strAppointmentType = "";
                string strEndDateTime;
                string strBody;
                string org;
                // TZOFFSETFROM takes the end zone's offset name and TZOFFSETTO the start zone's;
                // for a zone whose display text carries +05:30, both lines read +0530. The
                // VTIMEZONE has only a STANDARD part with a fixed DTSTART.
                string strBegin = "BEGIN:VCALENDAR\r\nPRODID:-//Microsoft Corporation//Outlook 12.0 MIMEDIR//EN\r\nVERSION:2.0\r\n\n" +
                    "METHOD:PUBLISH\r\nX-MS-OLK-FORCEINSPECTOROPEN:TRUE\r\n" +
                      "BEGIN:VTIMEZONE\r\nTZID:" + starttimezonename + "\r\nBEGIN:STANDARD\r\nDTSTART:16010101T000000" +
                      "\r\nTZOFFSETFROM:" + offsetendtimezonename + "\r\nTZOFFSETTO:" + offsetstarttimezonename + "\r\nEND:STANDARD\r\n" +
                     "END:VTIMEZONE\r\nBEGIN:VEVENT\r\n";

            
                // The header goes to disk first, so the attachment lines written next follow
                // BEGIN:VEVENT.
                data = System.Text.Encoding.UTF8.GetBytes(strBegin);
                Filepath.AppendFile(ICSfilepath, data);
                strBegin = null;
                data = null;
               
                                // A null attachment list was stored in the row as DBNull, which is
                                // not null here and whose text is "", so documents without
                                // attachments skip the whole block.
                                if (!(p_objDataRow["Attachments"] == null))
                                {
                                    if (!string.IsNullOrEmpty(p_objDataRow["Attachments"].ToString()))
                                    {
                                        try
                                        {
                                            strEvent = null;
                                            // Each path is read whole and written at once as one
                                            // base64 ATTACH line carrying the file's name; a file
                                            // that cannot be read is logged and the others still
                                            // go in.
                                            string[] attachmentPaths = p_objDataRow["Attachments"].ToString().Split(';');
                                            for (int iAttachindex = 0; iAttachindex < attachmentPaths.Length; iAttachindex++)
                                            {
                                             
                                                try
                                                {
                                                    strEvent = null;
                                                    FileInfo updatedFilepath = new FileInfo(attachmentPaths[iAttachindex]);
                                                    if (updatedFilepath != null)
                                                    {
                                                        strEvent = "ATTACH;ENCODING=BASE64;VALUE=BINARY;X-FILENAME=\"" + updatedFilepath.Name + "\":";
                                                        byte[] attachmentBytes = File.ReadAllBytes(attachmentPaths[iAttachindex]);
                                                        strEvent = strEvent + Convert.ToBase64String(attachmentBytes);
                                                        strEvent = strEvent + "\r\n";
                                                        Filepath.AppendFile(ICSfilepath, System.Text.Encoding.ASCII.GetBytes(strEvent));
                                                        attachmentBytes = null;

                                                    }
                                                }
                                                catch (Exception ex)
                                                {
                                                    m_objLogFile.Error(ex.StackTrace);
                                                }
                                            }
                                        }
                                        catch (Exception ex)
                                        {
                                            m_objLogFile.Debug(ex.StackTrace);
                                        }
                                    }
                                }

                                // strEvent restarts here as the buffer for the remaining event
                                // properties. All of them are written in a single append near the
                                // end.
                                strEvent = "\r\n";


                                // Each required name becomes one ATTENDEE line using the name as
                                // both CN and mailto, so "A;B" gives two lines. strEvent is
                                // replaced rather than appended to, so the blank line set above is
                                // dropped when required names exist, and a blank line follows the
                                // list.
                                if (!(p_objDataRow["AltRequiredNames"].ToString() == null || p_objDataRow["AltRequiredNames"].ToString() == ""))
                                {
                                    try
                                    {
                                        string strAttendeeOut = null;
                                        string[] strRequiredName = p_objDataRow["AltRequiredNames"].ToString().Split(';');
                                        foreach (string indiRequiredName in strRequiredName)
                                        {
                                            strEvent = strAttendeeOut + "ATTENDEE;CN=" + indiRequiredName + ";RSVP=TRUE:mailto:" + indiRequiredName + "\r\n";
                                            strAttendeeOut = strEvent;
                                        }
                                        strEvent = strAttendeeOut + "\r\n";
                                        strAttendeeOut = null;
                                        strRequiredName = null;
                                    }
                                    catch (Exception ex)
                                    {
                                        m_objLogFile.Error("Message::" + ex.Message);
                                        m_objLogFile.Error("Stack Trace::" + ex.StackTrace);
                                    }
                                }

                                // Optional names get the same lines plus ROLE=OPT-PARTICIPANT, are
                                // appended after anything already gathered, and are followed by a
                                // blank line.
                                if (!(p_objDataRow["AltOptionalNames"].ToString() == null || p_objDataRow["AltOptionalNames"].ToString() == ""))
                                {
                                    try
                                    {
                                        strOptionalNames = null;
                                        string[] optionalNames = p_objDataRow["AltOptionalNames"].ToString().Split(';');
                                        foreach (string indiOptionalName in optionalNames)
                                        {
                                            strOptionalNames = strOptionalNames + "ATTENDEE;CN=" + indiOptionalName +
                                                ";ROLE=OPT-PARTICIPANT;RSVP=TRUE:mailto:" + indiOptionalName + "\r\n";
                                        }
                                        strEvent = strEvent + strOptionalNames + "\r\n";
                                        strOptionalNames = null;
                                        optionalNames = null;
                                    }
                                    catch (Exception ex)
                                    {
                                        m_objLogFile.Error("Message::" + ex.Message);
                                        m_objLogFile.Error("Stack Trace::" + ex.StackTrace);
                                    }
                                }
                                // FYI names are written exactly like required attendees, with no
                                // role and no blank line after them.
                                if (!(p_objDataRow["AltFYINames"].ToString() == null || p_objDataRow["AltFYINames"].ToString() == ""))
                                {
                                    try
                                    {
                                        strDisplay = null;
                                        string[] strDisplays = p_objDataRow["AltFYINames"].ToString().Split(';');
                                        foreach (string indiDisplayName in strDisplays)
                                        {
                                            strDisplay = strDisplay + "ATTENDEE;CN=" + indiDisplayName + ";RSVP=TRUE:mailto:" + indiDisplayName + "\r\n";
                                        }
                                        strEvent = strEvent + strDisplay;
                                        strDisplay = null;
                                        strDisplays = null;
                                    }
                                    catch (Exception ex)
                                    {
                                        m_objLogFile.Error("Message::" + ex.Message);
                                        m_objLogFile.Error("Stack Trace::" + ex.StackTrace);
                                    }
                                }
                                try
                                {
                                    if (!string.IsNullOrEmpty(p_objDataRow["Category"].ToString()))
                                    {
                                        strCategory = "CATEGORIES:" + p_objDataRow["Category"].ToString() + "\r\n";
                                    }

                                    // The CATEGORIES line is written only when there is category
                                    // text.
                                    strEvent = strEvent + strCategory;
                                }
                                catch (Exception ex)
                                {
                                    m_objLogFile.Error("Message::" + ex.Message);
                                    m_objLogFile.Error("Stack Trace::" + ex.StackTrace);
                                }
                                try
                                {
                                    // Only OrgConfidential "1" marks the event private; any other
                                    // value, including an empty one, gives CLASS:PUBLIC.
                                    if (!(p_objDataRow["OrgConfidential"].ToString() == null) && p_objDataRow["OrgConfidential"].ToString() == "1")
                                    {
                                        strEvent = strEvent + "CLASS:PRIVATE\r\n";
                                    }
                                    else
                                    {
                                        strEvent = strEvent + "CLASS:PUBLIC\r\n";
                                    }
                                }
                                catch (Exception ex)
                                {
                                    m_objLogFile.Error("Message::" + ex.Message);
                                    m_objLogFile.Error("Stack Trace::" + ex.StackTrace);
                                }
                                // CREATED carries the start date-time as read, in local form with
                                // the start zone's TZID.
                                strEvent = strEvent + "CREATED;TZID=" + starttimezonename + ":" + changeDatetimeFormat(startdatetime, false) + "\r\n";
                                // Line breaks in the body are written as the two-character
                                // sequences \r and \n, so the description stays on one line; a
                                // missing body is DBNull and gives an empty description.
                                string body1 = p_objDataRow["Body"].ToString();
                                body1 = body1.Replace("\r", "\\r");
                                body1 = body1.Replace("\n", "\\n");
                                strBody = "DESCRIPTION:" + body1 + "\n\r\n";
                                strEvent = strEvent + strBody;

                                // AppointmentType "2" writes date-only DTSTART and DTEND from
                                // StartDate and EndDate, leaving out either line when its date is
                                // DateTime.MinValue. Every other type writes date-times converted
                                // to UTC with a Z suffix.
                                strAppointmentType = p_objDataRow["AppointmentType"].ToString();
                                //1.meeting 2.appointment 3.reservation 4.event
                                if (strAppointmentType == "2")
                                {
                                    if (enddate != DateTime.MinValue)
                                    {
                                        strEndDateTime = "DTEND;VALUE=DATE:" + changeDatetimeFormat(enddate, true) + "\r\n";
                                        strEvent = strEvent + strEndDateTime;
                                    }
                                    else
                                    {
                                        m_objLogFile.Info("End Date is null");
                                    }
                                    strEvent = strEvent + "DTSTAMP:" + changeDatetimeFormat(startdatetime, false) + "\r\n";
                                    if (startdate != DateTime.MinValue)
                                    {
                                        strEvent = strEvent + "DTSTART;VALUE=DATE:" + changeDatetimeFormat(startdate, true) + "\r\n";
                                    }
                                    else
                                    {
                                        m_objLogFile.Info("Start Date is null");
                                    }
                                }
                                else
                                {
                                    // ToUniversalTime treats a time of unspecified or local kind
                                    // as local: on a machine at UTC+05:30, 10:00 becomes 04:30 and
                                    // is written as T043000Z.
                                    startdatetime = startdatetime.ToUniversalTime();
                                    enddatetime = enddatetime.ToUniversalTime();

                                    strEndDateTime = "DTEND;TZID=" + endtimezonename + ":" + changeDatetimeFormat(enddatetime, false) + "Z\r\n";
                                    strEvent = strEvent + strEndDateTime;
                                    strEvent = strEvent + "DTSTAMP:" + changeDatetimeFormat(startdatetime, false) + "Z\r\n";
                                    strEvent = strEvent + "DTSTART;TZID=" + starttimezonename + ":" + changeDatetimeFormat(startdatetime, false) + "Z\r\n";
                                }

                                // LOCATION is always written, empty when the document had none.
                                strEvent = strEvent + "LOCATION:" + p_objDataRow["Location"].ToString() + "\r\n";

                try
                {
                    // Chair text with slashes is treated as a hierarchical name: "CN=Alpha/O=Beta"
                    // keeps the part after each '=' and gives "Alpha/Beta" for both CN and mailto.
                    // A part without '=' throws, which is logged and leaves out the ORGANIZER
                    // line. Text without a slash uses what precedes the first '@' as CN and the
                    // whole text as mailto.
                    if (!(p_objDataRow["Chair"].ToString() == null) && p_objDataRow["Chair"].ToString() != "")
                    {
                        org = null;
                        try
                        {
                            int chairIndex = 0;
                            string chairName = "";
                            string[] chairNameParts = p_objDataRow["Chair"].ToString().Split('/');
                            if (chairNameParts.Length > 1)
                            {
                                for (; chairIndex < chairNameParts.Length; chairIndex++)
                                {
                                    chairName = chairName + chairNameParts[chairIndex].Split('=')[1] + "/";
                                }
                                chairName = chairName.Remove(chairName.Length - 1);
                                org = chairName;

                                strEvent = strEvent + "ORGANIZER;CN=" + org + ":mailto:" + org + "\r\n";
                            }
                            else
                            {
                                strEvent = strEvent + "ORGANIZER;CN=" +
                                    chairNameParts[0].Split('@')[0] + ":mailto:" + chairNameParts[0] + "\r\n";
                            }

                        }
                        catch (Exception ex)
                        {
                            m_objLogFile.Error("Message::" + ex.Message);
                            m_objLogFile.Error("Stack Trace::" + ex.StackTrace);
                        }
                    }
                }
                catch (Exception ex)
                {
                    m_objLogFile.Error(ex.StackTrace);
                }

                 
                #region Repeated Entry
              
                #region Repeat
                // An RRULE is built only when Repeats is exactly "1".
                if ((!string.IsNullOrEmpty(p_objDataRow["Repeats"].ToString())) && p_objDataRow["Repeats"].ToString() == "1")
                {
                    try
                    {
                        string[] strAdjustArray = null;
                        // The RRULE is skipped when RepeatAdjust holds several values and
                        // RepeatUnit contains "M": a monthly unit with "1;15" writes no RRULE,
                        // while a weekly unit with "1;3" still does.
                        if (!p_objDataRow["RepeatAdjust"].ToString().Contains(";") || !p_objDataRow["RepeatUnit"].ToString().Contains("M"))
                        {
                            // Sets FREQ from RepeatUnit: D daily, W weekly, MP and MD monthly, YP
                            // and YD yearly. Any other unit adds nothing here or in the switch
                            // below, so no RRULE line is written.
                            switch (p_objDataRow["RepeatUnit"].ToString())
                            {
                                case "D":
                                    strEvent = strEvent + "RRULE:FREQ=DAILY;";
                                    break;
                                case "W":
                                    strEvent = strEvent + "RRULE:FREQ=WEEKLY;";
                                    break;
                                case "MP":
                                    strEvent = strEvent + "RRULE:FREQ=MONTHLY;";
                                    break;
                                case "MD":
                                    strEvent = strEvent + "RRULE:FREQ=MONTHLY;";
                                    break;
                                case "YP":
                                    strEvent = strEvent + "RRULE:FREQ=YEARLY;";
                                    break;
                                case "YD":
                                    strEvent = strEvent + "RRULE:FREQ=YEARLY;";
                                    break;
                                default:
                                    break;
                            }
                            // strAdjustArray is filled only when RepeatAdjust has text; the weekly
                            // branch reads it only under that same condition.
                            if (p_objDataRow["RepeatAdjust"].ToString() != null && p_objDataRow["RepeatAdjust"].ToString() != "")
                            {
                                string adjust = p_objDataRow["RepeatAdjust"].ToString();
                                strAdjustArray = adjust.Split(';');
                            }

                            switch (p_objDataRow["RepeatUnit"].ToString())
                            {
                                case "D":
                                    // Daily: with an interval, COUNT is the occurrence count
                                    // passed in; with no interval, INTERVAL=1 and COUNT comes from
                                    // RepeatFor. A RepeatInterval of "2" and five instances gives
                                    // INTERVAL=2;COUNT=5.
                                    if (!(p_objDataRow["RepeatInterval"].ToString() == "" || p_objDataRow["RepeatInterval"] == null))
                                    {
                                        strEvent = strEvent + "INTERVAL=" + p_objDataRow["RepeatInterval"].ToString() + ";COUNT=" +
                                            p_repeatOccurenceLength + "\r\n";
                                    }
                                    else
                                    {
                                        strEvent = strEvent + "INTERVAL=1;COUNT=" + p_objDataRow["RepeatFor"].ToString() + "\r\n";
                                    }

                                    break;

                                case "W":

                                    // Weekly: RepeatAdjust numbers map 0 to Sunday through 6 to
                                    // Saturday, so "1;3" adds ;BYDAY=MO,WE;WKST=SU after the
                                    // trailing comma is trimmed. A non-numeric entry is logged and
                                    // skipped, and numbers outside 0 to 6 add nothing.
                                    strEvent = strEvent + "INTERVAL=" + p_objDataRow["RepeatInterval"].ToString() + ";COUNT=" +
                                   p_repeatOccurenceLength;
                                    if (!(p_objDataRow["RepeatAdjust"].ToString() == null || p_objDataRow["RepeatAdjust"].ToString() == ""))
                                    {
                                        strEvent = strEvent + ";BYDAY=";
                                        for (int day = 0; day < strAdjustArray.Length;
                                            day++)
                                        {
                                            try
                                            {
                                                switch (Convert.ToInt32(strAdjustArray[day]))
                                                {
                                                    case 1:
                                                        strEvent = strEvent + "MO,";
                                                        break;
                                                    case 2:
                                                        strEvent = strEvent + "TU,";
                                                        break;
                                                    case 3:
                                                        strEvent = strEvent + "WE,";
                                                        break;
                                                    case 4:
                                                        strEvent = strEvent + "TH,";
                                                        break;
                                                    case 5:
                                                        strEvent = strEvent + "FR,";
                                                        break;
                                                    case 6:
                                                        strEvent = strEvent + "SA,";
                                                        break;
                                                    case 0:
                                                        strEvent = strEvent + "SU,";
                                                        break;
                                                }
                                            }
                                            catch (Exception ex)
                                            {
                                                m_objLogFile.Debug(ex.Message);
                                            }
                                        }
                                        strEvent = strEvent.TrimEnd(',');
                                        strEvent = strEvent + ";WKST=SU";

                                    }
                                    strEvent = strEvent + "\r\n";
                                    break;

                                // Monthly: RepeatAdjust "n.d" adds BYDAY for day d, where 1 is
                                // Monday and 7 is Sunday, unlike the weekly numbering, plus
                                // BYSETPOS=n, so "2.3" gives ;BYDAY=WE;BYSETPOS=2. A value without
                                // a dot is taken as the day of the month: "15" gives
                                // ;BYMONTHDAY=15.
                                case "MP":
                                    strEvent = strEvent + "INTERVAL=" + p_objDataRow["RepeatInterval"].ToString() +
                                        ";COUNT=" + p_repeatOccurenceLength;
                                    if (!(p_objDataRow["RepeatAdjust"].ToString() == null || p_objDataRow["RepeatAdjust"].ToString() == ""))
                                    {
                                        if (p_objDataRow["RepeatAdjust"].ToString().Contains("."))
                                        {
                                            string[] strSetPos = p_objDataRow["RepeatAdjust"].ToString().Split('.');
                                            switch (Convert.ToInt32(strSetPos[1]))
                                            {
                                                case 1:
                                                    strEvent = strEvent + ";BYDAY=MO";
                                                    break;
                                                case 2:
                                                    strEvent = strEvent + ";BYDAY=TU";
                                                    break;
                                                case 3:
                                                    strEvent = strEvent + ";BYDAY=WE";
                                                    break;
                                                case 4:
                                                    strEvent = strEvent + ";BYDAY=TH";
                                                    break;
                                                case 5:
                                                    strEvent = strEvent + ";BYDAY=FR";
                                                    break;
                                                case 6:
                                                    strEvent = strEvent + ";BYDAY=SA";
                                                    break;
                                                case 7:
                                                    strEvent = strEvent + ";BYDAY=SU";
                                                    break;
                                            }
                                            if (strSetPos[0] != null && strSetPos[0] != "")
                                            {
                                                strEvent = strEvent + ";BYSETPOS=" + strSetPos[0];
                                            }
                                        }
                                        else
                                        {
                                            strEvent = strEvent + ";BYMONTHDAY=" + p_objDataRow["RepeatAdjust"].ToString();
                                        }
                                    }
                                    strEvent = strEvent + "\r\n";
                                    break;

                                // MD is handled exactly like MP above.
                                case "MD":
                                    strEvent = strEvent + "INTERVAL=" + p_objDataRow["RepeatInterval"].ToString() +
                                        ";COUNT=" + p_repeatOccurenceLength;
                                    if (!(p_objDataRow["RepeatAdjust"].ToString() == null || p_objDataRow["RepeatAdjust"].ToString() == ""))
                                    {
                                        if (p_objDataRow["RepeatAdjust"].ToString().Contains("."))
                                        {
                                            string[] strSetPos = p_objDataRow["RepeatAdjust"].ToString().Split('.');
                                            switch (Convert.ToInt32(strSetPos[1]))
                                            {
                                                case 1:
                                                    strEvent = strEvent + ";BYDAY=MO";
                                                    break;
                                                case 2:
                                                    strEvent = strEvent + ";BYDAY=TU";
                                                    break;
                                                case 3:
                                                    strEvent = strEvent + ";BYDAY=WE";
                                                    break;
                                                case 4:
                                                    strEvent = strEvent + ";BYDAY=TH";
                                                    break;
                                                case 5:
                                                    strEvent = strEvent + ";BYDAY=FR";
                                                    break;
                                                case 6:
                                                    strEvent = strEvent + ";BYDAY=SA";
                                                    break;
                                                case 7:
                                                    strEvent = strEvent + ";BYDAY=SU";
                                                    break;
                                            }
                                            if (strSetPos[0] != null && strSetPos[0] != "")
                                            {
                                                strEvent = strEvent + ";BYSETPOS=" + strSetPos[0];
                                            }
                                        }
                                        else
                                        {
                                            strEvent = strEvent + ";BYMONTHDAY=" + p_objDataRow["RepeatAdjust"].ToString();
                                        }
                                    }
                                    strEvent = strEvent + "\r\n";
                                    break;
                                // Yearly units write COUNT before INTERVAL and add no BYMONTH or
                                // BYDAY part; the interval text is written even when empty.
                                case "YP":
                                    strEvent = strEvent + "COUNT=" + p_repeatOccurenceLength + ";INTERVAL=" + p_objDataRow["RepeatInterval"].ToString() + "\r\n";
                                    break;
                                case "YD":
                                    strEvent = strEvent + "COUNT=" + p_repeatOccurenceLength + ";INTERVAL=" + p_objDataRow["RepeatInterval"].ToString() + "\r\n";
                                    break;
                            }
                        }
                    }
                    catch (Exception ex)
                    {
                        m_objLogFile.Error("Message::" + ex.Message);
                        m_objLogFile.Error("Stack Trace::" + ex.StackTrace);
                    }
                }
                #endregion
                #endregion
                {
                    string strSubject;
                    strSubject = p_objDataRow["Subject"].ToString();
                    if (!(string.IsNullOrEmpty(strSubject)))
                    {
                        strEvent = strEvent + "SUMMARY;LANGUAGE=en-us:" + strSubject + "\r\n";
                    }
                    else
                    {
                        strEvent = strEvent + "SUMMARY;LANGUAGE=en-us: " + "\r\n";
                    }
                }



                strEvent = strEvent + "TRANSP:OPAQUE\r\n";
                // UID is the ApptUNID; documents exported in the no-UNID pass get an empty UID
                // line.
                strEvent = strEvent + "UID:" + p_objDataRow["ApptUNID"].ToString() + "\r\n";
                if (!(p_objDataRow["BusyPriority"].ToString() == null || p_objDataRow["BusyPriority"].ToString() == ""))
                {
                    try
                    {
                        // BusyPriority 1 maps to BUSY and 2 to FREE; other numbers write nothing,
                        // and non-numeric text throws and is logged at debug level.
                        switch (Convert.ToInt32(p_objDataRow["BusyPriority"].ToString()))
                        {
                            case 1:
                                strEvent = strEvent + "X-MICROSOFT-CDO-BUSYSTATUS:BUSY" + "\r\n";
                                break;
                            case 2:
                                strEvent = strEvent + "X-MICROSOFT-CDO-BUSYSTATUS:FREE" + "\r\n";
                                break;
                        }
                    }
                    catch (Exception ex)
                    {
                        m_objLogFile.Debug(ex.StackTrace);
                    }

                }

                // Importance is the raw DeliveryPriority text, empty when the item was missing;
                // the other four lines are fixed values.
                strEvent = strEvent + 
                    "X-MICROSOFT-CDO-IMPORTANCE:" + p_objDataRow["DeliveryPriority"].ToString() + "\r\n" +
                    "X-MICROSOFT-DISALLOW-COUNTER:FALSE\r\nX-MS-OLK-ALLOWEXTERNCHECK:TRUE\r\n" +
                    "X-MS-OLK-AUTOFILLLOCATION:FALSE\r\nX-MS-OLK-CONFTYPE:0\r\n";

#region VAlarm Added
                // AlarmOffset is an int column, so its text is never empty and a VALARM block is
                // written for every event; a missing offset gives TRIGGER:-PT0M.
                if (p_objDataRow["AlarmOffset"].ToString() != null && p_objDataRow["AlarmOffset"].ToString() != "")
                {
                    try
                    {
                        strEvent = strEvent + "BEGIN:VALARM\r\n";
                        // Math.Abs drops the sign, so offsets of -15 and 15 both give a reminder
                        // 15 minutes before the start.
                        strEvent = strEvent + "TRIGGER:-PT" + Math.Abs(Convert.ToInt32(p_objDataRow["AlarmOffset"].ToString())) + "M\r\n";
                        strEvent = strEvent + "ACTION:DISPLAY\r\nDESCRIPTION:Reminder\r\nEND:VALARM\r\n";
                    }
                    catch (Exception ex)
                    {
                        m_objLogFile.Debug(ex.Message);
                        m_objLogFile.Debug(ex.StackTrace);
                    }
                }
#endregion

                // Everything gathered since the attachments, closing lines included, goes out in
                // one UTF-8 append.
                strEvent = strEvent + "END:VEVENT\r\nEND:VCALENDAR\r\n";
                data = System.Text.Encoding.UTF8.GetBytes(strEvent);
                Filepath.AppendFile(ICSfilepath, data);

                m_ipercent = m_ipercent + m_iRealCalEntries / (iIndex+1);
                // createIcsFile runs on the worker thread, so this branch is taken; Invoke blocks
                // until UpdateLabels has run on the UI thread. The file counter is advanced only
                // in this branch.
                if (this.InvokeRequired)
                {
                    object[] objLabelObject = new object[3];
                    objLabelObject[0] = ICSfileName + ".ics";
                    m_calendarcount = m_calendarcount + 1;
                    objLabelObject[1] = m_calendarcount;
                    objLabelObject[2] = m_duplcnt;

                    this.Invoke(new UpdateLabelsDelegate(UpdateLabels), objLabelObject);
                }
            }
            catch (Exception e)
            {
                m_objLogFile.Error("MigrationOptionControls  -> createICSFile() : " + e.Message);
                m_objLogFile.Error(" Stack Strace : " + e.StackTrace);
            }
            finally
            {
                try
                {
                    // Any error while closing is ignored, so a failure here never reaches the
                    // caller.
                    Filepath.FileHandle.Close();
                    data = null;
                }
                catch { }
            }
        }
        #endregion

        #region Change Date Time Fromat
        /// <summary>
        /// Formats a date as yyyyMMdd, or as yyyyMMddTHHmmss when p_boolonlydate is false, padding
        /// month, day and time parts to two digits. The year is not padded: DateTime.MinValue gives
        /// "10101" or "10101T000000", and a time of 9:05:03 ends in "T090503".
        /// </summary>
        private string changeDatetimeFormat(DateTime p_datetime, bool p_boolonlydate)
        {
            string returndate = "";
            try
            {
                returndate = p_datetime.Year.ToString();
                if (p_datetime.Month < 10)
                {
                    returndate = returndate + "0" + p_datetime.Month.ToString();
                }
                else
                {
                    returndate = returndate + p_datetime.Month.ToString();
                }
                if (p_datetime.Day < 10)
                {
                    returndate = returndate + "0" + p_datetime.Day.ToString();
                }
                else
                {
                    returndate = returndate + p_datetime.Day.ToString();
                }
                if (p_boolonlydate)
                {
                    return returndate;
                }
                returndate = returndate + "T";
                if (p_datetime.Hour < 10)
                {
                    returndate = returndate + "0" + p_datetime.Hour.ToString();
                }
                else
                {
                    returndate = returndate + p_datetime.Hour.ToString();
                }
                if (p_datetime.Minute < 10)
                {
                    returndate = returndate + "0" + p_datetime.Minute.ToString();
                }
                else
                {
                    returndate = returndate + p_datetime.Minute.ToString();
                }
                if (p_datetime.Second < 10)
                {
                    returndate = returndate + "0" + p_datetime.Second.ToString();
                }
                else
                {
                    returndate = returndate + p_datetime.Second.ToString();
                }
            }
            catch (Exception e)
            {
                m_objLogFile.Error("MigrationOptionControls  -> changeDateFormat() : " + e.Message);
                m_objLogFile.Error(" Stack Strace : " + e.StackTrace);
            }
            return returndate;
        }
        #endregion
        #endregion

        #region EventHandlers

        #region btnExport_Click
        /// <summary>
        /// Both the NSF path and the destination folder must be chosen before export. The menus
        /// stay disabled until the worker completes, or until the export fails to start.
        /// </summary>
        private void btnExport_Click(object sender, EventArgs e)
        {
            try
            {
                // The source is checked before the destination, so with neither chosen only the
                // NSF message appears.
                if (m_strNSFPath == "")
                {
                    PrinoVex.Gadgets.Util.ShowAlert("PrinoVex", "PrinoVex Lotus Calendar To ICS v1.0.0.0", "Please Select the NSF File and Continue.", PrinoVex.Gadgets.Choice.OK, PrinoVex.Gadgets.IconType.INFORMATION);
                    return;
                }
                else
                {
                    if (m_strPathToSave == "")
                    {
                        PrinoVex.Gadgets.Util.ShowAlert("PrinoVex", "PrinoVex Lotus Calendar To ICS v1.0.0.0", "Please Select the Proper Destination Folder", PrinoVex.Gadgets.Choice.OK, PrinoVex.Gadgets.IconType.INFORMATION);
                        return;
                    }

                    // Cancel is disabled and enabled again a few lines below, so it ends up
                    // enabled during the export and can still close the application.
                    btnCancel.Enabled = false;
                    objMainForm.Menu_Home.Enabled = false;
                    objMainForm.menu_Open.Enabled = false;
                    btnExport.Enabled = false;
                    btnBrowseDetn.Enabled = false;
                    btnBrowser.Enabled = false;
                    btnCancel.Enabled = true;
                    objMainForm.filToolStripMenuItem.Enabled = false;
                    objMainForm.buyOnline.Enabled = false;
                   
                    objMainForm.Menu_Help.Enabled = false;
                    objMainForm.Menu_Exit.Enabled = false;
                    objMainForm.Menu_ContactSupport.Enabled = false;
                    objMainForm.helpContentsToolStripMenuItem.Enabled = false;
                    objMainForm.helpToolStripMenuItem.Enabled = false;
                    // Demo notice only; the 15-entry limit itself is enforced in getCalenderTable.
                    if (!PrinoVex.Gadgets.Util.IsFullVersion())
                    {
                        PrinoVex.Gadgets.Util.ShowAlert("PrinoVex", "PrinoVex Lotus Calendar To ICS v1.0.0.0", "In Demo Version only 15 Calendars Entries will get migrated.", PrinoVex.Gadgets.Choice.OK, PrinoVex.Gadgets.IconType.INFORMATION);
                    }
                    // Runs the setup synchronously on the UI thread; the window does not respond
                    // until the worker has been started or setup has failed.
                    NsfCommonFunction();
                }
            }
            catch (Exception excpt)
            {
                m_objLogFile.Error("MigrationOptionControls class -> btnExport_Click() : " + excpt.Message);
            }


        }
        #endregion

        #region btnBrowser_Click
        /// <summary>
        /// Export is enabled and the path box cleared before the dialog opens, so cancelling leaves
        /// Export enabled and m_strNSFPath holding any earlier choice while the box shows nothing.
        /// The filter and DefaultExt limit the choice to .nsf files.
        /// </summary>
        private void btnBrowser_Click(object sender, EventArgs e)
        {
            try
            {
               
                txtFilePath.Text = "";
                btnExport.Enabled = true;
                openSourceFileDialog.Multiselect = false;
                openSourceFileDialog.FileName = "";
                openSourceFileDialog.DefaultExt = ".nsf";
                openSourceFileDialog.Filter = "NSF Files (*.nsf)|*.nsf";
                if (openSourceFileDialog.ShowDialog(this) == DialogResult.Cancel)
                {
                    return;
                }
                m_strNSFPath = openSourceFileDialog.FileName;
                txtFilePath.Text = openSourceFileDialog.FileName;
            }
            catch (Exception excpt)
            {
                m_objLogFile.Error("MigrationOptionControls class -> btnBrowser_Click() : " + excpt.Message + excpt.StackTrace);
            }
        }
        #endregion

        #region  openSourceFileDialog_FileOk
        /// <summary>
        /// Empty, but subscribed to FileOk in InitializeComponent, so it cannot be deleted without
        /// that subscription.
        /// </summary>
        private void openSourceFileDialog_FileOk(object sender, CancelEventArgs e)
        {

        }
        #endregion

        #region btnBrowseDetn_Click
        private void btnBrowseDetn_Click(object sender, EventArgs e)
        {
            try
            {

                // Cancelling, or a dialog that returns an empty path, leaves the previous
                // destination unchanged.
                if (openDestinationFolderDialog.ShowDialog() == DialogResult.Cancel)
                {
                    return;
                }

                if (openDestinationFolderDialog.SelectedPath == "")
                {
                    return;
                }
                txtDestinationPath.Text = openDestinationFolderDialog.SelectedPath;
                m_strPathToSave = openDestinationFolderDialog.SelectedPath;
                // Export is enabled here even when no NSF file has been chosen; btnExport_Click
                // then shows the select-file message.
                btnExport.Enabled = true;
            }
            catch (Exception excpt)
            {
                m_objLogFile.Error("MigrationOptionControls class -> btnBrowseDetn_Click() : " + excpt.Message + excpt.StackTrace);
            }
        }
        #endregion

        #region UpdateLabels
        /// <summary>
        /// Runs on the UI thread through Invoke from createIcsFile. It shows the progress bar in
        /// marquee mode, so progress appears as activity rather than a percentage, and writes the
        /// last file name and the two counts. DoEvents lets the bar repaint between files.
        /// Exceptions are swallowed without logging.
        /// </summary>
        private void UpdateLabels(string ICSFileName, int ICSFileCount, int DuplicateCount)
        {
            try
            {
                progressBar.Visible = true;
                Application.DoEvents();
                lblDisplayFileName.Text = ICSFileName;
                lblDisplayICScnt.Text = ICSFileCount.ToString();
                lblDisplayDuplicate.Text = DuplicateCount.ToString();
                progressBar.Style = System.Windows.Forms.ProgressBarStyle.Marquee;
            }
            catch (Exception ex)
            {
            }

        }
        #endregion
    #region Background WOrker   
     
        /// <summary>
        /// Worker-thread body: the whole export runs here, then the attachment folder and
        /// everything in it is deleted. The deletion has to come after getCalenderTable returns,
        /// because createIcsFile reads each attachment from that folder to embed it.
        /// </summary>
        private void backgroundWorker_DoWork(object sender, DoWorkEventArgs e)
        {
                getCalenderTable(m_strAttachmentPath);
                if (m_strAttachmentPath != null)
                {
                    try
                    {
                        if (System.IO.Directory.Exists(m_strAttachmentPath))
                        {
                            // Recursive delete; a failure, such as a file still open, is only
                            // logged and the worker completes normally.
                            System.IO.Directory.Delete(m_strAttachmentPath, true);
                        }
                    }
                    catch (Exception EXP)
                    {
                        m_objLogFile.Error("MigrationOptionControls class -> StartConversion()[Delete Attachment Folder] :: " + EXP.Message);
                    }
                }
        }

        /// <summary>
        /// Runs on the UI thread after DoWork returns. It hides the bar, shows the success alert
        /// and re-enables the menus; Export stays disabled and the two Browse buttons keep the
        /// disabled state set by btnExport_Click.
        /// </summary>
        private void backgroundWorker_RunWorkerCompleted(object sender, RunWorkerCompletedEventArgs e)
        {
            progressBar.Visible = false;
            PrinoVex.Gadgets.Util.ShowAlert("PrinoVex", "PrinoVex Lotus Calendar To ICS v1.0.0.0", "Migration Done Successfully.", PrinoVex.Gadgets.Choice.OK, PrinoVex.Gadgets.IconType.INFORMATION);
            objMainForm.Menu_Home.Enabled = true;
            objMainForm.menu_Open.Enabled = true;
            btnExport.Enabled = false;
            btnCancel.Enabled = true;
            objMainForm.filToolStripMenuItem.Enabled = true;
            objMainForm.Menu_Help.Enabled = true;
            objMainForm.Menu_Exit.Enabled = true;
            objMainForm.Menu_ContactSupport.Enabled = true;
            objMainForm.helpContentsToolStripMenuItem.Enabled = true;
            objMainForm.helpToolStripMenuItem.Enabled = true;
            if (!PrinoVex.Gadgets.Util.IsFullVersion())
            {
                objMainForm.buyOnline.Enabled = true;
            }
        }
    #endregion    
        #region btnCancel_Click
        /// <summary>
        /// Alert title and text come from the AppTitle and CANCEL_PREV application settings.
        /// Answering Yes disposes the main form.
        /// </summary>
        private void btnCancel_Click(object sender, EventArgs e)
        {
            if (PrinoVex.Gadgets.Util.ShowAlert(System.Configuration.ConfigurationSettings.AppSettings["AppTitle"], System.Configuration.ConfigurationSettings.AppSettings["CANCEL_PREV"], PrinoVex.Gadgets.Choice.YESNO) == DialogResult.Yes)
            {
                objMainForm.Dispose();
            }
        }
        #endregion

        #region Mouse Move Events
        #region btnBrowser_MouseLeave
        /// <summary>
        /// Status text for the source Browse button; MouseMove and MouseLeave set the same text, so
        /// it stays after the pointer leaves until another button changes it.
        /// </summary>
        private void btnBrowser_MouseLeave(object sender, EventArgs e)
        {
            objMainForm.toolStripStatusLabel.Text = "Click to select the Lotus file";
        }

        #endregion

        #region btnBrowser_MouseMove
        private void btnBrowser_MouseMove(object sender, MouseEventArgs e)
        {
            objMainForm.toolStripStatusLabel.Text = "Click to select the Lotus file";
        }
        #endregion

        #region btnBrowseDetn_MouseMove
        /// <summary>
        /// Status text for the destination Browse button, set the same way on move and on leave.
        /// </summary>
        private void btnBrowseDetn_MouseMove(object sender, MouseEventArgs e)
        {
            objMainForm.toolStripStatusLabel.Text = "Click to select the destination folder";
        }

        #endregion

        #region btnBrowseDetn_MouseLeave
        private void btnBrowseDetn_MouseLeave(object sender, EventArgs e)
        {
            objMainForm.toolStripStatusLabel.Text = "Click to select the destination folder";
        }
        #endregion

        #region btnExport_MouseLeave
        /// <summary>
        /// Status text for Export, set the same way on move and on leave.
        /// </summary>
        private void btnExport_MouseLeave(object sender, EventArgs e)
        {
            objMainForm.toolStripStatusLabel.Text = "Click to export Lotus calendar to ICS";
        }

        #endregion

        #region btnExport_MouseMove
        private void btnExport_MouseMove(object sender, MouseEventArgs e)
        {
            objMainForm.toolStripStatusLabel.Text = "Click to export Lotus calendar to ICS";
        }
        #endregion

        #region btnCancel_MouseLeave
        /// <summary>
        /// Status text for Cancel, set the same way on move and on leave.
        /// </summary>
        private void btnCancel_MouseLeave(object sender, EventArgs e)
        {
            objMainForm.toolStripStatusLabel.Text = "Click to exit";
        }

        #endregion

        #region btnCancel_MouseMove
        private void btnCancel_MouseMove(object sender, MouseEventArgs e)
        {
            objMainForm.toolStripStatusLabel.Text = "Click to exit";
        }
        #endregion


        #endregion



        /// <summary>
        /// Empty handlers subscribed in InitializeComponent; removing one also means removing its
        /// subscription there.
        /// </summary>
        private void grpBxCountDetails_Enter(object sender, EventArgs e)
        {
           
        }

        private void mainPanel_Paint(object sender, PaintEventArgs e)
        {

        }

        private void txtFilePath_TextChanged(object sender, EventArgs e)
        {

        }

        private void txtDestinationPath_TextChanged(object sender, EventArgs e)
        {

        }

        private void progressBar_Click(object sender, EventArgs e)
        {

        }


        #endregion

    }
}
