/*
 * Checks TIFFInfoControl, which is given its file in the constructor, on a slide-style TIFF, on an
 * undecodable compression and on a missing file.
 */
using System.Drawing;
using System.IO;
using BitMiracle.LibTiff.Classic;
using Xunit;

namespace TIFFInfo.Tests
{
	public class TIFFInfoControlTests
	{
		[Fact]
		public void ShowsEachDirectoryOfAWholeSlideTiffInItsTabAndReleasesItOnDispose()
		{
			// No directory gets a SourceLens, so label and macro are told apart by
			// ImageDescription alone. The unmarked 64x48 (area 3072) and 16x12 (area 192) compete
			// for the thumbnail, so 16x12 red wins.
			string file = TestFiles.Write(".tif", Compression.NONE,
				(64, 48, Color.White, null, 0),
				(16, 12, Color.Red, null, 0),
				(20, 10, Color.Blue, "label 20x10", 0),
				(40, 15, Color.Lime, "macro", 0));
			TIFFInfoControl control = new TIFFInfoControl(file);

			Assert.Equal(file, control._FileName);
			Assert.True(control._IsCompressionSupported);
			Bitmap thumbnail = TestFiles.Image(control, "pb_Thumbnail");
			Assert.Equal(new Size(16, 12), thumbnail.Size);
			Assert.Equal(Color.Red.ToArgb(), thumbnail.GetPixel(0, 0).ToArgb());
			Assert.Equal(new Size(40, 15), TestFiles.Image(control, "pb_Preview").Size);
			Assert.Equal(Color.Blue.ToArgb(), TestFiles.Image(control, "pb_Label").GetPixel(0, 0).ToArgb());

			string name = "Name: " + Path.GetFileName(file);
			// With no _ShowInfo flag set, the text holds the name alone.
			Assert.Equal(name, control.InfoText());
			control._ShowInfo_ImagePath = true;
			control._ShowInfo_ImageDepth = true;
			control._ShowInfo_SamplesPerPixel = true;
			control._ShowInfo_BitsPerPixel = true;
			// Bits per pixel is image depth times samples per pixel: 8 x 3 = 24.
			Assert.Equal(name + "\nPath: " + Path.GetDirectoryName(file) + "\nImage depth: 8\nSamples per pixel: 3\nBits per pixel: 24", control.InfoText());

			Assert.True(TestFiles.IsHeldOpen(file));
			control.Dispose();
			Assert.False(TestFiles.IsHeldOpen(file));
		}

		[Fact]
		public void ACompressionLibTiffCannotDecodeIsNotSupportedAndShowsNoImage()
		{
			// Only the COMPRESSION tag says JP2000, because the strip is written raw.
			string file = TestFiles.Write(".tif", Compression.JP2000, (8, 8, Color.Red, null, 0));
			using (TIFFInfoControl control = new TIFFInfoControl(file))
			{
				Assert.False(control._IsCompressionSupported);
				Assert.Null(TestFiles.Image(control, "pb_Thumbnail"));
			}
		}

		[Fact]
		public void AMissingFileLeavesTheControlUpWithNoImagesAndAMessage()
		{
			// Relies on no file of this name existing in the temp folder.
			string file = Path.Combine(Path.GetTempPath(), "missing.tif");
			using (TIFFInfoControl control = new TIFFInfoControl(file))
			{
				Assert.Null(TestFiles.Image(control, "pb_Thumbnail"));
				Assert.Null(TestFiles.Image(control, "pb_Preview"));
				Assert.Null(TestFiles.Image(control, "pb_Label"));
				Assert.Equal("Can't open the file " + file, control.InfoText());
			}
		}
	}
}
