/*
 * Two user controls each open an image file through a native reader held by a handle object. They
 * load the file's thumbnail, macro and label bitmaps into picture boxes on separate tabs, and
 * paint the file's name plus optional properties onto the Information tab's panel. NDPInfoControl
 * opens a file each time _FileName is set, so it can switch files. TIFFInfoControl opens its file
 * once, in its constructor. The host's _ShowInfo_ flags are read only when InfoText runs during
 * panel1's paint, and their setters don't repaint. Dispose frees components, then the base
 * control, then the reader handle, with each step in a finally.
 */
using System;
using System.Drawing;
using System.IO;
using System.Windows.Forms;
using System.Runtime.InteropServices;
using BelneVan;
using System.Runtime.CompilerServices;

namespace TIFFInfo
{
	public partial class NDPInfoControl : System.Windows.Forms.UserControl
	{
		/// <summary>
		/// Set by the host and read by InfoText on each paint; changing it shows only after panel1
		/// next repaints.
		/// </summary>
		[MarshalAs(UnmanagedType.U1)]
		private bool m_ShowInfo_ImagePath;

        [MarshalAs(UnmanagedType.U1)]
        private bool m_ShowInfo_ImageDepth;

        /// <summary>
        /// Result of the latest Open; it decides whether images and info lines are shown.
        /// </summary>
        [MarshalAs(UnmanagedType.U1)]
		private bool m_FileOpenSucceded;
		
		private string m_FileName;
		
		private string m_Path;
		
		private string m_Name;
		
		private string m_Extension;
		
		private Bitmap m_ThumbnailImg;
		
		private Bitmap m_PreviewImg;
		
		private Bitmap m_LabelImg;
		
		/// <summary>
		/// Created once in the constructor, reused for every file assigned through _FileName, and
		/// disposed last in Dispose.
		/// </summary>
		private readonly NdpReaderHandle m_NdpReader;

        private TabControl tabControl1;

        private TabPage tp_Info;

        private Panel panel1;

        private TabPage tp_Thumbnail;

        private PictureBox pb_Thumbnail;

        private TabPage tp_Preview;

        private PictureBox pb_Preview;

        private TabPage tp_Label;

        private PictureBox pb_Label;

        private Label l_FileOpenError;

        private System.ComponentModel.Container components;

		public NDPInfoControl()
		{
			m_NdpReader = new NdpReaderHandle();
			InitializeComponent();
		}

		public string _FileName
		{
			get
			{
				return m_FileName;
			}
			set
			{
				// Assigning opens the file at once.
				SetFileName(value);
			}
		}

		/// <summary>
		/// Opens the file in place of the one before. Where it can't be opened, l_FileOpenError names
		/// it and no image is left in the tabs.
		/// </summary>
		private unsafe void SetFileName(string FileName)
		{
			m_FileName = FileName;
			// GetFullPath resolves a relative name against the current directory, and it throws
			// ArgumentException on an empty name. For example, "img\a.tif" with the current
			// directory C:\data gives m_Path C:\data\img, m_Name a and m_Extension .tif.
			m_Path = Path.GetDirectoryName(Path.GetFullPath(FileName));
			m_Name = Path.GetFileNameWithoutExtension(FileName);
			m_Extension = Path.GetExtension(FileName);
			ATL.NdpReader* reader = m_NdpReader.op_MemberSelection();
			m_FileOpenSucceded = reader->Open(FileName);
			// On failure each image becomes null, so the previous file's bitmaps leave the tabs.
			m_ThumbnailImg = m_FileOpenSucceded ? reader->Thumbnail() : null;
			m_PreviewImg = m_FileOpenSucceded ? reader->Macro() : null;
			m_LabelImg = m_FileOpenSucceded ? reader->Label() : null;
			pb_Thumbnail.Image = m_ThumbnailImg;
			pb_Preview.Image = m_PreviewImg;
			pb_Label.Image = m_LabelImg;
			// The text is set on every call but shown only when the open failed.
			l_FileOpenError.Text = "Can't open the file " + FileName;
			l_FileOpenError.Visible = !m_FileOpenSucceded;
			// Forces panel1_Paint to redraw InfoText for the new file.
			panel1.Invalidate();
		}


		public bool _ShowInfo_ImagePath
		{
            [return: MarshalAs(UnmanagedType.U1)]
            get
		    {
		        return this.m_ShowInfo_ImagePath;
		    }
            [param: MarshalAs(UnmanagedType.U1)]
            set
		    {
		        this.m_ShowInfo_ImagePath = value;
		    }
		}
		
		public bool _ShowInfo_ImageDepth
		{
            [return: MarshalAs(UnmanagedType.U1)]
            get
		    {
		        return this.m_ShowInfo_ImageDepth;
		    }
            [param: MarshalAs(UnmanagedType.U1)]
            set
		    {
		        this.m_ShowInfo_ImageDepth = value;
		    }
		}


        private void DisposeComponents()
        {
            if (components != null)
            {
                components.Dispose();
            }
        }

        private int Init()
        {
            return 0;
        }
		
		/// <summary>
		/// l_FileOpenError sits inside panel1 at (12,11), on top of where panel1_Paint draws at
		/// (10,10). InfoText returns an empty string on failure, so only one of the two ever shows.
		/// All picture boxes use Zoom, so each image scales to fit its box.
		/// </summary>
		private void InitializeComponent()
		{
			this.tabControl1 = new System.Windows.Forms.TabControl();
			this.tp_Info = new System.Windows.Forms.TabPage();
			this.panel1 = new System.Windows.Forms.Panel();
			this.tp_Thumbnail = new System.Windows.Forms.TabPage();
			this.pb_Thumbnail = new System.Windows.Forms.PictureBox();
			this.tp_Preview = new System.Windows.Forms.TabPage();
			this.pb_Preview = new System.Windows.Forms.PictureBox();
			this.tp_Label = new System.Windows.Forms.TabPage();
			this.pb_Label = new System.Windows.Forms.PictureBox();
			this.l_FileOpenError = new System.Windows.Forms.Label();
			this.tabControl1.SuspendLayout();
			this.tp_Info.SuspendLayout();
			this.panel1.SuspendLayout();
			this.tp_Thumbnail.SuspendLayout();
			((System.ComponentModel.ISupportInitialize)(this.pb_Thumbnail)).BeginInit();
			this.tp_Preview.SuspendLayout();
			((System.ComponentModel.ISupportInitialize)(this.pb_Preview)).BeginInit();
			this.tp_Label.SuspendLayout();
			((System.ComponentModel.ISupportInitialize)(this.pb_Label)).BeginInit();
			this.SuspendLayout();
			// 
			// tabControl1
			// 
			this.tabControl1.Anchor = ((System.Windows.Forms.AnchorStyles)((((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Bottom) | System.Windows.Forms.AnchorStyles.Left) | System.Windows.Forms.AnchorStyles.Right)));
			this.tabControl1.Controls.Add(this.tp_Info);
			this.tabControl1.Controls.Add(this.tp_Thumbnail);
			this.tabControl1.Controls.Add(this.tp_Preview);
			this.tabControl1.Controls.Add(this.tp_Label);
			this.tabControl1.Location = new System.Drawing.Point(0, 0);
			this.tabControl1.MinimumSize = new System.Drawing.Size(150, 150);
			this.tabControl1.Name = "tabControl1";
			this.tabControl1.SelectedIndex = 0;
			this.tabControl1.Size = new System.Drawing.Size(300, 360);
			this.tabControl1.TabIndex = 2;
			// 
			// tp_Info
			// 
			this.tp_Info.Controls.Add(this.panel1);
			this.tp_Info.Location = new System.Drawing.Point(4, 22);
			this.tp_Info.Name = "tp_Info";
			this.tp_Info.Padding = new System.Windows.Forms.Padding(3);
			this.tp_Info.Size = new System.Drawing.Size(292, 334);
			this.tp_Info.TabIndex = 0;
			this.tp_Info.Text = "Information";
			this.tp_Info.UseVisualStyleBackColor = true;
			// 
			// panel1
			// 
			this.panel1.Anchor = ((System.Windows.Forms.AnchorStyles)((((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Bottom) | System.Windows.Forms.AnchorStyles.Left) | System.Windows.Forms.AnchorStyles.Right)));
			this.panel1.BackColor = System.Drawing.SystemColors.ControlLight;
			this.panel1.BorderStyle = System.Windows.Forms.BorderStyle.FixedSingle;
			this.panel1.Controls.Add(this.l_FileOpenError);
			this.panel1.Location = new System.Drawing.Point(7, 6);
			this.panel1.Name = "panel1";
			this.panel1.Size = new System.Drawing.Size(279, 322);
			this.panel1.TabIndex = 0;
			this.panel1.Paint += new System.Windows.Forms.PaintEventHandler(this.panel1_Paint);
			// 
			// tp_Thumbnail
			// 
			this.tp_Thumbnail.Controls.Add(this.pb_Thumbnail);
			this.tp_Thumbnail.Location = new System.Drawing.Point(4, 22);
			this.tp_Thumbnail.Name = "tp_Thumbnail";
			this.tp_Thumbnail.Padding = new System.Windows.Forms.Padding(3);
			this.tp_Thumbnail.Size = new System.Drawing.Size(292, 334);
			this.tp_Thumbnail.TabIndex = 1;
			this.tp_Thumbnail.Text = "Thumbnail";
			this.tp_Thumbnail.UseVisualStyleBackColor = true;
			// 
			// pb_Thumbnail
			// 
			this.pb_Thumbnail.Anchor = ((System.Windows.Forms.AnchorStyles)((((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Bottom) | System.Windows.Forms.AnchorStyles.Left) | System.Windows.Forms.AnchorStyles.Right)));
			this.pb_Thumbnail.BackColor = System.Drawing.Color.Silver;
			this.pb_Thumbnail.Location = new System.Drawing.Point(6, 6);
			this.pb_Thumbnail.Name = "pb_Thumbnail";
			this.pb_Thumbnail.Size = new System.Drawing.Size(279, 322);
			this.pb_Thumbnail.SizeMode = System.Windows.Forms.PictureBoxSizeMode.Zoom;
			this.pb_Thumbnail.TabIndex = 0;
			this.pb_Thumbnail.TabStop = false;
			// 
			// tp_Preview
			// 
			this.tp_Preview.Controls.Add(this.pb_Preview);
			this.tp_Preview.Location = new System.Drawing.Point(4, 22);
			this.tp_Preview.Name = "tp_Preview";
			this.tp_Preview.Padding = new System.Windows.Forms.Padding(3);
			this.tp_Preview.Size = new System.Drawing.Size(292, 334);
			this.tp_Preview.TabIndex = 3;
			this.tp_Preview.Text = "Macro Image";
			this.tp_Preview.UseVisualStyleBackColor = true;
			// 
			// pb_Preview
			// 
			this.pb_Preview.Anchor = ((System.Windows.Forms.AnchorStyles)((((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Bottom) | System.Windows.Forms.AnchorStyles.Left) | System.Windows.Forms.AnchorStyles.Right)));
			this.pb_Preview.BackColor = System.Drawing.Color.Silver;
			this.pb_Preview.Location = new System.Drawing.Point(6, 6);
			this.pb_Preview.Name = "pb_Preview";
			this.pb_Preview.Size = new System.Drawing.Size(279, 322);
			this.pb_Preview.SizeMode = System.Windows.Forms.PictureBoxSizeMode.Zoom;
			this.pb_Preview.TabIndex = 1;
			this.pb_Preview.TabStop = false;
			// 
			// tp_Label
			// 
			this.tp_Label.Controls.Add(this.pb_Label);
			this.tp_Label.Location = new System.Drawing.Point(4, 22);
			this.tp_Label.Name = "tp_Label";
			this.tp_Label.Padding = new System.Windows.Forms.Padding(3);
			this.tp_Label.Size = new System.Drawing.Size(292, 334);
			this.tp_Label.TabIndex = 2;
			this.tp_Label.Text = "Label Image";
			this.tp_Label.UseVisualStyleBackColor = true;
			// 
			// pb_Label
			// 
			this.pb_Label.Anchor = ((System.Windows.Forms.AnchorStyles)((((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Bottom) | System.Windows.Forms.AnchorStyles.Left) | System.Windows.Forms.AnchorStyles.Right)));
			this.pb_Label.BackColor = System.Drawing.Color.Silver;
			this.pb_Label.Location = new System.Drawing.Point(6, 6);
			this.pb_Label.Name = "pb_Label";
			this.pb_Label.Size = new System.Drawing.Size(279, 322);
			this.pb_Label.SizeMode = System.Windows.Forms.PictureBoxSizeMode.Zoom;
			this.pb_Label.TabIndex = 1;
			this.pb_Label.TabStop = false;
			// 
			// l_FileOpenError
			// 
			this.l_FileOpenError.AutoSize = true;
			this.l_FileOpenError.Location = new System.Drawing.Point(12, 11);
			this.l_FileOpenError.Name = "l_FileOpenError";
			this.l_FileOpenError.Size = new System.Drawing.Size(114, 13);
			this.l_FileOpenError.TabIndex = 0;
			this.l_FileOpenError.Text = "FileOpenErrorMessage";
			this.l_FileOpenError.Visible = false;
			// 
			// NDPInfoControl
			// 
			this.AutoScaleDimensions = new System.Drawing.SizeF(6F, 13F);
			this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
			this.Controls.Add(this.tabControl1);
			this.Name = "NDPInfoControl";
			this.Size = new System.Drawing.Size(300, 360);
			this.tabControl1.ResumeLayout(false);
			this.tp_Info.ResumeLayout(false);
			this.panel1.ResumeLayout(false);
			this.panel1.PerformLayout();
			this.tp_Thumbnail.ResumeLayout(false);
			((System.ComponentModel.ISupportInitialize)(this.pb_Thumbnail)).EndInit();
			this.tp_Preview.ResumeLayout(false);
			((System.ComponentModel.ISupportInitialize)(this.pb_Preview)).EndInit();
			this.tp_Label.ResumeLayout(false);
			((System.ComponentModel.ISupportInitialize)(this.pb_Label)).EndInit();
			this.ResumeLayout(false);
		}


		private void panel1_Paint(object sender, PaintEventArgs e)
		{
			// Draws with the control's Font on every paint, so the text always reflects the
			// current flags and file.
			e.Graphics.DrawString(InfoText(), Font, Brushes.Black, 10, 10);
		}

		/// <summary>
		/// The Information tab's lines: the name, then the path and image depth where the host set
		/// their flags; none where the open failed, as l_FileOpenError says so.
		/// </summary>
		internal unsafe string InfoText()
		{
			if (!m_FileOpenSucceded)
			{
				return "";
			}
			string text = "Name: " + m_Name + m_Extension;
			if (m_ShowInfo_ImagePath)
			{
				text += "\nPath: " + m_Path;
			}
			if (m_ShowInfo_ImageDepth)
			{
				// Queries the native reader at paint time; this line is reached only after a
				// successful open.
				text += "\nImage depth: " + m_NdpReader.op_MemberSelection()->ImageDepth();
			}
			return text;
		}

		protected override void Dispose([MarshalAs(UnmanagedType.U1)] bool disposing)
		{
			// The nested finally blocks make sure the reader handle is disposed even if disposing
			// components or the base control throws.
			if (disposing){
                try
                {
			        DisposeComponents();
			    }finally{
			        try{
				        base.Dispose(true);
			        }finally{
			            m_NdpReader.Dispose();
			        }
			    }
			}else{
				// The finalizer path passes only to the base; the reader handle is released just
				// on an explicit dispose.
				base.Dispose(false);
			}
		}
	}
}

namespace BelneVan{
internal partial class TiffReaderHandle : IDisposable{

    /// <summary>
    /// Native reader block this handle owns; it is null once ReleaseNative has run.
    /// </summary>
    private unsafe ATL.TiffReader* _t;

	public unsafe TiffReaderHandle(){
		// Allocates the native block and zeroes its first int, as NdpReaderHandle does.
		ATL.TiffReader* ptr=(ATL.TiffReader*)global::Module1.@new(4);
		if(ptr!=null){
			*(int*)ptr=0;
		}
		this._t=ptr;
	}

    [SpecialName]
    public unsafe ATL.TiffReader* op_MemberSelection(){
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
	/// Both paths reach ReleaseNative, whose null check makes repeated disposal harmless.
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

namespace TIFFInfo{
	public partial class TIFFInfoControl : System.Windows.Forms.UserControl{
			
			/// <summary>
			/// These flags are read by InfoText on each paint; their setters don't repaint panel1.
			/// </summary>
			[MarshalAs(UnmanagedType.U1)]
			private bool m_ShowInfo_ImagePath;

            [MarshalAs(UnmanagedType.U1)]
            private bool m_ShowInfo_ImageDepth;

            [MarshalAs(UnmanagedType.U1)]
			private bool m_ShowInfo_SamplesPerPixel;

            [MarshalAs(UnmanagedType.U1)]
			private bool m_ShowInfo_BitsPerPixel;

            /// <summary>
            /// Read-only to the host; the constructor sets it from the reader when the file opens.
            /// </summary>
            [MarshalAs(UnmanagedType.U1)]
			private bool m_IsCompressionSupported;

            [MarshalAs(UnmanagedType.U1)]
			private bool m_FileOpenSucceded;
			
			private string m_FileName;
			
			private string m_Path;
			
			private string m_Name;
			
			private string m_Extension;
			
			/// <summary>
			/// Owns the native TIFF reader for the single file opened in the constructor; it is
			/// disposed in Dispose.
			/// </summary>
			private readonly TiffReaderHandle m_TIFFReader;
			
			private Bitmap m_ThumbnailImg;
			
			private Bitmap m_PreviewImg;
			
			private Bitmap m_LabelImg;

            private TabPage tp_Label;

            private PictureBox pb_Label;

            private TabPage tp_Preview;

            private PictureBox pb_Preview;

            private TabPage tp_Thumbnail;

            private PictureBox pb_Thumbnail;

            private TabPage tp_Info;

            private Panel panel1;

            private TabControl tabControl1;

            private System.ComponentModel.Container components;
			
			public unsafe TIFFInfoControl(string FileName)
			{
				m_TIFFReader = new TiffReaderHandle();
				// Must run before the images are assigned below, since the picture boxes are null
				// until InitializeComponent creates them.
				InitializeComponent();
				m_FileName = FileName;
				m_Path = Path.GetDirectoryName(Path.GetFullPath(FileName));
				m_Name = Path.GetFileNameWithoutExtension(FileName);
				m_Extension = Path.GetExtension(FileName);
				ATL.TiffReader* reader = m_TIFFReader.op_MemberSelection();
				m_FileOpenSucceded = reader->Open(FileName);
				// On failure, the images stay null, m_IsCompressionSupported stays false, and
				// InfoText draws the error message instead.
				if (m_FileOpenSucceded)
				{
					m_IsCompressionSupported = reader->IsCompressionSupported();
					m_ThumbnailImg = reader->Thumbnail();
					m_PreviewImg = reader->Macro();
					m_LabelImg = reader->Label();
					pb_Thumbnail.Image = m_ThumbnailImg;
					pb_Preview.Image = m_PreviewImg;
					pb_Label.Image = m_LabelImg;
				}
			}

			/// <summary>
			/// There is no setter: the file is fixed when the control is constructed.
			/// </summary>
			public string _FileName
			{
				get
				{
					return m_FileName;
				}
			}

			public bool _ShowInfo_ImagePath
			{
                [return: MarshalAs(UnmanagedType.U1)]
				get
				{
					return m_ShowInfo_ImagePath;
				}
                [param: MarshalAs(UnmanagedType.U1)]
                set
                {
                    m_ShowInfo_ImagePath = value;
                }
			}
			
			public bool _ShowInfo_ImageDepth
			{
                [return: MarshalAs(UnmanagedType.U1)]
                get
				{
					return m_ShowInfo_ImageDepth;
				}
                [param: MarshalAs(UnmanagedType.U1)]
                set
                {
                    m_ShowInfo_ImageDepth = value;
                }
			}
			
			public bool _ShowInfo_SamplesPerPixel
			{
                [return: MarshalAs(UnmanagedType.U1)]
                get
				{
					return m_ShowInfo_SamplesPerPixel;
				}
                [param: MarshalAs(UnmanagedType.U1)]
                set
                {
                    m_ShowInfo_SamplesPerPixel = value;
                }
			}
			
			public bool _ShowInfo_BitsPerPixel
			{
                [return: MarshalAs(UnmanagedType.U1)]
                get
				{
					return m_ShowInfo_BitsPerPixel;
				}
                [param: MarshalAs(UnmanagedType.U1)]
                set
                {
                    m_ShowInfo_BitsPerPixel = value;
                }
			}
			
			/// <summary>
			/// Reads false whenever the open failed, because the field is set only on success.
			/// </summary>
			public bool _IsCompressionSupported
			{
                [return: MarshalAs(UnmanagedType.U1)]
                get
				{
					return m_IsCompressionSupported;
				}
			}


			private void DisposeComponents(){
			    if (components != null){
			        components.Dispose();
			    }
			}
			
			private int Init(){
				return 0;
			}
			

			private void InitializeComponent(){
				this.tp_Label = new System.Windows.Forms.TabPage();
				this.pb_Label = new System.Windows.Forms.PictureBox();
				this.tp_Preview = new System.Windows.Forms.TabPage();
				this.pb_Preview = new System.Windows.Forms.PictureBox();
				this.tp_Thumbnail = new System.Windows.Forms.TabPage();
				this.pb_Thumbnail = new System.Windows.Forms.PictureBox();
				this.tp_Info = new System.Windows.Forms.TabPage();
				this.panel1 = new System.Windows.Forms.Panel();
				this.tabControl1 = new System.Windows.Forms.TabControl();
				this.tp_Label.SuspendLayout();
				((System.ComponentModel.ISupportInitialize)(this.pb_Label)).BeginInit();
				this.tp_Preview.SuspendLayout();
				((System.ComponentModel.ISupportInitialize)(this.pb_Preview)).BeginInit();
				this.tp_Thumbnail.SuspendLayout();
				((System.ComponentModel.ISupportInitialize)(this.pb_Thumbnail)).BeginInit();
				this.tp_Info.SuspendLayout();
				this.tabControl1.SuspendLayout();
				this.SuspendLayout();
				// 
				// tp_Label
				// 
				this.tp_Label.Controls.Add(this.pb_Label);
				this.tp_Label.Location = new System.Drawing.Point(4, 22);
				this.tp_Label.Name = "tp_Label";
				this.tp_Label.Padding = new System.Windows.Forms.Padding(3);
				this.tp_Label.Size = new System.Drawing.Size(292, 334);
				this.tp_Label.TabIndex = 2;
				this.tp_Label.Text = "Label Image";
				this.tp_Label.UseVisualStyleBackColor = true;
				// 
				// pb_Label
				// 
				this.pb_Label.Anchor = ((System.Windows.Forms.AnchorStyles)((((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Bottom) | System.Windows.Forms.AnchorStyles.Left) | System.Windows.Forms.AnchorStyles.Right)));
				this.pb_Label.BackColor = System.Drawing.Color.Silver;
				this.pb_Label.Location = new System.Drawing.Point(6, 6);
				this.pb_Label.Name = "pb_Label";
				this.pb_Label.Size = new System.Drawing.Size(279, 322);
				this.pb_Label.SizeMode = System.Windows.Forms.PictureBoxSizeMode.Zoom;
				this.pb_Label.TabIndex = 1;
				this.pb_Label.TabStop = false;
				// 
				// tp_Preview
				// 
				this.tp_Preview.Controls.Add(this.pb_Preview);
				this.tp_Preview.Location = new System.Drawing.Point(4, 22);
				this.tp_Preview.Name = "tp_Preview";
				this.tp_Preview.Padding = new System.Windows.Forms.Padding(3);
				this.tp_Preview.Size = new System.Drawing.Size(292, 334);
				this.tp_Preview.TabIndex = 3;
				this.tp_Preview.Text = "Macro Image";
				this.tp_Preview.UseVisualStyleBackColor = true;
				// 
				// pb_Preview
				// 
				this.pb_Preview.Anchor = ((System.Windows.Forms.AnchorStyles)((((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Bottom) | System.Windows.Forms.AnchorStyles.Left) | System.Windows.Forms.AnchorStyles.Right)));
				this.pb_Preview.BackColor = System.Drawing.Color.Silver;
				this.pb_Preview.Location = new System.Drawing.Point(6, 6);
				this.pb_Preview.Name = "pb_Preview";
				this.pb_Preview.Size = new System.Drawing.Size(279, 322);
				this.pb_Preview.SizeMode = System.Windows.Forms.PictureBoxSizeMode.Zoom;
				this.pb_Preview.TabIndex = 1;
				this.pb_Preview.TabStop = false;
				// 
				// tp_Thumbnail
				// 
				this.tp_Thumbnail.Controls.Add(this.pb_Thumbnail);
				this.tp_Thumbnail.Location = new System.Drawing.Point(4, 22);
				this.tp_Thumbnail.Name = "tp_Thumbnail";
				this.tp_Thumbnail.Padding = new System.Windows.Forms.Padding(3);
				this.tp_Thumbnail.Size = new System.Drawing.Size(292, 334);
				this.tp_Thumbnail.TabIndex = 1;
				this.tp_Thumbnail.Text = "Thumbnail";
				this.tp_Thumbnail.UseVisualStyleBackColor = true;
				// 
				// pb_Thumbnail
				// 
				this.pb_Thumbnail.Anchor = ((System.Windows.Forms.AnchorStyles)((((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Bottom) | System.Windows.Forms.AnchorStyles.Left) | System.Windows.Forms.AnchorStyles.Right)));
				this.pb_Thumbnail.BackColor = System.Drawing.Color.Silver;
				this.pb_Thumbnail.Location = new System.Drawing.Point(6, 6);
				this.pb_Thumbnail.Name = "pb_Thumbnail";
				this.pb_Thumbnail.Size = new System.Drawing.Size(279, 322);
				this.pb_Thumbnail.SizeMode = System.Windows.Forms.PictureBoxSizeMode.Zoom;
				this.pb_Thumbnail.TabIndex = 0;
				this.pb_Thumbnail.TabStop = false;
				// 
				// tp_Info
				// 
				this.tp_Info.Controls.Add(this.panel1);
				this.tp_Info.Location = new System.Drawing.Point(4, 22);
				this.tp_Info.Name = "tp_Info";
				this.tp_Info.Padding = new System.Windows.Forms.Padding(3);
				this.tp_Info.Size = new System.Drawing.Size(292, 334);
				this.tp_Info.TabIndex = 0;
				this.tp_Info.Text = "Information";
				this.tp_Info.UseVisualStyleBackColor = true;
				// 
				// panel1
				// 
				this.panel1.Anchor = ((System.Windows.Forms.AnchorStyles)((((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Bottom) | System.Windows.Forms.AnchorStyles.Left) | System.Windows.Forms.AnchorStyles.Right)));
				this.panel1.BackColor = System.Drawing.SystemColors.ControlLight;
				this.panel1.BorderStyle = System.Windows.Forms.BorderStyle.FixedSingle;
				this.panel1.Location = new System.Drawing.Point(7, 6);
				this.panel1.Name = "panel1";
				this.panel1.Size = new System.Drawing.Size(279, 322);
				this.panel1.TabIndex = 0;
				this.panel1.Paint += new System.Windows.Forms.PaintEventHandler(this.panel1_Paint);
				// 
				// tabControl1
				// 
				this.tabControl1.Anchor = ((System.Windows.Forms.AnchorStyles)((((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Bottom) | System.Windows.Forms.AnchorStyles.Left) | System.Windows.Forms.AnchorStyles.Right)));
				this.tabControl1.Controls.Add(this.tp_Info);
				this.tabControl1.Controls.Add(this.tp_Thumbnail);
				this.tabControl1.Controls.Add(this.tp_Preview);
				this.tabControl1.Controls.Add(this.tp_Label);
				this.tabControl1.Location = new System.Drawing.Point(0, 0);
				this.tabControl1.MinimumSize = new System.Drawing.Size(150, 150);
				this.tabControl1.Name = "tabControl1";
				this.tabControl1.SelectedIndex = 0;
				this.tabControl1.Size = new System.Drawing.Size(300, 360);
				this.tabControl1.TabIndex = 0;
				this.tabControl1.SelectedIndexChanged += new System.EventHandler(this.tabControl1_SelectedIndexChanged);
				// 
				// TIFFInfoControl
				// 
				this.AutoScaleDimensions = new System.Drawing.SizeF(6F, 13F);
				this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
				this.Controls.Add(this.tabControl1);
				this.Name = "TIFFInfoControl";
				this.Size = new System.Drawing.Size(300, 360);
				this.tp_Label.ResumeLayout(false);
				((System.ComponentModel.ISupportInitialize)(this.pb_Label)).EndInit();
				this.tp_Preview.ResumeLayout(false);
				((System.ComponentModel.ISupportInitialize)(this.pb_Preview)).EndInit();
				this.tp_Thumbnail.ResumeLayout(false);
				((System.ComponentModel.ISupportInitialize)(this.pb_Thumbnail)).EndInit();
				this.tp_Info.ResumeLayout(false);
				this.tabControl1.ResumeLayout(false);
				this.ResumeLayout(false);
			}

			private void panel1_Paint(object sender, PaintEventArgs e)
			{
				// Redraws the whole info text on each paint at (10,10) in the control's Font.
				e.Graphics.DrawString(InfoText(), Font, Brushes.Black, 10, 10);
			}

			/// <summary>
			/// The Information tab's lines: the name, then the path, image depth, samples per pixel
			/// and bits per pixel where the host set their flags; where the open failed, a message
			/// that names the file.
			/// </summary>
			internal unsafe string InfoText()
			{
				if (!m_FileOpenSucceded)
				{
					// This control has no error label, so the failure message is painted on panel1
					// itself.
					return "Can't open the file " + m_FileName;
				}
				// Each enabled flag appends one line, read from the reader at paint time. For
				// example, with only the path and bits flags set, the result is "Name:
				// a.tif\nPath: C:\data\nBits per pixel: " followed by the reader's value.
				ATL.TiffReader* reader = m_TIFFReader.op_MemberSelection();
				string text = "Name: " + m_Name + m_Extension;
				if (m_ShowInfo_ImagePath)
				{
					text += "\nPath: " + m_Path;
				}
				if (m_ShowInfo_ImageDepth)
				{
					text += "\nImage depth: " + reader->ImageDepth();
				}
				if (m_ShowInfo_SamplesPerPixel)
				{
					text += "\nSamples per pixel: " + reader->SamplesPerPixel();
				}
				if (m_ShowInfo_BitsPerPixel)
				{
					text += "\nBits per pixel: " + reader->BitsPerPixel();
				}
				return text;
			}

			private void nud_ImgDir_ValueChanged(object sender, EventArgs e)
			{
			}


			/// <summary>
			/// Wired to tabControl1 in InitializeComponent; switching tabs does no work here.
			/// </summary>
			private void tabControl1_SelectedIndexChanged(object sender, EventArgs e)
			{
			}


			private void nud_Tile_ValueChanged(object sender, EventArgs e)
			{
			}


			private void cb_PicSizeMode_SelectedIndexChanged(object sender, EventArgs e)
			{
			}


			protected override void Dispose([MarshalAs(UnmanagedType.U1)] bool disposing)
			{
			    // Same order as in NDPInfoControl: components, then the base control, then the
			    // reader, with each later step kept in a finally.
			    if (disposing)
				{
                    try
                    {
					DisposeComponents();

					}finally{
					    try{
						    base.Dispose(true);

					    }finally{
						m_TIFFReader.Dispose();

					}

				}

				}
				else
				{
					// The finalizer path passes only to the base and leaves m_TIFFReader alone.
					base.Dispose(false);
				}
			}
		}
	}
