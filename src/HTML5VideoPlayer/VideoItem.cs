/*
 * Holds one image file for the album: a 150×150 thumbnail, the image's size and extension, and an
 * editable title, URL and description, and draws itself as a list row. Changing any of those three
 * text fields sets a static dirty flag shared by all items. Static members also hold project-wide
 * state: the title, a tick-based id, the output folder name built from both, and a reference to
 * the main form.
 */
using System;
using System.Linq;
using System.Text;
using System.Drawing;
using System.IO;

namespace HTML5VideoPlayer
{
	public class VideoItem
	{
		public Image thumbnail;
		public string pathName;
		int videoWidth;
		int videoHeight;
		string videoFormat;
		string strTitle;
		string strURL;
		string strDescription;

        public static string CST_PROGRAM_NAME = "Web Album Maker";

		// return safe charaters for filename (Win and Mac)
		public static string FilterFilePathString(string pureFileName)
		{
			// remove forbident charaters
			char[] forbidenChars = "~`!@#$%^&*()-+={}[]|:;'<>,.?/ ".ToCharArray();
			string strName = pureFileName;
			foreach (char c in forbidenChars)
			{
				strName = strName.Replace(c.ToString(), "");
			}

			// lower case
			strName = strName.ToLower();

			// encoding to ASCII
			StringBuilder filteredStr = new StringBuilder();
			int cnt = strName.Length;
			for (int i = 0; i < cnt; ++i)
			{
				char ch = strName[i];
				if ((ch >= 'a' && ch <= 'z') || (ch >= '0' && ch <= '9'))
				{
					filteredStr.Append(ch);
				}
				else
				{
					// Characters left after lowercasing that fall outside a–z and 0–9 become a
					// letter by their code mod 26. For example, '_' (95) becomes 'r' and 'é' (233)
					// becomes 'z', so the result is as long as the cleaned string.
					ch = (char)(ch % 26 + 'a');
					filteredStr.Append(ch);
				}
			}
			return filteredStr.ToString();
		}

		static bool _projectDirty = false;

		public static bool projectDirty
		{
			get { return _projectDirty; }
			set
			{
				_projectDirty = value;
			}
		}

		// reference to main form
		static Form1 _mainForm = null;
		public static Form1 mainForm
		{
			get { return _mainForm; }
			set
			{
				_mainForm = value;
			}
		}

		// new upload project id
		static long _projectID = 0;

		public static long projectID
		{
			get { return _projectID; }
		}

		public static void RefreshProjectID()
		{
			_projectID = DateTime.Now.Ticks;
		}

		static string _projectTitle = "New Project";
		public static string projectTitle
		{
			get { return _projectTitle; }
			set
			{
				// An empty title falls back to the default, so the folder name gets "newproject"
				// instead of an empty segment.
				if (value != "")
				{
					_projectTitle = value;
				}
				else
				{
					_projectTitle = "New Project";
				}
			}
		}

		/// <summary>
		/// D9 pads the id to at least nine digits, so a tick value is used whole, while the unset
		/// id 0 gives "000000000".
		/// </summary>
		public static string projectFolderName
		{
			get
			{
				// For the title "My Trip!" this gives "ixrotia-mytrip-" followed by the id.
				return "ixrotia-" + FilterFilePathString(projectTitle) + "-" + String.Format("{0:D9}", projectID);
			}
		}

		public string Title
		{
			get { return strTitle; }
			set
			{
				// Only a real change marks the project dirty. The constructor's first assignments
				// count as changes because the fields start null, so creating an item sets the
				// flag.
				if (strTitle != value)
				{
					strTitle = value;
					projectDirty = true;
				}
			}
		}
		public string Url
		{
			get { return strURL; }
			set
			{
				if (strURL != value)
				{
					strURL = value;
					projectDirty = true;
				}
			}
		}
		public string Description
		{
			get { return strDescription; }
			set
			{
				if (strDescription != value)
				{
					strDescription = value;
					projectDirty = true;
				}
			}
		}

		public VideoItem(String fileName)
		{
			pathName = fileName;
			Image img = Image.FromFile(fileName);

			// make thumbnail
			Size size = new Size(150, 150);
			thumbnail = MyImageLib.GetCroppedImage(img, size);

			videoWidth = img.Width;
			videoHeight = img.Height;
			videoFormat = Path.GetExtension(pathName);
			// The full image is needed only for the thumbnail and the size, so it is released
			// here, which also frees the file.
			img.Dispose();

			Title = Path.GetFileNameWithoutExtension(pathName);
			Description = "";
		}

		public override string ToString()
		{
			return "Title: " + Title + "\nDescription: " + Description;
		}

		public void DrawItem(Graphics gr, Rectangle bounds, Font font, bool showNameOnly)
		{
			// For a row 40 pixels high the margin is 2, and the thumbnail is scaled into a 36×36
			// square with the text to its right.
			int margin = (int)(bounds.Height * 0.05);
			int size = bounds.Height - 2 * margin;
			Rectangle rcFrom = new Rectangle(0, 0, thumbnail.Width, thumbnail.Height);
			Rectangle rcTo = new Rectangle(bounds.Left + margin, bounds.Top + margin, size, size);
			gr.DrawImage(thumbnail, rcTo, rcFrom, GraphicsUnit.Pixel);

			int namePosLeft = rcTo.Right + margin;
			int nameAreaWidth = bounds.Width - namePosLeft;
			Rectangle rcName = new Rectangle(namePosLeft, bounds.Top, nameAreaWidth, bounds.Height);
			using (StringFormat format = new StringFormat())
			{
				format.LineAlignment = StringAlignment.Center;
				if (showNameOnly)
				{
                    gr.DrawString(Title, font, Brushes.Black, rcName, format);
				}
				else
				{
					gr.DrawString(this.ToString(), font, Brushes.Black, rcName, format);
				}
			}
		}
	}

	class ProjectSettings
	{
		string strOutputFoler;
		public string OutputFolder
		{
			get { return strOutputFoler; }
			set
			{
				strOutputFoler = value;
			}
		}
	}
}
