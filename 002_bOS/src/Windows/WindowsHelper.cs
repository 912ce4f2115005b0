/*
 * Declares an empty helper class with only a constructor.
 */
using Microsoft.Win32;

namespace bOS.Windows
{
	public class WindowsHelper
	{
		public WindowsHelper()
		{

		}

	}
}
