/*
 * Small disposable wrappers. SmartGCHandle owns one GCHandle. TDHCLIPair and TDHCLITriplet hold
 * two or three object references and drop them on an explicit dispose. NdpReaderHandle owns a
 * natively allocated reader, which callers reach through op_MemberSelection; disposing it closes
 * that reader and frees its block. Each class uses the Dispose(bool) pattern: the public Dispose
 * runs Dispose(true) and then calls GC.SuppressFinalize.
 */
using System;
using System.Runtime.InteropServices;
using System.Web.UI;
using System.Runtime.CompilerServices;

namespace BelneVan{
internal class SmartGCHandle : IDisposable{

    /// <summary>
    /// A struct, so it stays unallocated until a constructor or Alloc fills it.
    /// </summary>
    private GCHandle m_GCHandle;
	public SmartGCHandle(Object Object){
        m_GCHandle = GCHandle.Alloc(Object);
    }

    /// <summary>
    /// Leaves the handle unallocated, so Alloc must run before Dispose, because GCHandle.Free on an
    /// unallocated handle throws InvalidOperationException.
    /// </summary>
    public SmartGCHandle(){
    }

    public void Alloc(Object Object){
        m_GCHandle = GCHandle.Alloc(Object);
    }

    private void ReleaseHandle(){
        m_GCHandle.Free();
    }

    private void ReleaseHandleOnFinalize(){
        m_GCHandle.Free();
    }


	/// <summary>
	/// Both branches end in GCHandle.Free, so the explicit and finalizer paths release the handle
	/// the same way.
	/// </summary>
	protected virtual void Dispose([MarshalAs(UnmanagedType.U1)] bool IsExplicit){
        if (IsExplicit){
            m_GCHandle.Free();
        }else{
            ReleaseHandleOnFinalize();
        }
    }

    public void Dispose(){
        Dispose(IsExplicit: true);
        GC.SuppressFinalize(this);
    }
}}

namespace BelneVan{
internal class TDHCLIPair : IDisposable{

    private Pair m_p;

	public TDHCLIPair(object f, object s){
        m_p = new Pair();
        m_p.First = f;
        m_p.Second = s;
    }

	public TDHCLIPair(Pair p){
        // Copies the two references into a new Pair, so setting First or Second here later leaves
        // p unchanged.
        m_p = new Pair(p.First, p.Second);
    }

    public TDHCLIPair(){
        m_p = new Pair();
    }


    private void ReleasePair(){
        if (m_p != null){
            m_p = null;
        }
    }

    public object First{
        get{
            return m_p.First;
        }
        set{
            m_p.First = value;
        }
    }

    public object Second{
        get{
            return m_p.Second;
        }
        set{
            m_p.Second = value;
        }
    }


	/// <summary>
	/// After an explicit dispose m_p is null, so any later read or write of First or Second throws
	/// NullReferenceException.
	/// </summary>
	protected virtual void Dispose([MarshalAs(UnmanagedType.U1)] bool IsExplicit){
        if (IsExplicit){
            if (m_p != null){
                m_p = null;
            }
        }
    }

	public void Dispose(){
        Dispose(true);
        GC.SuppressFinalize(this);
    }
}}

namespace BelneVan{
internal class TDHCLITriplet : IDisposable{

    private object m_first;

    private object m_second;

    private object m_third;

	public TDHCLITriplet(object f, object s, object t){
        m_first = f;
        m_second = s;
        m_third = t;
    }

    /// <summary>
    /// Shares p's three references rather than cloning the objects they point to.
    /// </summary>
    public TDHCLITriplet(TDHCLITriplet p){
        m_first = p.m_first;
        m_second = p.m_second;
        m_third = p.m_third;
    }

    public TDHCLITriplet(){
        // Fills each slot with its own new object, so all three properties are non-null until set
        // or disposed.
        m_first = new object();
        m_second = new object();
        m_third = new object();
    }


    private void ReleaseValues(){
        m_first = null;
        m_second = null;
        m_third = null;
    }

	public object First{
        get{
            return m_first;
        }
        set{
            m_first = value;
        }
    }

    public object Second{
        get{
            return m_second;
        }
        set{
            m_second = value;
        }
    }

    public object Third{
        get{
            return m_third;
        }
        set{
            m_third = value;
        }
    }


	protected virtual void Dispose([MarshalAs(UnmanagedType.U1)] bool IsExplicit){
        if (IsExplicit){
            m_first = null;
            m_second = null;
            m_third = null;
        }
    }

	public void Dispose(){
        Dispose(true);
        GC.SuppressFinalize(this);
    }
}}

namespace BelneVan{
	internal partial class NdpReaderHandle : IDisposable{
	/// <summary>
	/// Native reader block this handle owns; it is null once ReleaseNative has run.
	/// </summary>
	private unsafe ATL.NdpReader* _t;


	public unsafe NdpReaderHandle(){
		// Allocates the native block and zeroes its first int before storing it; a null result is
		// stored as is.
		ATL.NdpReader* ptr=(ATL.NdpReader*)global::Module1.@new(4);
		if(ptr!=null){
			*(int*)ptr=0;
		}
		this._t=ptr;
	}

    [SpecialName]
    public unsafe ATL.NdpReader* op_MemberSelection(){
        return this._t;
    }


	/// <summary>
	/// Closes the file the reader holds and frees its native block; once released, _t is null and
	/// a second release does nothing.
	/// </summary>
	private unsafe void ReleaseNative(){
	    if(this._t!=null){
	        this._t->Close();
	        global::Module1.@delete(this._t);
	        this._t=null;
	    }
	}

	private void ReleaseNativeOnFinalize(){
	    this.ReleaseNative();
	}


	/// <summary>
	/// Both branches reach ReleaseNative, whose null check makes repeated disposal harmless.
	/// </summary>
	protected virtual void Dispose([MarshalAs(UnmanagedType.U1)] bool IsExplicit){
	    if(IsExplicit){
	      this.ReleaseNative();
	    }else{
	      this.ReleaseNativeOnFinalize();
	    }
	}


	public void Dispose(){
        Dispose(true);
        GC.SuppressFinalize(this);
    }
}}
