/*
 * Plain structs holding one file type's extension, names, content type, icon and command list.
 */
namespace bOS.Windows
{
	using System.Collections;
	
	struct FileType
	{
		public CommandList Commands;
		public string Extension;
		public string ProperName;
		public string FullName;
		public string ContentType;
		public string IconPath;
		public short IconIndex;
	}

	struct CommandList
	{
		/// <summary>
		/// ArrayList is untyped, so readers must cast each entry.
		/// </summary>
		public ArrayList Captions;
		public ArrayList Commands;
	}
}
