/*
 * Reads the whole text of a file, optionally trimmed. It throws when the name is empty, when the
 * file does not exist, or when the resulting text is empty.
 */
using System;
using System.IO;

namespace bOS.IO
{
	public class FileSystem
	{
		public FileSystem()
		{
		}

		public static string GetFileContent(string sFileName, bool bTrim)
		{
			// A null sFileName throws NullReferenceException here, before File.Exists is reached.
			if(sFileName.Length > 0 && File.Exists(sFileName))
			{				
				StreamReader afile = null;
				string sContent = string.Empty;
				try
				{
					afile = new StreamReader(sFileName);
					if(bTrim)
					{
						sContent = afile.ReadToEnd().Trim();
					}
					else
					{
						sContent = afile.ReadToEnd();
					}
				}
				catch(System.Exception)
				{					
					throw;
				}
				finally
				{
					if(afile != null)
					{
						afile.Close();
					}
				}

				// With bTrim set, a file that holds only whitespace trims to "" and is rejected as
				// empty.
				if(sContent.Length == 0)
				{
					throw new System.Exception("file is empty");
				}

				return sContent;
			}
			else
			{
				throw new System.Exception("file does not exist");
			}
		}
	}
}
