using System;
using System.Drawing;
using System.IO;
using System.Windows.Forms;
using BitMiracle.LibTiff.Classic;
using Xunit;

// Windows Forms and Mono's libgdiplus under it are not safe to drive from two threads at once.
[assembly: CollectionBehavior(DisableTestParallelization = true)]

namespace TIFFInfo.Tests
{
	/// <summary>
	/// Writes the small TIFF files the tests read, one RGB strip of one colour per directory, and
	/// looks into the controls as a user sees them.
	/// </summary>
	internal static class TestFiles
	{
		internal const TiffTag SourceLens = (TiffTag)65421;

		/// <summary>
		/// Each directory gets its ImageDescription where one is given and its SourceLens where it
		/// is not 0.
		/// </summary>
		internal static string Write(string extension, Compression compression, params (int Width, int Height, Color Color, string Description, float Lens)[] directories)
		{
			string path = Path.Combine(Path.GetTempPath(), Guid.NewGuid() + extension);
			using (Tiff tiff = Tiff.Open(path, "w"))
			{
				foreach (var directory in directories)
				{
					// Each new directory starts with the standard tags alone.
					tiff.MergeFieldInfo(new[] { new TiffFieldInfo(SourceLens, 1, 1, TiffType.FLOAT, FieldBit.Custom, true, false, "SourceLens") }, 1);
					tiff.SetField(TiffTag.IMAGEWIDTH, directory.Width);
					tiff.SetField(TiffTag.IMAGELENGTH, directory.Height);
					tiff.SetField(TiffTag.BITSPERSAMPLE, 8);
					tiff.SetField(TiffTag.SAMPLESPERPIXEL, 3);
					tiff.SetField(TiffTag.PHOTOMETRIC, Photometric.RGB);
					tiff.SetField(TiffTag.PLANARCONFIG, PlanarConfig.CONTIG);
					tiff.SetField(TiffTag.ROWSPERSTRIP, directory.Height);
					tiff.SetField(TiffTag.COMPRESSION, compression);
					if (directory.Description != null)
					{
						tiff.SetField(TiffTag.IMAGEDESCRIPTION, directory.Description);
					}
					if (directory.Lens != 0)
					{
						tiff.SetField(SourceLens, directory.Lens);
					}
					byte[] pixels = new byte[directory.Width * directory.Height * 3];
					for (int i = 0; i < pixels.Length; i += 3)
					{
						pixels[i] = directory.Color.R;
						pixels[i + 1] = directory.Color.G;
						pixels[i + 2] = directory.Color.B;
					}
					tiff.WriteRawStrip(0, pixels, pixels.Length);
					tiff.WriteDirectory();
				}
			}
			return path;
		}

		internal static Bitmap Image(Control control, string pictureBox)
		{
			return (Bitmap)((PictureBox)control.Controls.Find(pictureBox, true)[0]).Image;
		}

		/// <summary>
		/// Whether something in this process holds the file open, so that it can't be had alone.
		/// </summary>
		internal static bool IsHeldOpen(string path)
		{
			try
			{
				File.Open(path, FileMode.Open, FileAccess.ReadWrite, FileShare.None).Dispose();
				return false;
			}
			catch (IOException)
			{
				return true;
			}
		}
	}
}
