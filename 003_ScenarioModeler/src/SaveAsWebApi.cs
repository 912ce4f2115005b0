namespace Scenario.Modeler
{
	using System;

	using Diagnostics = System.Diagnostics;

	using Visio = Microsoft.Office.Interop.Visio;
	using SaveAsWeb = Microsoft.Office.Interop.Visio.SaveAsWeb;

	/// <summary>
	///	Contains the <see cref="SaveDocAsWebPage"/> method, which allows you to
	///	programmatically publish a Microsoft Visio drawing as a series of
	///	Web pages such that each Web page contains an image of the drawing and
	///	the complete contents of the Visio file.
	///	<seealso cref="http://msdn2.microsoft.com/library/7faw63ba.aspx"/>
	/// </summary>
	public sealed class SaveAsWebApi
	{
		/// <summary>
		///	Displays the property window for shapes that have shape data on
		///	the Web page.
		/// </summary>
		public const int ShowPropertiesWindow = 1;

		/// <summary>
		///	Displays a navigation bar on the Web page.
		/// </summary>
		public const int ShowNavigationBar = 2;

		/// <summary>
		///	Displays a search utility on the Web page.
		/// </summary>
		public const int ShowSearchTool = 4;

		/// <summary>
		///	Displays a pan and zoom window on the Web page.
		/// </summary>
		public const int ShowPanAndZoom = 8;

		/// <summary>
		///	Suppresses opening the Web browser when publishing is completed.
		/// </summary>
		public const int RunInBatchMode = 16;

		/// <summary>
		///	Prevents direct instantiation of this class.
		/// </summary>
		private SaveAsWebApi()
		{
		}

		/// <summary>
		///	Saves the given Visio document as a Web page.
		/// </summary>
		/// <param name="targetDocument">
		///	The Visio document to be saved as a Web page.
		/// </param>
		/// <param name="startPage">
		///	The number of the page in the Visio document that will be the
		///	first Web page on the HTML navigation links.
		/// </param>
		/// <param name="endPage">
		///	The number of the page in the Visio document that will be the
		///	last Web page on the HTML navigation links.
		/// </param>
		/// <param name="webFileName">
		///	The name of the Web page to create, with an htm extension.
		/// </param>
		/// <param name="flags">
		///	A bitwise-OR combination of the 
		///	<see cref="SaveAsWebApi.ShowPropertiesWindow"/>,
		///	<see cref="SaveAsWebApi.ShowNavigationBar"/>,
		///	<see cref="SaveAsWebApi.ShowSearchTool"/>,
		///	<see cref="SaveAsWebApi.ShowPanAndZoom"/>, and
		///	<see cref="SaveAsWebApi.RunInBatchMode"/> constants.
		///	<seealso cref="http://msdn2.microsoft.com/library/39a74240(vs.80).aspx"/>
		/// </param>
		/// <returns>
		///	true if the Visio drawing was successfully saved as a Web page;
		///	false otherwise.
		/// </returns>
		/// <remarks>
		///	<para>
		///		The SaveDocAsWebPage method calls the CreatePages method of the
		///		Visio Save As Web utility
		///		(visvsweb.vsl/Microsoft.Office.Interop.Visio.SaveAsWeb namespace)
		///		to create the Web pages programmatically. For information about
		///		the CreatePages method, see "Publishing drawings by using 
		///		Smart Web Publish" in Microsoft Visio online Help.
		///	</para>
		///	<para>
		///		You can call the SaveDocAsWebPage method from a Microsoft Visio
		///		startup application, such as an event handler or COM add-in.
		///	</para>
		///	<para>
		///		The SaveDocAsWebPage method includes the following steps in this
		///		order:
		///		<list type="number">
		///			<item>
		///				<term>
		///					If the values of both the <paramref name="startPage"/>
		///					and <paramref name="endPage"/> parameters are -1, the
		///					SaveDocAsWebPage method skips the page range checks
		///					below.
		///				</term>
		///			</item>
		///			<item>
		///				<term>
		///					If the value of the <paramref name="startPage"/>
		///					parameter is greater than the value of the 
		///					<paramref name="endPage"/> parameter, an 
		///					<see cref="ArgumentOutOfRangeException"/> is thrown.
		///				</term>
		///			</item>
		///			<item>
		///				<term>
		///					If the value of the <paramref name="startPage"/>
		///					or <paramref name="endPage"/> parameter is greater
		///					than the number of pages in the Visio drawing, an
		///					<see cref="ArgumentOutOfRangeException"/> is thrown.
		///				</term>
		///			</item>
		///			<item>
		///				<term>
		///					The <paramref name="targetDocument"/> parameter is
		///					specified in the AttachToVisioDoc method of the 
		///					<see cref="SaveAsWeb.VisSaveAsWeb"/> class.
		///				</term>
		///			</item>
		///			<item>
		///				<term>
		///					The values of the <paramref name="startPage"/>,
		///					<paramref name="endPage"/>, and 
		///					<paramref name="webFileName"/> parameters are 
		///					specified in the <see cref="SaveAsWeb.VisWebPageSettings"/>
		///					object.
		///				</term>
		///			</item>
		///			<item>
		///				<term>
		///					The <paramref name="flags"/> parameter is used to
		///					specify other <see cref="SaveAsWeb.VisWebPageSettings"/>
		///					object settings. For more information about the
		///					setting options, see the
		///					<see cref="SaveAsWeb.IVisWebPageSettings"/> interface.
		///				</term>
		///			</item>
		///			<item>
		///				<term>
		///					If Web browser display is suppressed, the 
		///					SaveDocAsWebPage method sets the following
		///					<see cref="SaveAsWeb.VisWebPageSettings"/> object
		///					settings:
		///					<list type="bullet">
		///						<item>
		///							<description>
		///								Sets "OpenBrowser" to 0 to prevent opening
		///								the Web browser when publishing is finished.
		///							</description>
		///						</item>
		///						<item>
		///							<description>
		///								Sets "SilentMode" to 1 to suppress Visio
		///								alert messages.
		///							</description>
		///						</item>
		///					</list>
		///				</term>
		///			</item>
		///			<item>
		///				<term>
		///					If Web browser display is not suppressed, the
		///					SaveDocAsWebPage method sets the following 
		///					<see cref="SaveAsWeb.VisWebPageSettings"/> object
		///					settings:
		///					<list type="bullet">
		///						<item>
		///							<description>
		///								Sets "OpenBrowser" to 1 to open the Web
		///								browser when publishing is finished.
		///							</description>
		///						</item>
		///						<item>
		///							<description>
		///								Sets "QuietMode" to 1 to suppress the
		///								Smart Web Publish dialog box.
		///							</description>
		///						</item>
		///					</list>
		///				</term>
		///			</item>
		///			<item>
		///				<term>
		///					The CreatePages method of the 
		///					<see cref="SaveAsWeb.VisSaveAsWeb"/> object is called
		///					to save the Visio document as a Web page.
		///				</term>
		///			</item>
		///		</list>
		///	</para>
		///	<para>
		///		<strong>Typical Use</strong>
		///	</para>
		///	<para>
		///		To publish a Visio drawing programmatically as a series of Web
		///		pages:
		///		<code>
		///			using Visio = Microsoft.Office.Interop.Visio;
		///			
		///			// Get a reference to a valid Visio document
		///			Visio.Document targetDocument = ...;
		///			
		///			SaveAsWebApi.SaveDocAsWebPage(targetDocument,
		///				-1, -1, "c:\\sample.htm",
		///				SaveAsWebApi.ShowPropertiesWindow +
		///				SaveAsWebApi.ShowNavigationBar +
		///				SaveAsWebApi.RunInBatchMode);
		///		</code>
		///	</para>
		/// </remarks>
		public static bool SaveDocAsWebPage(Visio.Document targetDocument,
			int startPage, int endPage, string webFileName, int flags)
		{
			// Set to true only after CreatePages returns. Every exception raised in the try block,
			// including the ArgumentOutOfRangeException thrown below, is caught here, so callers
			// see a false return rather than an exception.
			bool success = false;

			Visio.Application application;
			SaveAsWeb.VisSaveAsWeb saveAsWeb;
			SaveAsWeb.VisWebPageSettings webPageSettings;

			// Each flag is its own bit, so adding and ORing them give the same value. For example,
			// 1 + 2 + 16 = 19 turns on the properties window and navigation bar, leaves search and
			// pan-and-zoom off, and selects batch mode. Batch mode writes SilentMode and the other
			// path writes QuietMode; the one not chosen is left untouched. When both page numbers
			// are -1 the range checks are skipped, but -1 is still written to StartPage and
			// EndPage after AttachToVisioDoc.
			try
			{
				// Instantiate and create the SaveAsWeb object.
				application = ((Visio.IVDocument)targetDocument).Application;
				// SaveAsWebObject is read through the IVApplication interface and cast to the
				// SaveAsWeb class. If the cast fails, the InvalidCastException ends in the catch
				// below and the method returns false.
				saveAsWeb = (SaveAsWeb.VisSaveAsWeb)
					((Visio.IVApplication)application).SaveAsWebObject;

				// Get a reference to the Visio SaveAsWeb object's
				// WebPageSettings object.
				webPageSettings = (SaveAsWeb.VisWebPageSettings)
					((SaveAsWeb.IVisSaveAsWeb)saveAsWeb).WebPageSettings;

				// Set the starting and ending pages based on parameter values
				if (startPage == -1 && endPage == -1)
				{
					// entire .vsd file
				}
				else
				{
					// Start page number should not be greater than the
					// end page number and the end page number should not be
					// greater than the number of pages in the .vsd file.
					if (startPage > endPage)
					{
						// This branch runs unless both values are -1. A single -1 is not treated
						// as the whole document: on a drawing of at least three pages, start -1
						// with end 3 passes both checks and is written to the settings.
						throw new ArgumentOutOfRangeException("startPage",
							"The start page must be less than or equal to the end page.");
					}

					// Only values above Pages.Count are rejected. With a four-page drawing, start
					// 2 and end 5 fail here because 5 > 4, while start 2 and end 4 pass.
					if (startPage > ((Visio.IVDocument)targetDocument).Pages.Count ||
						endPage > ((Visio.IVDocument)targetDocument).Pages.Count)
					{
						throw new ArgumentOutOfRangeException("startPage or endPage",
							"The start and end pages must both be less than or equal to the number of pages in the Visio document.");
					}

					((SaveAsWeb.IVisWebPageSettings)webPageSettings).StartPage =
						startPage;
					((SaveAsWeb.IVisWebPageSettings)webPageSettings).EndPage =
						endPage;
				}

				// Use the AttachToVisioDoc method to save the Visio file as a
				// Web page.
				((SaveAsWeb.IVisSaveAsWeb)saveAsWeb).AttachToVisioDoc(targetDocument);
				((SaveAsWeb.IVisWebPageSettings)webPageSettings).StartPage = startPage;
				((SaveAsWeb.IVisWebPageSettings)webPageSettings).EndPage = endPage;
				((SaveAsWeb.IVisWebPageSettings)webPageSettings).TargetPath = webFileName;
				((SaveAsWeb.IVisWebPageSettings)webPageSettings).PropControl =
					((flags & ShowPropertiesWindow) == 0 ? 0 : 1);
				((SaveAsWeb.IVisWebPageSettings)webPageSettings).Search =
					((flags & ShowSearchTool) == 0 ? 0 : 1);
				((SaveAsWeb.IVisWebPageSettings)webPageSettings).PanAndZoom =
					((flags & ShowPanAndZoom) == 0 ? 0 : 1);
				((SaveAsWeb.IVisWebPageSettings)webPageSettings).NavBar =
					((flags & ShowNavigationBar) == 0 ? 0 : 1);

				// Suppress Web browser if "run in batch mode" is specified.
				if ((flags & RunInBatchMode) != 0)
				{
					((SaveAsWeb.IVisWebPageSettings)webPageSettings).OpenBrowser = 0;
					((SaveAsWeb.IVisWebPageSettings)webPageSettings).SilentMode = 1;
				}
				else
				{
					((SaveAsWeb.IVisWebPageSettings)webPageSettings).OpenBrowser = 1;
					((SaveAsWeb.IVisWebPageSettings)webPageSettings).QuietMode = 1;
				}

				// Perform the save operation.
				((SaveAsWeb.IVisSaveAsWeb)saveAsWeb).CreatePages();
				// Reached only when every settings call and CreatePages have returned without
				// throwing.
				success = true;
			}
			catch (Exception e)
			{
				// Debug.WriteLine is conditional on the DEBUG symbol, so a release build records
				// the failure nowhere and only the false return remains.
				Diagnostics.Debug.WriteLine(e.Message);
			}
			return success;
		}
	}
}
