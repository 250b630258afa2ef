using System;
using System.IO;
using System.Windows.Forms;
using TIFFInfo;

/// <summary>
/// Shows the file given on the command line: an .ndpi file in NDPInfoControl, any other in
/// TIFFInfoControl, with every piece of information switched on.
/// </summary>
static class Program
{
	[STAThread]
	static void Main(string[] args)
	{
		UserControl info;
		if (Path.GetExtension(args[0]).Equals(".ndpi", StringComparison.OrdinalIgnoreCase))
		{
			NDPInfoControl ndp = new NDPInfoControl { _ShowInfo_ImagePath = true, _ShowInfo_ImageDepth = true };
			ndp._FileName = args[0];
			info = ndp;
		}
		else
		{
			info = new TIFFInfoControl(args[0]) { _ShowInfo_ImagePath = true, _ShowInfo_ImageDepth = true, _ShowInfo_SamplesPerPixel = true, _ShowInfo_BitsPerPixel = true };
		}
		Form form = new Form { Text = args[0], ClientSize = info.Size };
		info.Dock = DockStyle.Fill;
		form.Controls.Add(info);
		Application.Run(form);
	}
}
