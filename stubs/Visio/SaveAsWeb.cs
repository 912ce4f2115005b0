// Stand-in for the Save-as-Web library of the Visio interop (Microsoft.Office.Interop.Visio.SaveAsWeb): writes one
// plain HTML page with each page's name, its exported image and its shapes' texts. Not the real library.
using System.IO;
using System.Net;
using System.Text;

namespace Microsoft.Office.Interop.Visio.SaveAsWeb
{
	public interface IVisSaveAsWeb
	{
		object WebPageSettings { get; }
		void AttachToVisioDoc(object pDoc);
		void CreatePages();
	}

	public interface IVisWebPageSettings
	{
		int StartPage { get; set; }
		int EndPage { get; set; }
		string TargetPath { get; set; }
		int PropControl { get; set; }
		int Search { get; set; }
		int PanAndZoom { get; set; }
		int NavBar { get; set; }
		int OpenBrowser { get; set; }
		int SilentMode { get; set; }
		int QuietMode { get; set; }
	}

	public class VisWebPageSettings : IVisWebPageSettings
	{
		public int StartPage { get; set; }
		public int EndPage { get; set; }
		public string TargetPath { get; set; }
		public int PropControl { get; set; }
		public int Search { get; set; }
		public int PanAndZoom { get; set; }
		public int NavBar { get; set; }
		public int OpenBrowser { get; set; }
		public int SilentMode { get; set; }
		public int QuietMode { get; set; }
	}

	public class VisSaveAsWeb : IVisSaveAsWeb
	{
		readonly VisWebPageSettings settings = new VisWebPageSettings();
		Document document;
		public object WebPageSettings => settings;
		public void AttachToVisioDoc(object pDoc) { document = (Document)pDoc; }

		// Writes the HTML at TargetPath and each page's image beside it (<TargetPath without extension>_<n>.png); a page number of 0 or
		// less stands for the first or the last page.
		public void CreatePages()
		{
			int first = settings.StartPage > 0 ? settings.StartPage : 1, last = settings.EndPage > 0 ? settings.EndPage : document.Pages.Count;
			StringBuilder html = new StringBuilder("<html><head><title>" + WebUtility.HtmlEncode(document.Name) + "</title></head><body>\n");
			for (int i = first; i <= last; i++)
			{
				Page page = document.Pages[i];
				string image = Path.ChangeExtension(settings.TargetPath, null) + "_" + i + ".png";
				page.Export(image);
				html.Append("<h2>" + WebUtility.HtmlEncode(page.Name) + "</h2>\n<img src=\"" + WebUtility.HtmlEncode(Path.GetFileName(image)) + "\"/>\n<ul>\n");
				foreach (Shape s in page.Shapes)
					if (s.Text != "") html.Append("<li>" + WebUtility.HtmlEncode(s.Text) + "</li>\n");
				html.Append("</ul>\n");
			}
			File.WriteAllText(settings.TargetPath, html + "</body></html>\n");
		}
	}
}
