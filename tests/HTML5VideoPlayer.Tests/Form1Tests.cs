/*
 * Tests drive Form1 through its internal members, so no file or folder dialog is shown. Each test
 * gets a new form and a unique temporary folder, deleted in Dispose together with a reset of
 * VideoItem.projectDirty. VideoItem's project statics and the registration statics outlive each
 * form, which is why parallel test runs are turned off.
 */
using System;
using System.Drawing;
using System.Drawing.Imaging;
using System.IO;
using Xunit;

// The forms and VideoItem's project-wide statics are shared, so tests run one at a time.
[assembly: CollectionBehavior(DisableTestParallelization = true)]

namespace HTML5VideoPlayer.Tests
{
	public class Form1Tests : IDisposable
	{
		/// <summary>
		/// xUnit creates a new instance per test, so each test gets its own folder.
		/// </summary>
		readonly string folder = Path.Combine(Path.GetTempPath(), "albumtest-" + Guid.NewGuid().ToString("N"));
		readonly Form1 form;

		public Form1Tests()
		{
			Directory.CreateDirectory(folder);
			form = new Form1();
		}

		public void Dispose()
		{
			// The flag is static and would otherwise carry into the next test's form.
			VideoItem.projectDirty = false;
			form.Dispose();
			Directory.Delete(folder, true);
		}

		/// <summary>
		/// Writes a solid PNG of the given size and returns its path; the file name without
		/// extension becomes the item's title.
		/// </summary>
		string MakePicture(string name, int width, int height)
		{
			string path = Path.Combine(folder, name);
			using (Bitmap bitmap = SolidBitmap(width, height))
			{
				bitmap.Save(path, ImageFormat.Png);
			}
			return path;
		}

		static Bitmap SolidBitmap(int width, int height)
		{
			Bitmap bitmap = new Bitmap(width, height);
			using (Graphics g = Graphics.FromImage(bitmap))
			{
				// Red is 20, below BrightArea's threshold of 100, so only the watermark can
				// produce bright pixels.
				g.Clear(Color.FromArgb(20, 40, 80));
			}
			return bitmap;
		}

		[Fact]
		public void StartOpensMainWindowAndLeavesCopyUnregistered()
		{
			// Relies on no valid key being stored when the form starts.
			form.Show();
			Assert.Equal("Web Album Maker", form.Text);
			Assert.False(CallKeyCodeDLL.gIsRegisterCache);
			Assert.Equal("Unregistered Version", form.labelRegisteredName.Text);
		}

		[Fact]
		public void RegisterWithRefusedKeyStoresNothing()
		{
			// After a refused key the statics keep their unregistered defaults.
			Assert.False(form.Register("Some User", "ABCD-1234-EFGH"));
			Assert.False(CallKeyCodeDLL.gIsRegisterCache);
			Assert.Equal("Unregistered Version", CallKeyCodeDLL.keyName);
			Assert.Equal("Unregistered Version", CallKeyCodeDLL.keyCode);
		}

		[Fact]
		public void AddPicturesMakesItemsWithThumbnailsAndTitles()
		{
			// Reset first so the final assertion proves that AddPictures set the flag.
			VideoItem.projectDirty = false;
			form.AddPictures(new[] { MakePicture("Beach Day.png", 400, 300), MakePicture("Hills.png", 120, 200) });

			Assert.Equal(2, form.listBoxPictures.Items.Count);
			VideoItem first = (VideoItem)form.listBoxPictures.Items[0];
			VideoItem second = (VideoItem)form.listBoxPictures.Items[1];
			Assert.Equal("Beach Day", first.Title);
			Assert.Equal("Hills", second.Title);
			// Both thumbnails are 150x150 whatever the source shape, including the 120x200 source
			// that is smaller than the thumbnail.
			Assert.Equal(new Size(150, 150), first.thumbnail.Size);
			Assert.Equal(new Size(150, 150), second.thumbnail.Size);
			Assert.True(VideoItem.projectDirty);
		}

		[Fact]
		public void ProjectFolderNameFiltersTheTitle()
		{
			// D9 pads the ID to nine digits, for example 42 becomes "000000042"; "My Trip!" gives
			// "mytrip" and an empty title gives "newproject".
			string id = VideoItem.projectID.ToString("D9");
			VideoItem.projectTitle = "My Trip!";
			Assert.Equal("ixrotia-mytrip-" + id, VideoItem.projectFolderName);
			VideoItem.projectTitle = "";
			Assert.Equal("ixrotia-newproject-" + id, VideoItem.projectFolderName);
			// each non-Latin letter becomes one ASCII letter by its code modulo 26
			VideoItem.projectTitle = "\u6771\u4eac";
			Assert.Equal("ixrotia-nq-" + id, VideoItem.projectFolderName);
		}

		[Fact]
		public void MakeAlbumWritesPagePicturesAndThumbnails()
		{
			// The angle brackets check that the project title is HTML-encoded in the page.
			VideoItem.projectTitle = "Summer <2026>";
			form.AddPictures(new[] { MakePicture("Wide.png", 1600, 400), MakePicture("Tall.png", 300, 1200) });
			form.textBoxOutputFolder.Text = folder;
			// Index 1 is the second theme in sorted order, whose template is expected to contain
			// "#222222".
			form.pageThemeListBox.SelectedIndex = 1;

			string album = form.MakeAlbum();

			Assert.Equal(Path.Combine(folder, VideoItem.projectFolderName), album);
			string page = File.ReadAllText(Path.Combine(album, "index.html"));
			Assert.Contains("<h1>Summer &lt;2026&gt;</h1>", page);
			Assert.Contains("<h2>Wide</h2>", page);
			Assert.Contains("<h2>Tall</h2>", page);
			Assert.Contains("#222222", page);
			using (Image large = Image.FromFile(Path.Combine(album, "images", "0.jpg")))
			{
				Assert.Equal(new Size(800, 200), large.Size);
			}
			using (Image large = Image.FromFile(Path.Combine(album, "images", "1.jpg")))
			{
				Assert.Equal(new Size(200, 800), large.Size);
			}
			using (Image thumb = Image.FromFile(Path.Combine(album, "thumbs", "1.jpg")))
			{
				Assert.Equal(new Size(150, 150), thumb.Size);
			}
			Assert.False(VideoItem.projectDirty);
		}

		[Fact]
		public void ThemeListHoldsShippedThemesWithThumbnails()
		{
			Assert.Equal(2, form.pageThemeListBox.Items.Count);
			string[] names = { "Classic", "Night" };
			for (int i = 0; i < names.Length; i++)
			{
				var theme = (System.Collections.Generic.Dictionary<string, object>)form.pageThemeListBox.Items[i];
				Assert.Equal(names[i], theme["ThemeName"]);
				Assert.Equal(new Size(256, 144), ((Image)theme["imageThemePreivewThumb"]).Size);
			}
			Assert.Equal(0, form.pageThemeListBox.SelectedIndex);
		}

		[Fact]
		public void DemoWatermarkMarksOnlyPicturesAtLeast360Wide()
		{
			// 360 pixels wide is the boundary: a 360-wide picture gets the mark and a 359-wide one
			// does not.
			Assert.NotEqual(Rectangle.Empty, BrightArea(MyImageLib.ResizeImage(SolidBitmap(360, 120), new Size(360, 120), false)));
			Assert.Equal(Rectangle.Empty, BrightArea(MyImageLib.ResizeImage(SolidBitmap(359, 120), new Size(359, 120), false)));
			// a wide picture cropped to a square gets the mark centred on the square
			Rectangle mark = BrightArea(MyImageLib.GetCroppedImage(SolidBitmap(1600, 400), new Size(400, 400)));
			// Cropping 1600x400 gives a 400x400 square; a mark centred at x = 200 has Left + Right
			// near 400, and the range allows 10 pixels either way.
			Assert.InRange(mark.Left + mark.Right, 390, 410);
		}

		// The area that the white demo watermark has lightened on a dark picture.
		static Rectangle BrightArea(Image image)
		{
			Rectangle area = Rectangle.Empty;
			// The cast and using dispose the image passed in, so callers hand it over.
			using (Bitmap output = (Bitmap)image)
			{
				for (int x = 0; x < output.Width; x++)
				{
					for (int y = 0; y < output.Height; y++)
					{
						if (output.GetPixel(x, y).R > 100)
						{
							// The IsEmpty check matters because a union with Rectangle.Empty would
							// stretch the box to the origin.
							area = area.IsEmpty ? new Rectangle(x, y, 1, 1) : Rectangle.Union(area, new Rectangle(x, y, 1, 1));
						}
					}
				}
			}
			return area;
		}

		[Fact]
		public void SaveJpegRefusesQualityOutside0To100()
		{
			string path = Path.Combine(folder, "out.jpg");
			using (Bitmap bitmap = SolidBitmap(10, 10))
			{
				Assert.Throws<ArgumentOutOfRangeException>(() => MyImageLib.SaveJpeg(path, bitmap, 101));
				Assert.Throws<ArgumentOutOfRangeException>(() => MyImageLib.SaveJpeg(path, bitmap, -1));
			}
			// Both calls throw before anything is written, so no file is left behind.
			Assert.False(File.Exists(path));
		}
	}
}
