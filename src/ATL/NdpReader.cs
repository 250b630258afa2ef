using System;
using System.Drawing;
using BitMiracle.LibTiff.Classic;

namespace ATL{
/// <summary>
/// The NDPI reader that NdpReaderHandle keeps in native memory. An NDPI file is a TIFF container,
/// so its one member is the TIFF reader that holds the file open (an int, 0 is nothing open). The
/// scanner's tag SourceLens tells the directories apart: the objective magnification for the
/// levels of the slide image, -1 for the macro image, -2 for the map.
/// </summary>
internal struct NdpReader{

    private const TiffTag SourceLens = (TiffTag)65421;

    private TiffReader m_File;

    /// <summary>
    /// Hooks SourceLens into LibTiff.NET once, at the first Open, keeping the extender that was set
    /// before.
    /// </summary>
    private static readonly Lazy<Tiff.TiffExtendProc> s_ParentExtender = new Lazy<Tiff.TiffExtendProc>(() => Tiff.SetTagExtender(RegisterSourceLens));

    public bool Open(string FileName){
        _ = s_ParentExtender.Value;
        return m_File.Open(FileName);
    }

    public void Close(){
        m_File.Close();
    }

    /// <summary>
    /// The first directory of an NDPI file is the slide image's full level.
    /// </summary>
    public int ImageDepth(){
        return m_File.ImageDepth();
    }

    public Bitmap Thumbnail(){
        return m_File.Smallest(tiff => Lens(tiff) > 0);
    }

    public Bitmap Macro(){
        return m_File.Smallest(tiff => Lens(tiff) == -1);
    }

    public Bitmap Label(){
        return m_File.Label();
    }

    private static float Lens(Tiff tiff){
        FieldValue[] lens = tiff.GetField(SourceLens);
        return lens == null ? 0 : lens[0].ToFloat();
    }

    private static void RegisterSourceLens(Tiff tiff){
        tiff.MergeFieldInfo(new TiffFieldInfo[]{ new TiffFieldInfo(SourceLens, 1, 1, TiffType.FLOAT, FieldBit.Custom, true, false, "SourceLens") }, 1);
        if (s_ParentExtender.Value != null){
            s_ParentExtender.Value(tiff);
        }
    }
}}
