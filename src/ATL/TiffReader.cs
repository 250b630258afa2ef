using System;
using System.Collections.Generic;
using System.Drawing;
using System.Drawing.Imaging;
using System.Runtime.InteropServices;
using BitMiracle.LibTiff.Classic;

namespace ATL{
/// <summary>
/// The TIFF reader that TiffReaderHandle keeps in native memory. Its one int is the key of the
/// LibTiff.NET Tiff it holds open in s_OpenFiles; 0 is nothing open. Its answers are read from the
/// first directory, the full image.
/// </summary>
internal struct TiffReader{

    private int m_Key;

    private static readonly Dictionary<int, Tiff> s_OpenFiles = new Dictionary<int, Tiff>();

    private static int s_LastKey;

    /// <summary>
    /// Closes what was open before; false where the file is missing or is not a TIFF.
    /// </summary>
    public bool Open(string FileName){
        Close();
        Tiff tiff = Tiff.Open(FileName, "r");
        if (tiff == null){
            return false;
        }
        lock (s_OpenFiles){
            m_Key = ++s_LastKey;
            s_OpenFiles.Add(m_Key, tiff);
        }
        return true;
    }

    public void Close(){
        if (m_Key != 0){
            lock (s_OpenFiles){
                s_OpenFiles[m_Key].Dispose();
                s_OpenFiles.Remove(m_Key);
            }
            m_Key = 0;
        }
    }

    private Tiff File{
        get{
            lock (s_OpenFiles){
                return s_OpenFiles[m_Key];
            }
        }
    }

    public int ImageDepth(){
        return FirstDirectoryField(TiffTag.BITSPERSAMPLE);
    }

    public int SamplesPerPixel(){
        return FirstDirectoryField(TiffTag.SAMPLESPERPIXEL);
    }

    public int BitsPerPixel(){
        return ImageDepth() * SamplesPerPixel();
    }

    public bool IsCompressionSupported(){
        return File.IsCodecConfigured((Compression)FirstDirectoryField(TiffTag.COMPRESSION));
    }

    /// <summary>
    /// The smallest directory that is neither the label nor the macro; for a one-image TIFF, that
    /// image.
    /// </summary>
    public Bitmap Thumbnail(){
        return Smallest(tiff => !Says(tiff, "label") && !Says(tiff, "macro"));
    }

    public Bitmap Macro(){
        return Smallest(tiff => Says(tiff, "macro"));
    }

    public Bitmap Label(){
        return Smallest(tiff => Says(tiff, "label"));
    }

    private int FirstDirectoryField(TiffTag Tag){
        Tiff tiff = File;
        tiff.SetDirectory(0);
        return Field(tiff, Tag);
    }

    private static int Field(Tiff tiff, TiffTag Tag){
        return tiff.GetFieldDefaulted(Tag)[0].ToInt();
    }

    /// <summary>
    /// Whether the current directory's ImageDescription holds the word; slide scanners mark their
    /// associated images so.
    /// </summary>
    private static bool Says(Tiff tiff, string Word){
        FieldValue[] description = tiff.GetField(TiffTag.IMAGEDESCRIPTION);
        return description != null && description[0].ToString().IndexOf(Word, StringComparison.OrdinalIgnoreCase) >= 0;
    }

    /// <summary>
    /// The smallest of the directories that Which accepts, as a Bitmap; null where it accepts none.
    /// </summary>
    internal Bitmap Smallest(Func<Tiff, bool> Which){
        Tiff tiff = File;
        short smallest = -1;
        long smallestArea = long.MaxValue;
        for (short directory = 0; directory < tiff.NumberOfDirectories(); directory++){
            tiff.SetDirectory(directory);
            long area = (long)Field(tiff, TiffTag.IMAGEWIDTH) * Field(tiff, TiffTag.IMAGELENGTH);
            if (Which(tiff) && area < smallestArea){
                smallest = directory;
                smallestArea = area;
            }
        }
        return ToBitmap(tiff, smallest);
    }

    /// <summary>
    /// The directory as a 32-bit ARGB Bitmap; null for directory -1 or where it can't be decoded.
    /// </summary>
    private static Bitmap ToBitmap(Tiff tiff, short Directory){
        if (Directory < 0){
            return null;
        }
        tiff.SetDirectory(Directory);
        int width = Field(tiff, TiffTag.IMAGEWIDTH);
        int height = Field(tiff, TiffTag.IMAGELENGTH);
        int[] raster = new int[width * height];
        if (!tiff.ReadRGBAImageOriented(width, height, raster, Orientation.TOPLEFT)){
            return null;
        }
        // LibTiff packs A, B, G, R from the high byte down; the Bitmap wants A, R, G, B.
        for (int i = 0; i < raster.Length; i++){
            int abgr = raster[i];
            raster[i] = (abgr & unchecked((int)0xFF00FF00)) | ((abgr & 0xFF) << 16) | ((abgr >> 16) & 0xFF);
        }
        Bitmap bitmap = new Bitmap(width, height, PixelFormat.Format32bppArgb);
        BitmapData data = bitmap.LockBits(new Rectangle(0, 0, width, height), ImageLockMode.WriteOnly, PixelFormat.Format32bppArgb);
        Marshal.Copy(raster, 0, data.Scan0, raster.Length);
        bitmap.UnlockBits(data);
        return bitmap;
    }
}}
