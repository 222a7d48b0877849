namespace HTML5VideoPlayer
{
	partial class Form1
	{
		/// <summary>
		/// Required designer variable.
		/// </summary>
		private System.ComponentModel.IContainer components = null;

		/// <summary>
		/// Clean up any resources being used.
		/// </summary>
		/// <param name="disposing">true if managed resources should be disposed; otherwise, false.</param>
		protected override void Dispose(bool disposing)
		{
			if (disposing && (components != null))
			{
				components.Dispose();
			}
			base.Dispose(disposing);
		}

		#region Windows Form Designer generated code

		/// <summary>
		/// Required method for Designer support - do not modify
		/// the contents of this method with the code editor.
		/// </summary>
		private void InitializeComponent()
		{
			this.buttonAddPictures = new System.Windows.Forms.Button();
			this.labelProjectTitle = new System.Windows.Forms.Label();
			this.textBoxProjectTitle = new System.Windows.Forms.TextBox();
			this.listBoxPictures = new System.Windows.Forms.ListBox();
			this.labelTitle = new System.Windows.Forms.Label();
			this.textBoxTitle = new System.Windows.Forms.TextBox();
			this.labelDescription = new System.Windows.Forms.Label();
			this.textBoxDescription = new System.Windows.Forms.TextBox();
			this.labelUrl = new System.Windows.Forms.Label();
			this.textBoxUrl = new System.Windows.Forms.TextBox();
			this.labelTheme = new System.Windows.Forms.Label();
			this.pageThemeListBox = new HTML5VideoPlayer.PageThemeListBox();
			this.labelOutputFolder = new System.Windows.Forms.Label();
			this.textBoxOutputFolder = new System.Windows.Forms.TextBox();
			this.buttonBrowseOutput = new System.Windows.Forms.Button();
			this.buttonMakeAlbum = new System.Windows.Forms.Button();
			this.buttonPreview = new System.Windows.Forms.Button();
			this.labelRegisteredName = new System.Windows.Forms.Label();
			this.labelUserName = new System.Windows.Forms.Label();
			this.textBoxUserName = new System.Windows.Forms.TextBox();
			this.labelKeyCode = new System.Windows.Forms.Label();
			this.textBoxKeyCode = new System.Windows.Forms.TextBox();
			this.buttonRegister = new System.Windows.Forms.Button();
			this.labelStatus = new System.Windows.Forms.Label();
			this.openFileDialogPictures = new System.Windows.Forms.OpenFileDialog();
			this.folderBrowserDialogOutput = new System.Windows.Forms.FolderBrowserDialog();
			this.SuspendLayout();
			// 
			// buttonAddPictures
			// 
			this.buttonAddPictures.Location = new System.Drawing.Point(12, 12);
			this.buttonAddPictures.Name = "buttonAddPictures";
			this.buttonAddPictures.Size = new System.Drawing.Size(120, 28);
			this.buttonAddPictures.TabIndex = 0;
			this.buttonAddPictures.Text = "Add Pictures...";
			this.buttonAddPictures.UseVisualStyleBackColor = true;
			this.buttonAddPictures.Click += new System.EventHandler(this.buttonAddPictures_Click);
			// 
			// labelProjectTitle
			// 
			this.labelProjectTitle.AutoSize = true;
			this.labelProjectTitle.Location = new System.Drawing.Point(145, 19);
			this.labelProjectTitle.Name = "labelProjectTitle";
			this.labelProjectTitle.TabIndex = 1;
			this.labelProjectTitle.Text = "Project title:";
			// 
			// textBoxProjectTitle
			// 
			this.textBoxProjectTitle.Location = new System.Drawing.Point(230, 16);
			this.textBoxProjectTitle.Name = "textBoxProjectTitle";
			this.textBoxProjectTitle.Size = new System.Drawing.Size(260, 20);
			this.textBoxProjectTitle.TabIndex = 2;
			this.textBoxProjectTitle.TextChanged += new System.EventHandler(this.textBoxProjectTitle_TextChanged);
			// 
			// listBoxPictures
			// 
			this.listBoxPictures.DrawMode = System.Windows.Forms.DrawMode.OwnerDrawFixed;
			this.listBoxPictures.FormattingEnabled = true;
			this.listBoxPictures.ItemHeight = 60;
			this.listBoxPictures.Location = new System.Drawing.Point(12, 50);
			this.listBoxPictures.Name = "listBoxPictures";
			this.listBoxPictures.Size = new System.Drawing.Size(478, 316);
			this.listBoxPictures.TabIndex = 3;
			this.listBoxPictures.DrawItem += new System.Windows.Forms.DrawItemEventHandler(this.listBoxPictures_DrawItem);
			this.listBoxPictures.SelectedIndexChanged += new System.EventHandler(this.listBoxPictures_SelectedIndexChanged);
			// 
			// labelTitle
			// 
			this.labelTitle.AutoSize = true;
			this.labelTitle.Location = new System.Drawing.Point(12, 383);
			this.labelTitle.Name = "labelTitle";
			this.labelTitle.TabIndex = 4;
			this.labelTitle.Text = "Title:";
			// 
			// textBoxTitle
			// 
			this.textBoxTitle.Location = new System.Drawing.Point(100, 380);
			this.textBoxTitle.Name = "textBoxTitle";
			this.textBoxTitle.Size = new System.Drawing.Size(390, 20);
			this.textBoxTitle.TabIndex = 5;
			this.textBoxTitle.TextChanged += new System.EventHandler(this.textBoxTitle_TextChanged);
			// 
			// labelDescription
			// 
			this.labelDescription.AutoSize = true;
			this.labelDescription.Location = new System.Drawing.Point(12, 409);
			this.labelDescription.Name = "labelDescription";
			this.labelDescription.TabIndex = 6;
			this.labelDescription.Text = "Description:";
			// 
			// textBoxDescription
			// 
			this.textBoxDescription.Location = new System.Drawing.Point(100, 406);
			this.textBoxDescription.Name = "textBoxDescription";
			this.textBoxDescription.Size = new System.Drawing.Size(390, 20);
			this.textBoxDescription.TabIndex = 7;
			this.textBoxDescription.TextChanged += new System.EventHandler(this.textBoxDescription_TextChanged);
			// 
			// labelUrl
			// 
			this.labelUrl.AutoSize = true;
			this.labelUrl.Location = new System.Drawing.Point(12, 435);
			this.labelUrl.Name = "labelUrl";
			this.labelUrl.TabIndex = 8;
			this.labelUrl.Text = "URL:";
			// 
			// textBoxUrl
			// 
			this.textBoxUrl.Location = new System.Drawing.Point(100, 432);
			this.textBoxUrl.Name = "textBoxUrl";
			this.textBoxUrl.Size = new System.Drawing.Size(390, 20);
			this.textBoxUrl.TabIndex = 9;
			this.textBoxUrl.TextChanged += new System.EventHandler(this.textBoxUrl_TextChanged);
			// 
			// labelTheme
			// 
			this.labelTheme.AutoSize = true;
			this.labelTheme.Location = new System.Drawing.Point(510, 19);
			this.labelTheme.Name = "labelTheme";
			this.labelTheme.TabIndex = 10;
			this.labelTheme.Text = "Page theme:";
			// 
			// pageThemeListBox
			// 
			this.pageThemeListBox.FormattingEnabled = true;
			this.pageThemeListBox.Location = new System.Drawing.Point(510, 50);
			this.pageThemeListBox.Name = "pageThemeListBox";
			this.pageThemeListBox.Size = new System.Drawing.Size(336, 316);
			this.pageThemeListBox.TabIndex = 11;
			// 
			// labelOutputFolder
			// 
			this.labelOutputFolder.AutoSize = true;
			this.labelOutputFolder.Location = new System.Drawing.Point(510, 383);
			this.labelOutputFolder.Name = "labelOutputFolder";
			this.labelOutputFolder.TabIndex = 12;
			this.labelOutputFolder.Text = "Output folder:";
			// 
			// textBoxOutputFolder
			// 
			this.textBoxOutputFolder.Location = new System.Drawing.Point(600, 380);
			this.textBoxOutputFolder.Name = "textBoxOutputFolder";
			this.textBoxOutputFolder.Size = new System.Drawing.Size(210, 20);
			this.textBoxOutputFolder.TabIndex = 13;
			this.textBoxOutputFolder.TextChanged += new System.EventHandler(this.textBoxOutputFolder_TextChanged);
			// 
			// buttonBrowseOutput
			// 
			this.buttonBrowseOutput.Location = new System.Drawing.Point(816, 378);
			this.buttonBrowseOutput.Name = "buttonBrowseOutput";
			this.buttonBrowseOutput.Size = new System.Drawing.Size(30, 23);
			this.buttonBrowseOutput.TabIndex = 14;
			this.buttonBrowseOutput.Text = "...";
			this.buttonBrowseOutput.UseVisualStyleBackColor = true;
			this.buttonBrowseOutput.Click += new System.EventHandler(this.buttonBrowseOutput_Click);
			// 
			// buttonMakeAlbum
			// 
			this.buttonMakeAlbum.Location = new System.Drawing.Point(510, 410);
			this.buttonMakeAlbum.Name = "buttonMakeAlbum";
			this.buttonMakeAlbum.Size = new System.Drawing.Size(160, 28);
			this.buttonMakeAlbum.TabIndex = 15;
			this.buttonMakeAlbum.Text = "Make Album";
			this.buttonMakeAlbum.UseVisualStyleBackColor = true;
			this.buttonMakeAlbum.Click += new System.EventHandler(this.buttonMakeAlbum_Click);
			// 
			// buttonPreview
			// 
			this.buttonPreview.Location = new System.Drawing.Point(686, 410);
			this.buttonPreview.Name = "buttonPreview";
			this.buttonPreview.Size = new System.Drawing.Size(160, 28);
			this.buttonPreview.TabIndex = 16;
			this.buttonPreview.Text = "Preview";
			this.buttonPreview.UseVisualStyleBackColor = true;
			this.buttonPreview.Click += new System.EventHandler(this.buttonPreview_Click);
			// 
			// labelRegisteredName
			// 
			this.labelRegisteredName.AutoSize = true;
			this.labelRegisteredName.Location = new System.Drawing.Point(12, 480);
			this.labelRegisteredName.Name = "labelRegisteredName";
			this.labelRegisteredName.TabIndex = 17;
			this.labelRegisteredName.Text = "Unregistered Version";
			// 
			// labelUserName
			// 
			this.labelUserName.AutoSize = true;
			this.labelUserName.Location = new System.Drawing.Point(230, 480);
			this.labelUserName.Name = "labelUserName";
			this.labelUserName.TabIndex = 18;
			this.labelUserName.Text = "User name:";
			// 
			// textBoxUserName
			// 
			this.textBoxUserName.Location = new System.Drawing.Point(300, 477);
			this.textBoxUserName.Name = "textBoxUserName";
			this.textBoxUserName.Size = new System.Drawing.Size(160, 20);
			this.textBoxUserName.TabIndex = 19;
			// 
			// labelKeyCode
			// 
			this.labelKeyCode.AutoSize = true;
			this.labelKeyCode.Location = new System.Drawing.Point(475, 480);
			this.labelKeyCode.Name = "labelKeyCode";
			this.labelKeyCode.TabIndex = 20;
			this.labelKeyCode.Text = "Key code:";
			// 
			// textBoxKeyCode
			// 
			this.textBoxKeyCode.Location = new System.Drawing.Point(540, 477);
			this.textBoxKeyCode.Name = "textBoxKeyCode";
			this.textBoxKeyCode.Size = new System.Drawing.Size(200, 20);
			this.textBoxKeyCode.TabIndex = 21;
			// 
			// buttonRegister
			// 
			this.buttonRegister.Location = new System.Drawing.Point(756, 475);
			this.buttonRegister.Name = "buttonRegister";
			this.buttonRegister.Size = new System.Drawing.Size(90, 23);
			this.buttonRegister.TabIndex = 22;
			this.buttonRegister.Text = "Register";
			this.buttonRegister.UseVisualStyleBackColor = true;
			this.buttonRegister.Click += new System.EventHandler(this.buttonRegister_Click);
			// 
			// labelStatus
			// 
			this.labelStatus.AutoSize = true;
			this.labelStatus.Location = new System.Drawing.Point(12, 515);
			this.labelStatus.Name = "labelStatus";
			this.labelStatus.TabIndex = 23;
			this.labelStatus.Text = "";
			// 
			// openFileDialogPictures
			// 
			this.openFileDialogPictures.Filter = "Pictures|*.jpg;*.jpeg;*.png;*.bmp;*.gif";
			this.openFileDialogPictures.Multiselect = true;
			this.openFileDialogPictures.Title = "Add Pictures";
			// 
			// Form1
			// 
			this.AutoScaleDimensions = new System.Drawing.SizeF(6F, 13F);
			this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
			this.ClientSize = new System.Drawing.Size(858, 540);
			this.Controls.Add(this.labelStatus);
			this.Controls.Add(this.buttonRegister);
			this.Controls.Add(this.textBoxKeyCode);
			this.Controls.Add(this.labelKeyCode);
			this.Controls.Add(this.textBoxUserName);
			this.Controls.Add(this.labelUserName);
			this.Controls.Add(this.labelRegisteredName);
			this.Controls.Add(this.buttonPreview);
			this.Controls.Add(this.buttonMakeAlbum);
			this.Controls.Add(this.buttonBrowseOutput);
			this.Controls.Add(this.textBoxOutputFolder);
			this.Controls.Add(this.labelOutputFolder);
			this.Controls.Add(this.pageThemeListBox);
			this.Controls.Add(this.labelTheme);
			this.Controls.Add(this.textBoxUrl);
			this.Controls.Add(this.labelUrl);
			this.Controls.Add(this.textBoxDescription);
			this.Controls.Add(this.labelDescription);
			this.Controls.Add(this.textBoxTitle);
			this.Controls.Add(this.labelTitle);
			this.Controls.Add(this.listBoxPictures);
			this.Controls.Add(this.textBoxProjectTitle);
			this.Controls.Add(this.labelProjectTitle);
			this.Controls.Add(this.buttonAddPictures);
			this.FormBorderStyle = System.Windows.Forms.FormBorderStyle.FixedSingle;
			this.MaximizeBox = false;
			this.Name = "Form1";
			this.StartPosition = System.Windows.Forms.FormStartPosition.CenterScreen;
			this.FormClosing += new System.Windows.Forms.FormClosingEventHandler(this.Form1_FormClosing);
			this.ResumeLayout(false);
			this.PerformLayout();

		}

		#endregion

		private System.Windows.Forms.Button buttonAddPictures;
		private System.Windows.Forms.Label labelProjectTitle;
		private System.Windows.Forms.TextBox textBoxProjectTitle;
		internal System.Windows.Forms.ListBox listBoxPictures;
		private System.Windows.Forms.Label labelTitle;
		private System.Windows.Forms.TextBox textBoxTitle;
		private System.Windows.Forms.Label labelDescription;
		private System.Windows.Forms.TextBox textBoxDescription;
		private System.Windows.Forms.Label labelUrl;
		private System.Windows.Forms.TextBox textBoxUrl;
		private System.Windows.Forms.Label labelTheme;
		internal HTML5VideoPlayer.PageThemeListBox pageThemeListBox;
		private System.Windows.Forms.Label labelOutputFolder;
		internal System.Windows.Forms.TextBox textBoxOutputFolder;
		private System.Windows.Forms.Button buttonBrowseOutput;
		private System.Windows.Forms.Button buttonMakeAlbum;
		private System.Windows.Forms.Button buttonPreview;
		internal System.Windows.Forms.Label labelRegisteredName;
		private System.Windows.Forms.Label labelUserName;
		private System.Windows.Forms.TextBox textBoxUserName;
		private System.Windows.Forms.Label labelKeyCode;
		private System.Windows.Forms.TextBox textBoxKeyCode;
		private System.Windows.Forms.Button buttonRegister;
		internal System.Windows.Forms.Label labelStatus;
		private System.Windows.Forms.OpenFileDialog openFileDialogPictures;
		private System.Windows.Forms.FolderBrowserDialog folderBrowserDialogOutput;
	}
}
