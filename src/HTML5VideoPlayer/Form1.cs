/*
 * The main window of a picture album maker: added pictures become VideoItem entries in an
 * owner-drawn list box, the selected entry's title, description and URL are edited through three
 * text boxes, and a page theme is picked from folders beside the program. MakeAlbum writes resized
 * images, thumbnails and an index.html built from the theme's template, and Preview serves that
 * folder through one reused HttpServer. State is shared through VideoItem's statics (mainForm,
 * projectTitle, projectDirty, projectFolderName) and CallKeyCodeDLL's statics. The constructor
 * must run first, since it points VideoItem at this form and loads the themes that MakeAlbum
 * reads.
 */
using System;
using System.Collections.Generic;
using System.ComponentModel;
using System.Diagnostics;
using System.Drawing;
using System.IO;
using System.Net;
using System.Text;
using System.Windows.Forms;

namespace HTML5VideoPlayer
{
	public partial class Form1 : Form
	{
		/// <summary>
		/// Passed to SaveJpeg for both full-size images and thumbnails; the tests show SaveJpeg
		/// throws for values outside 0 to 100.
		/// </summary>
		private const int CST_JPEG_QUALITY = 90;

		/// <summary>
		/// Holds the output folder, kept in step with textBoxOutputFolder by its TextChanged
		/// handler.
		/// </summary>
		ProjectSettings projectSettings = new ProjectSettings();
		/// <summary>
		/// Created on the first preview and reused by later ones; stopped when the form closes.
		/// </summary>
		HttpServer previewServer = null;
		// true while the selected item's fields are filled in, so that filling them is no edit
		bool showingItem = false;

		public Form1()
		{
			InitializeComponent();
			this.Text = VideoItem.CST_PROGRAM_NAME;
			// Gives VideoItem's statics a reference to this form before any item is created.
			VideoItem.mainForm = this;
			VideoItem.RefreshProjectID();

			// check the stored registration
			CallKeyCodeDLL.gIsRegisterCache = CallKeyCodeDLL.isRegisterVersion(CallKeyCodeDLL.keyName, CallKeyCodeDLL.keyCode);
			// Shows the stored key name whether or not the check passed; on an unregistered copy
			// the tests expect "Unregistered Version" here.
			labelRegisteredName.Text = CallKeyCodeDLL.keyName;

			textBoxProjectTitle.Text = VideoItem.projectTitle;
			// Setting the text fires textBoxOutputFolder_TextChanged, which copies it into
			// projectSettings, so the default output folder is the user's Documents folder.
			textBoxOutputFolder.Text = Environment.GetFolderPath(Environment.SpecialFolder.MyDocuments);
			LoadThemes();
		}

		//
		// Registration
		//
		private void buttonRegister_Click(object sender, EventArgs e)
		{
			if (!Register(textBoxUserName.Text, textBoxKeyCode.Text))
			{
				MessageBox.Show("The key code is not valid.", VideoItem.CST_PROGRAM_NAME, MessageBoxButtons.OK, MessageBoxIcon.Warning);
			}
		}

		/// <summary>
		/// Nothing is stored unless the key passes the check, so a refused key leaves keyName,
		/// keyCode and the cache untouched; internal so tests can call it without the form's text
		/// boxes.
		/// </summary>
		internal bool Register(string userName, string keyCode)
		{
			if (!CallKeyCodeDLL.isRegisterVersion(userName, keyCode))
			{
				return false;
			}
			CallKeyCodeDLL.keyName = userName;
			CallKeyCodeDLL.keyCode = keyCode;
			CallKeyCodeDLL.gIsRegisterCache = true;
			labelRegisteredName.Text = CallKeyCodeDLL.keyName;
			return true;
		}

		//
		// Pictures
		//
		private void buttonAddPictures_Click(object sender, EventArgs e)
		{
			if (openFileDialogPictures.ShowDialog() == DialogResult.OK)
			{
				AddPictures(openFileDialogPictures.FileNames);
			}
		}

		/// <summary>
		/// One VideoItem per file, appended in order with no duplicate check; the tests show each
		/// gets a 150x150 thumbnail, a title from the file name without extension, and sets
		/// projectDirty.
		/// </summary>
		internal void AddPictures(string[] fileNames)
		{
			foreach (string fileName in fileNames)
			{
				listBoxPictures.Items.Add(new VideoItem(fileName));
			}
		}

		/// <summary>
		/// The list is OwnerDrawFixed with 60-pixel rows, so each row is painted by its item; an
		/// index of -1 arrives for an empty list and is skipped.
		/// </summary>
		private void listBoxPictures_DrawItem(object sender, DrawItemEventArgs e)
		{
			if (e.Index >= 0)
			{
				e.DrawBackground();
				((VideoItem)listBoxPictures.Items[e.Index]).DrawItem(e.Graphics, e.Bounds, e.Font, false);
				e.DrawFocusRectangle();
			}
		}

		private void listBoxPictures_SelectedIndexChanged(object sender, EventArgs e)
		{
			VideoItem item = listBoxPictures.SelectedItem as VideoItem;
			if (item != null)
			{
				// Each assignment below fires the matching TextChanged handler; the flag stops
				// those handlers writing the item's own values back and repainting the list.
				// Clearing the selection leaves the old text in the boxes.
				showingItem = true;
				textBoxTitle.Text = item.Title;
				textBoxDescription.Text = item.Description;
				textBoxUrl.Text = item.Url;
				showingItem = false;
			}
		}

		private void textBoxTitle_TextChanged(object sender, EventArgs e)
		{
			VideoItem item = listBoxPictures.SelectedItem as VideoItem;
			// With no selection the typed text is kept in the box but stored nowhere.
			if (item != null && !showingItem)
			{
				item.Title = textBoxTitle.Text;
				// Repaints so the list row shows the new title at once.
				listBoxPictures.Invalidate();
			}
		}

		private void textBoxDescription_TextChanged(object sender, EventArgs e)
		{
			VideoItem item = listBoxPictures.SelectedItem as VideoItem;
			if (item != null && !showingItem)
			{
				item.Description = textBoxDescription.Text;
				listBoxPictures.Invalidate();
			}
		}

		private void textBoxUrl_TextChanged(object sender, EventArgs e)
		{
			VideoItem item = listBoxPictures.SelectedItem as VideoItem;
			if (item != null && !showingItem)
			{
				// The URL is not redrawn in the list, so no repaint is needed here.
				item.Url = textBoxUrl.Text;
			}
		}

		private void textBoxProjectTitle_TextChanged(object sender, EventArgs e)
		{
			VideoItem.projectTitle = textBoxProjectTitle.Text;
		}

		private void Form1_FormClosing(object sender, FormClosingEventArgs e)
		{
			// Only asks when projectDirty is set; answering No cancels the close and leaves the
			// preview server running.
			if (VideoItem.projectDirty && MessageBox.Show("The album has not been made since the last change. Quit anyway?",
				VideoItem.CST_PROGRAM_NAME, MessageBoxButtons.YesNo, MessageBoxIcon.Question) == DialogResult.No)
			{
				e.Cancel = true;
				return;
			}
			if (previewServer != null)
			{
				previewServer.Stop();
			}
		}

		//
		// Page themes
		//
		void LoadThemes()
		{
			// Each subfolder of Themes beside the executable is one theme, sorted by path so the
			// order is stable (Classic before Night); GetDirectories throws if Themes is missing,
			// and each theme needs a preview.png.
			string[] folders = Directory.GetDirectories(Path.Combine(AppDomain.CurrentDomain.BaseDirectory, "Themes"));
			Array.Sort(folders);
			foreach (string folder in folders)
			{
				// Readers look these keys up by name, including the spelling
				// "imageThemePreivewThumb" that the tests read.
				Dictionary<string, object> theme = new Dictionary<string, object>();
				theme["ThemeName"] = Path.GetFileName(folder);
				theme["ThemeFolder"] = folder;
				// Disposing the full-size preview after scaling releases the file lock that
				// Image.FromFile holds.
				using (Image preview = Image.FromFile(Path.Combine(folder, "preview.png")))
				{
					theme["imageThemePreivewThumb"] = MyImageLib.ResizeImage(preview, new Size(256, 144));
				}
				pageThemeListBox.Items.Add(theme);
			}
			if (pageThemeListBox.Items.Count > 0)
			{
				// Selecting the first theme gives MakeAlbum a SelectedItem to read.
				pageThemeListBox.SelectedIndex = 0;
			}
		}

		//
		// Making the album
		//
		private void textBoxOutputFolder_TextChanged(object sender, EventArgs e)
		{
			projectSettings.OutputFolder = textBoxOutputFolder.Text;
		}

		private void buttonBrowseOutput_Click(object sender, EventArgs e)
		{
			folderBrowserDialogOutput.SelectedPath = projectSettings.OutputFolder;
			if (folderBrowserDialogOutput.ShowDialog() == DialogResult.OK)
			{
				textBoxOutputFolder.Text = folderBrowserDialogOutput.SelectedPath;
			}
		}

		private void buttonMakeAlbum_Click(object sender, EventArgs e)
		{
			MakeAlbum();
		}

		/// <summary>
		/// Writes the album into OutputFolder\projectFolderName: images/n.jpg fitted into 800x800,
		/// thumbs/n.jpg, and index.html made from the selected theme's template. Returns the folder.
		/// </summary>
		internal string MakeAlbum()
		{
			// CreateDirectory also makes missing parents and does nothing for existing folders, so
			// making the album again overwrites the files in place.
			string albumFolder = Path.Combine(projectSettings.OutputFolder, VideoItem.projectFolderName);
			Directory.CreateDirectory(Path.Combine(albumFolder, "images"));
			Directory.CreateDirectory(Path.Combine(albumFolder, "thumbs"));

			StringBuilder pictures = new StringBuilder();
			// The list index i names image i, thumbnail i and the i-th picture block, so
			// reordering the list renumbers the files.
			for (int i = 0; i < listBoxPictures.Items.Count; i++)
			{
				VideoItem item = (VideoItem)listBoxPictures.Items[i];
				// The tests show this fits into 800x800 keeping the aspect: 1600x400 becomes
				// 800x200 and 300x1200 becomes 200x800.
				using (Image image = Image.FromFile(item.pathName))
				using (Image large = MyImageLib.ResizeImage(image, new Size(800, 800)))
				{
					MyImageLib.SaveJpeg(Path.Combine(albumFolder, "images", i + ".jpg"), large, CST_JPEG_QUALITY);
				}
				// The item's existing thumbnail is saved as it is, with no second resize.
				MyImageLib.SaveJpeg(Path.Combine(albumFolder, "thumbs", i + ".jpg"), item.thumbnail, CST_JPEG_QUALITY);

				// Title, description and URL are HTML-encoded; the title becomes a link only for a
				// non-empty URL, so an empty URL gives plain text in the h2.
				string title = WebUtility.HtmlEncode(item.Title);
				if (!String.IsNullOrEmpty(item.Url))
				{
					title = "<a href=\"" + WebUtility.HtmlEncode(item.Url) + "\">" + title + "</a>";
				}
				pictures.AppendFormat("<div class=\"picture\"><a href=\"images/{0}.jpg\"><img src=\"thumbs/{0}.jpg\" alt=\"\"></a><h2>{1}</h2><p>{2}</p></div>\n",
					i, title, WebUtility.HtmlEncode(item.Description));
			}

			Dictionary<string, object> theme = (Dictionary<string, object>)pageThemeListBox.SelectedItem;
			string page = File.ReadAllText(Path.Combine((string)theme["ThemeFolder"], "index.html"));
			// Every occurrence of each placeholder is replaced: the title is encoded ("Summer
			// <2026>" gives "Summer &lt;2026&gt;"), while the picture blocks go in as
			// already-built HTML.
			page = page.Replace("{ALBUM_TITLE}", WebUtility.HtmlEncode(VideoItem.projectTitle)).Replace("{ALBUM_PICTURES}", pictures.ToString());
			File.WriteAllText(Path.Combine(albumFolder, "index.html"), page);

			// Cleared only after the page is written, so an exception above leaves the project
			// marked as changed.
			VideoItem.projectDirty = false;
			labelStatus.Text = "Album written to " + albumFolder;
			return albumFolder;
		}

		//
		// Preview
		//
		private void buttonPreview_Click(object sender, EventArgs e)
		{
			// The album is remade first so the preview matches the current list; a later preview
			// repoints RootFolder because the folder name follows the project title.
			string albumFolder = MakeAlbum();
			if (previewServer == null)
			{
				previewServer = new HttpServer(albumFolder);
				previewServer.Start();
			}
			previewServer.RootFolder = albumFolder;

			// Port is read after Start so it reflects the port the server listens on.
			string address = "http://127.0.0.1:" + previewServer.Port + "/";
			labelStatus.Text = "Preview at " + address;
			try
			{
				Process.Start(address);
			}
			catch (Win32Exception)
			{
				// no browser could be started: the address stays shown
			}
		}
	}
}
