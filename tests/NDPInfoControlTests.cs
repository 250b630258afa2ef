/*
 * Puts NDPInfoControl on a shown form and gives it a four-directory NDPI slide through _FileName.
 * The tests then check the picture boxes, the info text, the error label and whether the file
 * stays held open.
 */
using System.Drawing;
using System.IO;
using System.Windows.Forms;
using BitMiracle.LibTiff.Classic;
using Xunit;

namespace TIFFInfo.Tests
{
	public class NDPInfoControlTests
	{
		private static string WriteSlide()
		{
			// Lens 40 and 10 mark slide levels, -1 the macro and -2 the map. No directory has an
			// ImageDescription, so none counts as a label.
			return TestFiles.Write(".ndpi", Compression.NONE,
				(64, 48, Color.White, null, 40),
				(16, 12, Color.Red, null, 10),
				(40, 15, Color.Lime, null, -1),
				(8, 8, Color.Blue, null, -2));
		}

		/// <summary>
		/// Shows the control in a form, as a host does, so that Visible tells what the user sees.
		/// </summary>
		private static Form Show(NDPInfoControl control)
		{
			Form form = new Form();
			form.Controls.Add(control);
			form.Show();
			return form;
		}

		[Fact]
		public void ShowsTheSmallerLevelAndTheMacroButNotTheMapAndReleasesTheFileOnDispose()
		{
			string file = WriteSlide();
			NDPInfoControl control = new NDPInfoControl { _ShowInfo_ImageDepth = true };
			using (Show(control))
			{
				control._FileName = file;

				Assert.False(control.Controls.Find("l_FileOpenError", true)[0].Visible);
				Bitmap thumbnail = TestFiles.Image(control, "pb_Thumbnail");
				// Of the two positive-lens levels, 16x12 (area 192) is smaller than 64x48 (area
				// 3072), so the red one is expected.
				Assert.Equal(new Size(16, 12), thumbnail.Size);
				Assert.Equal(Color.Red.ToArgb(), thumbnail.GetPixel(0, 0).ToArgb());
				Assert.Equal(Color.Lime.ToArgb(), TestFiles.Image(control, "pb_Preview").GetPixel(0, 0).ToArgb());
				Assert.Null(TestFiles.Image(control, "pb_Label"));
				Assert.Equal("Name: " + Path.GetFileName(file) + "\nImage depth: 8", control.InfoText());

				// Disposing the control alone, while its form is still up, must release the file.
				Assert.True(TestFiles.IsHeldOpen(file));
				control.Dispose();
				Assert.False(TestFiles.IsHeldOpen(file));
			}
		}

		[Fact]
		public void AMissingFileAfterAGoodOneShowsTheErrorAndClearsTheImages()
		{
			string file = WriteSlide();
			string missing = Path.Combine(Path.GetTempPath(), "missing.ndpi");
			NDPInfoControl control = new NDPInfoControl();
			using (Show(control))
			{
				control._FileName = file;
				// The good file must be closed and its pictures and info text emptied once a
				// missing file replaces it.
				control._FileName = missing;

				Control error = control.Controls.Find("l_FileOpenError", true)[0];
				Assert.True(error.Visible);
				Assert.Contains(missing, error.Text);
				Assert.Null(TestFiles.Image(control, "pb_Thumbnail"));
				Assert.Null(TestFiles.Image(control, "pb_Preview"));
				Assert.Equal("", control.InfoText());
				Assert.False(TestFiles.IsHeldOpen(file));
			}
		}
	}
}
