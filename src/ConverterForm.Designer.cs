using System;
using System.Data;
using System.Drawing;
using System.Windows.Forms;
using System.ComponentModel;
using System.IO;
using System.Reflection;
using BrightIdeasSoftware;
using iTunesLib;
using System.IO.Compression;

namespace Converter
{
    public partial class ConverterForm : Form
    {
        private ToolStripMenuItem SetAlbumMenuItem;
        private ToolStripTextBox AlbumTextBox;
        private ToolStripMenuItem setArtistMenuItem;
        private ToolStripTextBox ArtistTextBox;
        private ToolStripSeparator toolStripSeparator1;
        private ToolStripMenuItem OpenFolderMenuItem;
        private ContextMenuStrip CompletedMenu;
        private ToolStripMenuItem playMenuItem;
        private ToolStripSeparator toolStripSeparator2;
        private ToolStripMenuItem CancelMenuItem;
        private ToolStripMenuItem removeMenuItem;
        private ListViewGroup WorkingGroup;
        private ListViewGroup QueuedGroup;
        private BarRenderer ConvertedProgress;
        private BarRenderer DownloadedProgressBar;
        private RadioButton LowradioButton;
        private ImageList imageList1;
        public Button StartButton;
        public  ToolTip StartButtonToolTip;
        private ObjectListView Mp3ListView;
        private ObjectListView ImageMp3ListView;
        
        private OLVColumn olvArtist;
        private OLVColumn olvAlbum;
        private OLVColumn olvProgress;
        private OLVColumn olvConverted;
        private OLVColumn olvDownloaded;
        public Image PinImage;
        public Image UnPinImage;
        private OLVColumn olvName;
        private Label label1;
        private TextBox URLTextEdit;

        private FolderBrowserDialog folderBrowserDialog1;
        private Button Savebutton;
        private TextBox SaveTextBox;
        private Label labelSave;
        
        private CheckBox checkUpdateItunes;
        
        /// <summary>
        /// Required designer variable.
        /// </summary>
        private System.ComponentModel.IContainer components = null;
        
        private Label labelFormat;
        private ComboBox comboBoxFormat;
        private GroupBox AdvancedGroup;
        private Label labelQuality;
        private Button AdvancedButton;
        private RadioButton radioHigh;
        private CheckBox checkBoxKeep;
        private RadioButton radioLow;
        private OLVColumn Groups;
        private OLVColumn olvColumn1;
        private OLVColumn olvColumn2;
        private OLVColumn olvColumn3;
        private OLVColumn olvColumn4;
        private OLVColumn olvColumn5;
        private OLVColumn olvColumn6;
        private OLVColumn olvColumn7;
        private ImageList imageList2;
        private TrackBar trackBar1;
        private Button Pin;
        private OLVColumn olvEmpty;
        
        bool ShowAdvancedOnClick;
        
        int OnTop;
        int CurrentFormat;
        int Sizex;
        int Sizey;
        int PositionX;
        int PositionY;
        
        int OpacityPercent;
        bool LowQuality;
        bool UpdateItunes;
        bool KeepVideo;
        private ToolStripMenuItem AddToItunes;
        private ToolStripMenuItem Redownload;
        private ImageList imageList3;
        private ListViewGroup CompletedGroup;
        private ToolTip toolTips;
        
        string UrlDefaultText;
        

        private ToolStripMenuItem SoundEditor;
        public ConverterForm()
        {
            try
            {

                this.TopLevel = true;
                AppDomain.CurrentDomain.AssemblyResolve += new ResolveEventHandler(MyResolveEventHandler);
                InitializeComponent();

                
                this.ClientSize = new Size(850 - 10, 578 - 22);
                Sizex = this.Size.Width;
                Sizey = this.Size.Height;
                PositionX = this.Location.X;
                PositionY = this.Location.Y;
                OpacityPercent = 100;
                LowQuality = false;
                UpdateItunes = false;
                KeepVideo = false;
                OnTop = 0;
            }
            catch 
            {
                base.Dispose(true);
                throw;
            }
        }
        
        public void InitializeList(System.Collections.IEnumerable list)
        {
            Mp3ListView.SetObjects(list);
        }
        
        public void AddNewFile(object File)
        {
            Mp3ListView.AddObject(File);
        }
        
        public void UpdateList()
        {
            Mp3ListView.Update();
        }
        
        public void RefreshFile(object File)
        {
            Mp3ListView.RefreshObject(File);
        }
        
        public void RefreshGroups()
        {
            Mp3ListView.Sort(this.Groups);
        }
        
        public void RemoveFile(object File)
        {
            Mp3ListView.RemoveObject(File);
        }
        
        public void EnableStart(bool status)
        {
            StartButton.Enabled = status;
        }
        
        public int AddImage(Bitmap Bitmap)
        {
            imageList1.Images.Add(Bitmap);
            return imageList1.Images.Count - 1;
        }
        
        public void ShowError(string Error)
        {
            MessageBox.Show(Error);
        }
        public void AddFormat(string FormatStr)
        {
            comboBoxFormat.Items.Add(FormatStr);
        }
        
        public void setLocation(int x, int y)
        {
            PositionX = x;
            PositionY = y;
        }
        public void SetIsPin(int IsPin)
        {
            OnTop = IsPin;
        }
        
        public void SetSize(int x, int y)
        {
            Sizex = x;
            Sizey = y;
        }
        
        public void SetOpacity(int percent)
        {
            OpacityPercent = percent;
        }
        
        public void SetAddToItunes(bool status)
        {
            UpdateItunes = status;
        }
        
        public void setLowQuality(bool status)
        {
            LowQuality = status;
        }
        
        public void setKeepVideo(bool status)
        {
            KeepVideo = status;
        }
        
        public void setCurrentFormat(int Format)
        {
            CurrentFormat = Format;
        }
        
        private void InitializeComponent()
        {
            this.components = new System.ComponentModel.Container();
            System.ComponentModel.ComponentResourceManager resources = new System.ComponentModel.ComponentResourceManager(typeof(ConverterForm));
            this.SetAlbumMenuItem = new System.Windows.Forms.ToolStripMenuItem();
            this.AlbumTextBox = new System.Windows.Forms.ToolStripTextBox();
            this.setArtistMenuItem = new System.Windows.Forms.ToolStripMenuItem();
            this.ArtistTextBox = new System.Windows.Forms.ToolStripTextBox();
            this.toolStripSeparator1 = new System.Windows.Forms.ToolStripSeparator();
            this.OpenFolderMenuItem = new System.Windows.Forms.ToolStripMenuItem();
            this.CompletedMenu = new System.Windows.Forms.ContextMenuStrip(this.components);
            this.playMenuItem = new System.Windows.Forms.ToolStripMenuItem();
            this.AddToItunes = new System.Windows.Forms.ToolStripMenuItem();
            this.Redownload = new System.Windows.Forms.ToolStripMenuItem();
            this.SoundEditor = new System.Windows.Forms.ToolStripMenuItem();
            this.toolStripSeparator2 = new System.Windows.Forms.ToolStripSeparator();
            this.CancelMenuItem = new System.Windows.Forms.ToolStripMenuItem();
            this.removeMenuItem = new System.Windows.Forms.ToolStripMenuItem();
            this.LowradioButton = new System.Windows.Forms.RadioButton();
            this.StartButton = new System.Windows.Forms.Button();
            this.label1 = new System.Windows.Forms.Label();
            this.URLTextEdit = new System.Windows.Forms.TextBox();
            this.folderBrowserDialog1 = new System.Windows.Forms.FolderBrowserDialog();
            this.Savebutton = new System.Windows.Forms.Button();
            this.SaveTextBox = new System.Windows.Forms.TextBox();
            this.labelSave = new System.Windows.Forms.Label();
            this.checkUpdateItunes = new System.Windows.Forms.CheckBox();
            this.imageList1 = new System.Windows.Forms.ImageList(this.components);
            this.DownloadedProgressBar = new BrightIdeasSoftware.BarRenderer();
            this.ConvertedProgress = new BrightIdeasSoftware.BarRenderer();
            this.Mp3ListView = new BrightIdeasSoftware.ObjectListView();
            this.olvEmpty = new BrightIdeasSoftware.OLVColumn();
            this.olvName = new BrightIdeasSoftware.OLVColumn();
            this.olvArtist = new BrightIdeasSoftware.OLVColumn();
            this.olvAlbum = new BrightIdeasSoftware.OLVColumn();
            this.olvProgress = new BrightIdeasSoftware.OLVColumn();
            this.olvDownloaded = new BrightIdeasSoftware.OLVColumn();
            this.Groups = new BrightIdeasSoftware.OLVColumn();
            this.olvConverted = new BrightIdeasSoftware.OLVColumn();
            this.imageList2 = new System.Windows.Forms.ImageList(this.components);
            this.labelFormat = new System.Windows.Forms.Label();
            this.comboBoxFormat = new System.Windows.Forms.ComboBox();
            this.AdvancedGroup = new System.Windows.Forms.GroupBox();
            this.checkBoxKeep = new System.Windows.Forms.CheckBox();
            this.radioLow = new System.Windows.Forms.RadioButton();
            this.radioHigh = new System.Windows.Forms.RadioButton();
            this.labelQuality = new System.Windows.Forms.Label();
            this.AdvancedButton = new System.Windows.Forms.Button();
            this.ImageMp3ListView = new BrightIdeasSoftware.ObjectListView();
            this.olvColumn1 = new BrightIdeasSoftware.OLVColumn();
            this.olvColumn2 = new BrightIdeasSoftware.OLVColumn();
            this.olvColumn3 = new BrightIdeasSoftware.OLVColumn();
            this.olvColumn4 = new BrightIdeasSoftware.OLVColumn();
            this.olvColumn5 = new BrightIdeasSoftware.OLVColumn();
            this.olvColumn6 = new BrightIdeasSoftware.OLVColumn();
            this.olvColumn7 = new BrightIdeasSoftware.OLVColumn();
            this.trackBar1 = new System.Windows.Forms.TrackBar();
            this.Pin = new System.Windows.Forms.Button();
            this.imageList3 = new System.Windows.Forms.ImageList(this.components);
            this.toolTips = new System.Windows.Forms.ToolTip(this.components);
            this.CompletedMenu.SuspendLayout();
            ((System.ComponentModel.ISupportInitialize)(this.Mp3ListView)).BeginInit();
            this.AdvancedGroup.SuspendLayout();
            ((System.ComponentModel.ISupportInitialize)(this.ImageMp3ListView)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.trackBar1)).BeginInit();
            this.SuspendLayout();
            // 
            // SetAlbumMenuItem
            // 
            this.SetAlbumMenuItem.DropDownItems.AddRange(new System.Windows.Forms.ToolStripItem[] {
            this.AlbumTextBox});
            this.SetAlbumMenuItem.Name = "SetAlbumMenuItem";
            this.SetAlbumMenuItem.Size = new System.Drawing.Size(164, 22);
            this.SetAlbumMenuItem.Text = "Set Album";
            // 
            // AlbumTextBox
            // 
            this.AlbumTextBox.Name = "AlbumTextBox";
            this.AlbumTextBox.Size = new System.Drawing.Size(100, 23);
            this.AlbumTextBox.KeyPress += new System.Windows.Forms.KeyPressEventHandler(this.AlbumKeyPress);
            this.AlbumTextBox.Click += new System.EventHandler(this.MenuTextBox_Click);
            // 
            // setArtistMenuItem
            // 
            this.setArtistMenuItem.DropDownItems.AddRange(new System.Windows.Forms.ToolStripItem[] {
            this.ArtistTextBox});
            this.setArtistMenuItem.Name = "setArtistMenuItem";
            this.setArtistMenuItem.Size = new System.Drawing.Size(164, 22);
            this.setArtistMenuItem.Text = "Set Artist";
            // 
            // ArtistTextBox
            // 
            this.ArtistTextBox.Name = "ArtistTextBox";
            this.ArtistTextBox.Size = new System.Drawing.Size(100, 23);
            this.ArtistTextBox.KeyPress += new System.Windows.Forms.KeyPressEventHandler(this.ArtistKeyPress);
            this.ArtistTextBox.Click += new System.EventHandler(this.MenuTextBox_Click);
            // 
            // toolStripSeparator1
            // 
            this.toolStripSeparator1.Name = "toolStripSeparator1";
            this.toolStripSeparator1.Size = new System.Drawing.Size(161, 6);
            this.toolStripSeparator1.Click += new System.EventHandler(this.toolStripSeparator1_Click);
            // 
            // OpenFolderMenuItem
            // 
            this.OpenFolderMenuItem.Name = "OpenFolderMenuItem";
            this.OpenFolderMenuItem.Size = new System.Drawing.Size(164, 22);
            this.OpenFolderMenuItem.Text = "Open Folder";
            this.OpenFolderMenuItem.Click += new System.EventHandler(this.OpenFolderMenuItem_Click);
            // 
            // CompletedMenu
            // 
            this.CompletedMenu.Items.AddRange(new System.Windows.Forms.ToolStripItem[] {
            this.playMenuItem,
            this.OpenFolderMenuItem,
            this.AddToItunes,
            this.Redownload,
            this.SoundEditor,
            this.toolStripSeparator1,
            this.SetAlbumMenuItem,
            this.setArtistMenuItem,
            this.toolStripSeparator2,
            this.CancelMenuItem,
            this.removeMenuItem});
            this.CompletedMenu.LayoutStyle = System.Windows.Forms.ToolStripLayoutStyle.Table;
            this.CompletedMenu.Name = "contextMenuStrip1";
            this.CompletedMenu.Size = new System.Drawing.Size(165, 236);
            // 
            // playMenuItem
            // 
            this.playMenuItem.Name = "playMenuItem";
            this.playMenuItem.Size = new System.Drawing.Size(164, 22);
            this.playMenuItem.Text = "Play";
            this.playMenuItem.Click += new System.EventHandler(this.playToolStripMenuItem_Click);
            // 
            // AddToItunes
            // 
            this.AddToItunes.Name = "AddToItunes";
            this.AddToItunes.Size = new System.Drawing.Size(164, 22);
            this.AddToItunes.Text = "Add to iTunes";
            this.AddToItunes.Click += new System.EventHandler(this.AddToItunes_Click);
            // 
            // Redownload
            // 
            this.Redownload.Name = "Redownload";
            this.Redownload.Size = new System.Drawing.Size(164, 22);
            this.Redownload.Text = "Re-download";
            this.Redownload.Click += new System.EventHandler(this.Redownload_Click);
            // 
            // SoundEditor
            // 
            this.SoundEditor.Name = "SoundEditor";
            this.SoundEditor.Size = new System.Drawing.Size(164, 22);
            this.SoundEditor.Text = "Sound Editor";
           
            this.SoundEditor.Click += new System.EventHandler(this.SoundEditor_Click);
            // 
            // toolStripSeparator2
            // 
            this.toolStripSeparator2.Name = "toolStripSeparator2";
            this.toolStripSeparator2.Size = new System.Drawing.Size(161, 6);
            // 
            // CancelMenuItem
            // 
            this.CancelMenuItem.Name = "CancelMenuItem";
            this.CancelMenuItem.Size = new System.Drawing.Size(164, 22);
            this.CancelMenuItem.Text = "Cancel";
            this.CancelMenuItem.Click += new System.EventHandler(this.CancelMenuItem_Click);
            // 
            // removeMenuItem
            // 
            this.removeMenuItem.Name = "removeMenuItem";
            this.removeMenuItem.Size = new System.Drawing.Size(164, 22);
            this.removeMenuItem.Text = "Remove from list";
            this.removeMenuItem.Click += new System.EventHandler(this.removeMenuItem_Click);
            // 
            // LowradioButton
            // 
            this.LowradioButton.AutoSize = true;
            this.LowradioButton.Location = new System.Drawing.Point(142, -27);
            this.LowradioButton.Name = "LowradioButton";
            this.LowradioButton.Size = new System.Drawing.Size(45, 17);
            this.LowradioButton.TabIndex = 5;
            this.LowradioButton.Text = "Low";
            this.LowradioButton.UseVisualStyleBackColor = true;
            // 
            // StartButton
            // 
            this.StartButton.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Right)));
            this.StartButton.BackColor = System.Drawing.SystemColors.GradientInactiveCaption;
            this.StartButton.FlatAppearance.BorderColor = System.Drawing.Color.Gainsboro;
            this.StartButton.FlatStyle = System.Windows.Forms.FlatStyle.System;
            this.StartButton.Font = new System.Drawing.Font("Segoe UI Semibold", 14.25F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.StartButton.Location = new System.Drawing.Point(683, 50);
            this.StartButton.Name = "StartButton";
            this.StartButton.Size = new System.Drawing.Size(124, 54);
            this.StartButton.TabIndex = 73;
            this.StartButton.Text = "Start";
            this.StartButton.UseVisualStyleBackColor = false;
            this.StartButton.Click += new System.EventHandler(this.StartButton_Click);
            // 
            // label1
            // 
            this.label1.AutoSize = true;
            this.label1.Font = new System.Drawing.Font("Segoe UI Semibold", 9F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(177)));
            this.label1.Location = new System.Drawing.Point(10, 8);
            this.label1.Name = "label1";
            this.label1.Size = new System.Drawing.Size(256, 15);
            this.label1.TabIndex = 71;
            this.label1.Text = "Enter video URLs to turn into MP3 music files:";
            // 
            // URLTextEdit
            // 
            this.URLTextEdit.AcceptsReturn = true;
            this.URLTextEdit.AcceptsTab = true;
            this.URLTextEdit.Anchor = ((System.Windows.Forms.AnchorStyles)(((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Left) 
            | System.Windows.Forms.AnchorStyles.Right)));
            this.URLTextEdit.Cursor = System.Windows.Forms.Cursors.Default;
            this.URLTextEdit.Font = new System.Drawing.Font("Microsoft Sans Serif", 8.5F, System.Drawing.FontStyle.Italic, System.Drawing.GraphicsUnit.Point, ((byte)(177)));
            this.URLTextEdit.ForeColor = System.Drawing.SystemColors.WindowFrame;
            this.URLTextEdit.Location = new System.Drawing.Point(12, 33);
            this.URLTextEdit.Multiline = true;
            this.URLTextEdit.Name = "URLTextEdit";
            this.URLTextEdit.ScrollBars = System.Windows.Forms.ScrollBars.Vertical;
            this.URLTextEdit.Size = new System.Drawing.Size(637, 95);
            this.URLTextEdit.TabIndex = 72;
            this.URLTextEdit.Text = "For example:  http://www.youtube.com/watch?v=824LcvHKQ0A&feature=g-all-xit            " +
                "\r\n                      http://www.dailymotion.com/video/xsvp5x_frost-the-woo" +
                "ds_music\r\n";
            this.URLTextEdit.KeyDown += new System.Windows.Forms.KeyEventHandler(this.URLTextEdit_KeyDown);
            this.URLTextEdit.Enter += new System.EventHandler(this.URLTextEdit_Enter);
            this.URLTextEdit.KeyPress += new System.Windows.Forms.KeyPressEventHandler(this.URLTextEdit_KeyPress);
            this.URLTextEdit.TextChanged += new System.EventHandler(this.URLTextEdit_TextChanged);
            this.URLTextEdit.Click += new System.EventHandler(this.URLTextEdit_Click);
            // 
            // folderBrowserDialog1
            // 
            this.folderBrowserDialog1.HelpRequest += new System.EventHandler(this.folderBrowserDialog1_HelpRequest);
            // 
            // Savebutton
            // 
            this.Savebutton.BackColor = System.Drawing.SystemColors.ButtonFace;
            this.Savebutton.BackgroundImage = ((System.Drawing.Image)(resources.GetObject("Savebutton.BackgroundImage")));
            this.Savebutton.BackgroundImageLayout = System.Windows.Forms.ImageLayout.Zoom;
            this.Savebutton.FlatAppearance.BorderColor = System.Drawing.Color.Gainsboro;
            this.Savebutton.FlatAppearance.BorderSize = 0;
            this.Savebutton.FlatStyle = System.Windows.Forms.FlatStyle.Flat;
            this.Savebutton.ImageAlign = System.Drawing.ContentAlignment.MiddleLeft;
            this.Savebutton.Location = new System.Drawing.Point(406, 235);
            this.Savebutton.Margin = new System.Windows.Forms.Padding(0, 0, 3, 3);
            this.Savebutton.Name = "Savebutton";
            this.Savebutton.Size = new System.Drawing.Size(26, 23);
            this.Savebutton.TabIndex = 83;
            this.Savebutton.UseVisualStyleBackColor = false;
            this.Savebutton.Click += new System.EventHandler(this.Savebutton_Click);
            // 
            // SaveTextBox
            // 
            this.SaveTextBox.Location = new System.Drawing.Point(69, 237);
            this.SaveTextBox.Name = "SaveTextBox";
            this.SaveTextBox.Size = new System.Drawing.Size(331, 20);
            this.SaveTextBox.TabIndex = 82;
            // 
            // labelSave
            // 
            this.labelSave.AutoSize = true;
            this.labelSave.Font = new System.Drawing.Font("Segoe UI Semibold", 8.5F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(177)));
            this.labelSave.Location = new System.Drawing.Point(9, 239);
            this.labelSave.Name = "labelSave";
            this.labelSave.Size = new System.Drawing.Size(50, 15);
            this.labelSave.TabIndex = 81;
            this.labelSave.Text = "Save to:";
            this.labelSave.Click += new System.EventHandler(this.labelSave_Click);
            // 
            // checkUpdateItunes
            // 
            this.checkUpdateItunes.AutoSize = true;
            this.checkUpdateItunes.Font = new System.Drawing.Font("Microsoft Sans Serif", 8.5F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(177)));
            this.checkUpdateItunes.Location = new System.Drawing.Point(12, 265);
            this.checkUpdateItunes.Name = "checkUpdateItunes";
            this.checkUpdateItunes.Size = new System.Drawing.Size(323, 19);
            this.checkUpdateItunes.TabIndex = 80;
            this.checkUpdateItunes.Text = "Easy Sync - Place MP3 files in my iTunes music library ";
            this.checkUpdateItunes.UseVisualStyleBackColor = true;
            this.checkUpdateItunes.CheckedChanged += new System.EventHandler(this.checkUpdateItunes_CheckedChanged);
            // 
            // imageList1
            // 
            this.imageList1.ImageStream = ((System.Windows.Forms.ImageListStreamer)(resources.GetObject("imageList1.ImageStream")));
            this.imageList1.TransparentColor = System.Drawing.Color.Transparent;
            this.imageList1.Images.SetKeyName(0, "DefaultVideo.png");
            // 
            // DownloadedProgressBar
            // 
            this.DownloadedProgressBar.MaximumHeight = 12;
            this.DownloadedProgressBar.MaximumWidth = 180;
            this.DownloadedProgressBar.Padding = 10;
           
           
            // 
            // ConvertedProgress
            // 
            this.ConvertedProgress.MaximumHeight = 12;
            this.ConvertedProgress.MaximumWidth = 120;
            this.ConvertedProgress.Padding = 10;
           
            // 
            // Mp3ListView
            // 
            this.Mp3ListView.AllColumns.Add(this.olvEmpty);
            this.Mp3ListView.AllColumns.Add(this.olvName);
            this.Mp3ListView.AllColumns.Add(this.olvArtist);
            this.Mp3ListView.AllColumns.Add(this.olvAlbum);
            this.Mp3ListView.AllColumns.Add(this.olvProgress);
            this.Mp3ListView.AllColumns.Add(this.olvDownloaded);
            this.Mp3ListView.AllColumns.Add(this.Groups);
            this.Mp3ListView.AllColumns.Add(this.olvConverted);
            this.Mp3ListView.Anchor = ((System.Windows.Forms.AnchorStyles)((((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Bottom) 
            | System.Windows.Forms.AnchorStyles.Left) 
            | System.Windows.Forms.AnchorStyles.Right)));
            this.Mp3ListView.CellEditActivation = BrightIdeasSoftware.ObjectListView.CellEditActivateMode.DoubleClick;
            this.Mp3ListView.CellEditEnterChangesRows = true;
            this.Mp3ListView.Columns.AddRange(new System.Windows.Forms.ColumnHeader[] {
            this.olvEmpty,
            this.olvName,
            this.olvArtist,
            this.olvAlbum,
            this.olvProgress,
            this.olvDownloaded,
            this.olvConverted});
            this.Mp3ListView.ContextMenuStrip = this.CompletedMenu;
            this.Mp3ListView.Font = new System.Drawing.Font("Malgun Gothic", 8.25F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(177)));
            this.Mp3ListView.FullRowSelect = true;
            this.Mp3ListView.HideSelection = false;
            this.Mp3ListView.LargeImageList = this.imageList1;
            this.Mp3ListView.Location = new System.Drawing.Point(11, 290);
            this.Mp3ListView.Margin = new System.Windows.Forms.Padding(30, 3, 3, 3);
            this.Mp3ListView.Name = "Mp3ListView";
            this.Mp3ListView.OwnerDraw = true;
            this.Mp3ListView.SelectColumnsOnRightClick = false;
            this.Mp3ListView.SelectColumnsOnRightClickBehaviour = BrightIdeasSoftware.ObjectListView.ColumnSelectBehaviour.None;
            this.Mp3ListView.Size = new System.Drawing.Size(826, 272);
            this.Mp3ListView.SmallImageList = this.imageList1;
            this.Mp3ListView.TabIndex = 103;
            this.Mp3ListView.UseCompatibleStateImageBehavior = false;
            this.Mp3ListView.View = System.Windows.Forms.View.Details;
            this.Mp3ListView.CellEditValidating += new BrightIdeasSoftware.CellEditEventHandler(this.HandleCellEditValidating);
            this.Mp3ListView.MouseDoubleClick += new System.Windows.Forms.MouseEventHandler(this.Mp3ListView_DoubleClicked);
            this.Mp3ListView.KeyDown += new System.Windows.Forms.KeyEventHandler(this.Mp3ListView_KeyDown);
            this.Mp3ListView.SelectedIndexChanged += new System.EventHandler(this.Mp3ListView_SelectedIndexChanged);
            // 
            // olvEmpty
            // 
            this.olvEmpty.Text = "";
            this.olvEmpty.UseFiltering = false;
            this.olvEmpty.Width = 15;
            // 
            // olvName
            // 
            this.olvName.AspectName = "Name";
            this.olvName.ImageAspectName = "Image";
            this.olvName.IsEditable = false;
            this.olvName.Text = "Name";
            this.olvName.Width = 200;
            // 
            // olvArtist
            // 
            this.olvArtist.AspectName = "Artist";
            this.olvArtist.IsEditable = false;
            this.olvArtist.Text = "Artist";
            this.olvArtist.Width = 90;
            // 
            // olvAlbum
            // 
            this.olvAlbum.AspectName = "Album";
            this.olvAlbum.IsEditable = false;
            this.olvAlbum.Text = "Album";
            this.olvAlbum.Width = 90;
            // 
            // olvProgress
            // 
            
            this.olvProgress.AspectName = "Status";
            this.olvProgress.ImageAspectName = "";
            this.olvProgress.IsEditable = false;
            this.olvProgress.Text = "Status";
            this.olvProgress.Width = 90;
            // 
            // olvDownloaded
            // 
            this.olvDownloaded.AspectName = "DownloadedBytes";
            this.olvDownloaded.IsEditable = false;
            this.olvDownloaded.Renderer = this.DownloadedProgressBar;
            this.olvDownloaded.Text = "Download";
            this.olvDownloaded.Width = 180;
            // 
            // Groups
            // 
            this.Groups.AspectName = "StatusForGrouping";
            this.Groups.DisplayIndex = 0;
            this.Groups.IsVisible = false;
            this.Groups.Searchable = false;
            this.Groups.ShowTextInHeader = false;
            this.Groups.Text = "Queued";
            this.Groups.Width = 0;
            // 
            // olvConverted
            // 
            this.olvConverted.AspectName = "ConvertedBytes";
            this.olvConverted.IsEditable = false;
            this.olvConverted.Renderer = this.ConvertedProgress;
            this.olvConverted.Text = "Convert";
            this.olvConverted.Width = 120;
            // 
            // imageList2
            // 
            this.imageList2.ImageStream = ((System.Windows.Forms.ImageListStreamer)(resources.GetObject("imageList2.ImageStream")));
            this.imageList2.TransparentColor = System.Drawing.Color.Transparent;
            this.imageList2.Images.SetKeyName(0, "music16.png");
            this.imageList2.Images.SetKeyName(1, "iTunes_icon4.ico");
            // 
            // labelFormat
            // 
            this.labelFormat.AutoSize = true;
            this.labelFormat.Location = new System.Drawing.Point(18, 46);
            this.labelFormat.Name = "labelFormat";
            this.labelFormat.Size = new System.Drawing.Size(72, 15);
            this.labelFormat.TabIndex = 107;
            this.labelFormat.Text = "File Format:";
            // 
            // comboBoxFormat
            // 
            this.comboBoxFormat.Anchor = ((System.Windows.Forms.AnchorStyles)(((System.Windows.Forms.AnchorStyles.Bottom | System.Windows.Forms.AnchorStyles.Left) 
            | System.Windows.Forms.AnchorStyles.Right)));
            this.comboBoxFormat.DropDownStyle = System.Windows.Forms.ComboBoxStyle.DropDownList;
            this.comboBoxFormat.FormattingEnabled = true;
            this.comboBoxFormat.Location = new System.Drawing.Point(99, 41);
            this.comboBoxFormat.Name = "comboBoxFormat";
            this.comboBoxFormat.Size = new System.Drawing.Size(337, 22);
            this.comboBoxFormat.TabIndex = 106;
            // 
            // AdvancedGroup
            // 
            this.AdvancedGroup.Anchor = ((System.Windows.Forms.AnchorStyles)(((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Left) 
            | System.Windows.Forms.AnchorStyles.Right)));
            this.AdvancedGroup.Controls.Add(this.checkBoxKeep);
            this.AdvancedGroup.Controls.Add(this.radioLow);
            this.AdvancedGroup.Controls.Add(this.comboBoxFormat);
            this.AdvancedGroup.Controls.Add(this.labelFormat);
            this.AdvancedGroup.Controls.Add(this.radioHigh);
            this.AdvancedGroup.Controls.Add(this.labelQuality);
            this.AdvancedGroup.Font = new System.Drawing.Font("Segoe UI Semibold", 8.5F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(177)));
            this.AdvancedGroup.Location = new System.Drawing.Point(13, 134);
            this.AdvancedGroup.Name = "AdvancedGroup";
            this.AdvancedGroup.Size = new System.Drawing.Size(840, 97);
            this.AdvancedGroup.TabIndex = 20;
            this.AdvancedGroup.TabStop = false;
            this.AdvancedGroup.Text = "Advanced";
            this.AdvancedGroup.Enter += new System.EventHandler(this.AdvancedGroup_Enter);
            // 
            // checkBoxKeep
            // 
            this.checkBoxKeep.AutoSize = true;
            this.checkBoxKeep.Location = new System.Drawing.Point(21, 72);
            this.checkBoxKeep.Name = "checkBoxKeep";
            this.checkBoxKeep.Size = new System.Drawing.Size(317, 19);
            this.checkBoxKeep.TabIndex = 18;
            this.checkBoxKeep.Text = "Keep a copy of original video file in DAP download list";
            this.checkBoxKeep.UseVisualStyleBackColor = true;
            // 
            // radioLow
            // 
            this.radioLow.AutoSize = true;
            this.radioLow.Location = new System.Drawing.Point(123, 18);
            this.radioLow.Name = "radioLow";
            this.radioLow.Size = new System.Drawing.Size(48, 19);
            this.radioLow.TabIndex = 10;
            this.radioLow.Text = "Low";
            this.radioLow.UseVisualStyleBackColor = true;
            this.radioLow.CheckedChanged += new System.EventHandler(this.radioLow_CheckedChanged);
            // 
            // radioHigh
            // 
            this.radioHigh.AutoSize = true;
            this.radioHigh.Checked = true;
            this.radioHigh.Location = new System.Drawing.Point(66, 18);
            this.radioHigh.Name = "radioHigh";
            this.radioHigh.Size = new System.Drawing.Size(51, 19);
            this.radioHigh.TabIndex = 9;
            this.radioHigh.TabStop = true;
            this.radioHigh.Text = "High";
            this.radioHigh.UseVisualStyleBackColor = true;
            // 
            // labelQuality
            // 
            this.labelQuality.AutoSize = true;
            this.labelQuality.Location = new System.Drawing.Point(18, 20);
            this.labelQuality.Name = "labelQuality";
            this.labelQuality.Size = new System.Drawing.Size(47, 15);
            this.labelQuality.TabIndex = 8;
            this.labelQuality.Text = "Quality:";
            // 
            // AdvancedButton
            // 
            this.AdvancedButton.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Right)));
            this.AdvancedButton.AutoSize = true;
            this.AdvancedButton.FlatAppearance.BorderColor = System.Drawing.Color.White;
            this.AdvancedButton.FlatAppearance.BorderSize = 0;
            this.AdvancedButton.FlatStyle = System.Windows.Forms.FlatStyle.Flat;
            this.AdvancedButton.Font = new System.Drawing.Font("Microsoft Sans Serif", 8.5F, System.Drawing.FontStyle.Underline, System.Drawing.GraphicsUnit.Point, ((byte)(177)));
            this.AdvancedButton.Location = new System.Drawing.Point(774, 111);
            this.AdvancedButton.Name = "AdvancedButton";
            this.AdvancedButton.Size = new System.Drawing.Size(70, 25);
            this.AdvancedButton.TabIndex = 104;
            this.AdvancedButton.Text = "Advanced";
            this.AdvancedButton.UseVisualStyleBackColor = true;
            this.AdvancedButton.Click += new System.EventHandler(this.AdvancedButton_Click);
            // 
            // ImageMp3ListView
            // 
            this.ImageMp3ListView.AllColumns.Add(this.olvColumn1);
            this.ImageMp3ListView.AllColumns.Add(this.olvColumn2);
            this.ImageMp3ListView.AllColumns.Add(this.olvColumn3);
            this.ImageMp3ListView.AllColumns.Add(this.olvColumn4);
            this.ImageMp3ListView.AllColumns.Add(this.olvColumn5);
            this.ImageMp3ListView.AllColumns.Add(this.olvColumn6);
            this.ImageMp3ListView.AllColumns.Add(this.olvColumn7);
            this.ImageMp3ListView.Anchor = ((System.Windows.Forms.AnchorStyles)((((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Bottom) 
            | System.Windows.Forms.AnchorStyles.Left) 
            | System.Windows.Forms.AnchorStyles.Right)));
            this.ImageMp3ListView.CellEditActivation = BrightIdeasSoftware.ObjectListView.CellEditActivateMode.DoubleClick;
            this.ImageMp3ListView.CellEditEnterChangesRows = true;
            this.ImageMp3ListView.CellEditTabChangesRows = true;
            this.ImageMp3ListView.Columns.AddRange(new System.Windows.Forms.ColumnHeader[] {
            this.olvColumn1,
            this.olvColumn2,
            this.olvColumn3,
            this.olvColumn4,
            this.olvColumn5,
            this.olvColumn6,
            this.olvColumn7});
            this.ImageMp3ListView.FullRowSelect = true;
            this.ImageMp3ListView.Location = new System.Drawing.Point(12, 315);
            this.ImageMp3ListView.Name = "ImageMp3ListView";
            this.ImageMp3ListView.OwnerDraw = true;
            this.ImageMp3ListView.SelectColumnsOnRightClick = false;
            this.ImageMp3ListView.SelectColumnsOnRightClickBehaviour = BrightIdeasSoftware.ObjectListView.ColumnSelectBehaviour.None;
            this.ImageMp3ListView.Size = new System.Drawing.Size(115, 68);
            this.ImageMp3ListView.SmallImageList = this.imageList1;
            this.ImageMp3ListView.TabIndex = 107;
            this.ImageMp3ListView.UseCompatibleStateImageBehavior = false;
            this.ImageMp3ListView.View = System.Windows.Forms.View.Details;
            // 
            // olvColumn1
            // 
            this.olvColumn1.AspectName = "StatusForGrouping";
            this.olvColumn1.IsVisible = false;
            this.olvColumn1.Text = "Grouping";
            this.olvColumn1.Width = 0;
            // 
            // olvColumn2
            // 
            this.olvColumn2.AspectName = "Name";
            this.olvColumn2.ImageAspectName = "Image";
            this.olvColumn2.Text = "Name";
            this.olvColumn2.Width = 300;
            // 
            // olvColumn3
            // 
            this.olvColumn3.AspectName = "Artist";
            this.olvColumn3.Text = "Artist";
            this.olvColumn3.Width = 90;
            // 
            // olvColumn4
            // 
            this.olvColumn4.AspectName = "Album";
            this.olvColumn4.Text = "Album";
            this.olvColumn4.Width = 90;
            // 
            // olvColumn5
            // 
            this.olvColumn5.AspectName = "Status";
            this.olvColumn5.IsEditable = false;
            this.olvColumn5.Text = "Status";
            this.olvColumn5.Width = 64;
            // 
            // olvColumn6
            // 
            this.olvColumn6.AspectName = "DownloadedBytes";
            this.olvColumn6.IsEditable = false;
            this.olvColumn6.Renderer = this.DownloadedProgressBar;
            this.olvColumn6.Text = "Download";
            this.olvColumn6.Width = 120;
            // 
            // olvColumn7
            // 
            this.olvColumn7.AspectName = "ConvertedBytes";
            this.olvColumn7.IsEditable = false;
            this.olvColumn7.Renderer = this.ConvertedProgress;
            this.olvColumn7.Text = "Convert";
            this.olvColumn7.Width = 100;
            // 
            // trackBar1
            // 
            this.trackBar1.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Right)));
            this.trackBar1.Cursor = System.Windows.Forms.Cursors.Default;
            this.trackBar1.Location = new System.Drawing.Point(669, 6);
            this.trackBar1.Margin = new System.Windows.Forms.Padding(0);
            this.trackBar1.Maximum = 100;
            this.trackBar1.Minimum = 30;
            this.trackBar1.Name = "trackBar1";
            this.trackBar1.Size = new System.Drawing.Size(134, 45);
            this.trackBar1.TabIndex = 105;
            this.trackBar1.TickFrequency = 20;
            this.trackBar1.TickStyle = System.Windows.Forms.TickStyle.None;
            this.toolTips.SetToolTip(this.trackBar1, "Change window opacity/transparency");
            this.trackBar1.Value = 100;
            this.trackBar1.Scroll += new System.EventHandler(this.trackBar1_Scroll);
            // 
            // Pin
            // 
            this.Pin.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Right)));
            this.Pin.BackColor = System.Drawing.SystemColors.ButtonFace;
            this.Pin.BackgroundImageLayout = System.Windows.Forms.ImageLayout.Center;
            this.Pin.Cursor = System.Windows.Forms.Cursors.Default;
            this.Pin.FlatAppearance.BorderColor = System.Drawing.SystemColors.AppWorkspace;
            this.Pin.FlatAppearance.BorderSize = 0;
            this.Pin.FlatStyle = System.Windows.Forms.FlatStyle.Flat;
            this.Pin.ForeColor = System.Drawing.SystemColors.ControlLightLight;
            this.Pin.Image = ((System.Drawing.Image)(resources.GetObject("Pin.Image")));
            this.Pin.Location = new System.Drawing.Point(813, 2);
            this.Pin.Name = "Pin";
            this.Pin.Size = new System.Drawing.Size(32, 32);
            this.Pin.TabIndex = 106;
            this.toolTips.SetToolTip(this.Pin, "Keep window on top");
            this.Pin.UseVisualStyleBackColor = false;
            this.Pin.Click += new System.EventHandler(this.Pin_Click);
            // 
            // imageList3
            // 
            this.imageList3.ImageStream = ((System.Windows.Forms.ImageListStreamer)(resources.GetObject("imageList3.ImageStream")));
            this.imageList3.TransparentColor = System.Drawing.Color.Transparent;
            this.imageList3.Images.SetKeyName(0, "Music.jpg");
            // 
            // ConverterForm
            // 
            this.AcceptButton = this.StartButton;
            this.AllowDrop = true;
            this.AutoScaleDimensions = new System.Drawing.SizeF(6F, 13F);
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
            this.ClientSize = new System.Drawing.Size(849, 574);
            this.Controls.Add(this.ImageMp3ListView);
            this.Controls.Add(this.Mp3ListView);
            this.Controls.Add(this.SaveTextBox);
            this.Controls.Add(this.labelSave);
            this.Controls.Add(this.Savebutton);
            this.Controls.Add(this.checkUpdateItunes);
            this.Controls.Add(this.URLTextEdit);
            this.Controls.Add(this.Pin);
            this.Controls.Add(this.AdvancedGroup);
            this.Controls.Add(this.label1);
            this.Controls.Add(this.trackBar1);
            this.Controls.Add(this.StartButton);
            this.Controls.Add(this.AdvancedButton);
            this.Cursor = System.Windows.Forms.Cursors.Default;
            this.Font = new System.Drawing.Font("Microsoft Sans Serif", 8.5F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(177)));
            this.Icon = ((System.Drawing.Icon)(resources.GetObject("$this.Icon")));
            this.ImeMode = System.Windows.Forms.ImeMode.On;
            this.KeyPreview = true;
            this.MinimumSize = new System.Drawing.Size(750, 510);
            this.Name = "ConverterForm";
            this.Text = "Download MP3";
            this.Load += new System.EventHandler(this.ConverterForm_Load);
            this.DragDrop += new System.Windows.Forms.DragEventHandler(this.ConverterForm_DragDrop);
            this.DragEnter += new System.Windows.Forms.DragEventHandler(this.ConverterForm_DragEnter);
            this.CompletedMenu.ResumeLayout(false);
            ((System.ComponentModel.ISupportInitialize)(this.Mp3ListView)).EndInit();
            this.AdvancedGroup.ResumeLayout(false);
            this.AdvancedGroup.PerformLayout();
            ((System.ComponentModel.ISupportInitialize)(this.ImageMp3ListView)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.trackBar1)).EndInit();
            this.ResumeLayout(false);
            this.PerformLayout();

        }
        
        void ShowAdvanced(bool Show)
        {

            if (Show)
                AdvancedButton.Text = "Close";
            else
                AdvancedButton.Text = "Advanced";

            this.SuspendLayout();
            Point Old = AdvancedGroup.Location;
            int offset = AdvancedGroup.Height;

            if (!Show)
                offset = -offset;

            AdvancedGroup.Visible = Show;
            labelQuality.Visible = Show;
            radioHigh.Visible = Show;
            radioLow.Visible = Show;

            labelFormat.Visible = Show;
            comboBoxFormat.Visible = Show;
            checkBoxKeep.Visible = Show;
            
            labelSave.Location = new Point(labelSave.Location.X, labelSave.Location.Y + offset);
            SaveTextBox.Location = new Point(SaveTextBox.Location.X, SaveTextBox.Location.Y + offset);
            checkUpdateItunes.Location = new Point(checkUpdateItunes.Location.X, checkUpdateItunes.Location.Y + offset);
            Savebutton.Location = new Point(Savebutton.Location.X, Savebutton.Location.Y + offset);
            Mp3ListView.Location = new Point(Mp3ListView.Location.X, Mp3ListView.Location.Y + offset);
            Mp3ListView.Size = new Size(Mp3ListView.Size.Width, Mp3ListView.Size.Height - offset);
            ImageMp3ListView.Size = Mp3ListView.Size;
            ImageMp3ListView.Location = Mp3ListView.Location;
            this.ResumeLayout(true);
            Update();
        }

        private void folderBrowserDialog1_HelpRequest(object sender, EventArgs e)
        {

        }
        
        public static Assembly MyResolveEventHandler(object sender, ResolveEventArgs args)
        {
            String BasePath = Path.GetDirectoryName(Assembly.GetExecutingAssembly().Location) + "\\";

            if (args.Name.ToLower().Contains("objectlistview"))
            {
                return Assembly.LoadFrom(BasePath + "ObjectListView.dll");

            }

            if (args.Name.ToLower().Contains("ituneslib"))
            {
                return Assembly.LoadFrom(BasePath + "Interop.iTunesLib.1.13.dll");
            }


            return null;
        }

        private void SetArtist_Leave(object sender, EventArgs e)
        {

        }

        private void SetAlbum_Leave(object sender, EventArgs e)
        {

        }

        private void AdvancedGroup_Enter(object sender, EventArgs e)
        {

        }
        
        private void HandleCellEditValidating(object sender, CellEditEventArgs e)
        {
            object SelectedObj = Mp3ListView.GetSelectedObject();

            if (e.Column.Text == "Artist")
            {
                RefreshFile(SelectedObj);
            }
        }
        
        private void AlbumKeyPress(object sender, KeyPressEventArgs e)
        {
            if (e.KeyChar == (char)Keys.Enter)
            {
                foreach (ConvertFile file in Mp3ListView.SelectedObjects)
                {
                    file.Album = AlbumTextBox.Text;
                    RefreshFile(file);
                }
                CompletedMenu.Close(ToolStripDropDownCloseReason.ItemClicked);
            }
        }

        private void ArtistKeyPress(object sender, KeyPressEventArgs e)
        {
            if (e.KeyChar == (char)Keys.Enter)
            {
                foreach (ConvertFile file in Mp3ListView.SelectedObjects)
                {
                    file.Artist = ArtistTextBox.Text;
                    RefreshFile(file);
                }
                CompletedMenu.Close(ToolStripDropDownCloseReason.ItemClicked);
            }
        }

        private void URLTextEdit_KeyPress(object sender, KeyPressEventArgs e)
        {
            if (URLTextEdit.Text == UrlDefaultText)
            {
                URLTextEdit.Clear();
                this.URLTextEdit.ForeColor = System.Drawing.SystemColors.ControlText;
                this.URLTextEdit.Font = new System.Drawing.Font("Microsoft Sans Serif", 8.5F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(177)));
            }
        }

        private void URLTextEdit_TextChanged(object sender, EventArgs e)
        {
            if (URLTextEdit.Text != UrlDefaultText && URLTextEdit.Text != "")
            {
                this.EnableStart(true);
                this.URLTextEdit.ForeColor = System.Drawing.SystemColors.ControlText;
                this.URLTextEdit.Font = new System.Drawing.Font("Microsoft Sans Serif", 8.5F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(177)));
            }
            else
                this.EnableStart(false);
        }

        private void URLTextEdit_Click(object sender, EventArgs e)
        {
            if (URLTextEdit.Text == UrlDefaultText)
                URLTextEdit.Clear();
            this.URLTextEdit.ForeColor = System.Drawing.SystemColors.ControlText;
            this.URLTextEdit.Font = new System.Drawing.Font("Microsoft Sans Serif", 8.5F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(177)));
        }

        private void toolStripSeparator1_Click(object sender, EventArgs e)
        {

        }

        private void Mp3ListView_SelectedIndexChanged(object sender, EventArgs e)
        {

        }

        

        private void Mp3ListView_Resize(object sender, EventArgs e)
        {
            if (ImageMp3ListView.Visible)
            {
                Image background = Image.FromFile(Path.GetDirectoryName(Assembly.GetExecutingAssembly().Location) + "\\" + "ListBK.png");
                if (background != null)
                    ImageMp3ListView.SetNativeBackgroundImage(background, 50, 50);
            }
        }

        private void labelSave_Click(object sender, EventArgs e)
        {

        }



        private void Mp3ListView_KeyDown(object sender, KeyEventArgs e)
        {
            if( e.KeyCode == Keys.A && e.Control)
            {
                foreach (ListViewItem item in Mp3ListView.Items)
                {
                    item.Selected = true;
                }
            }
            if(e.KeyCode == Keys.Delete)
            {
                removeMenuItem_Click(sender, e);
            }
        }

        private void URLTextEdit_KeyDown(object sender, KeyEventArgs e)
        {
            if (e.KeyCode == Keys.A && e.Control)
            {
                URLTextEdit.SelectAll();
            }
        }

        private void URLTextEdit_Enter(object sender, EventArgs e)
        {
            URLTextEdit.Select(0, 0);
        }
        
        
        protected override void Dispose(bool disposing)
        {
            if (disposing)
            {
                try
                {
                    if (components != null)
                    {
                        components.Dispose();
                    }
                }

                finally
                {
                    base.Dispose(true);
                }
            }
            else
            {
                base.Dispose(false);
            }
        }
        
    }
}
