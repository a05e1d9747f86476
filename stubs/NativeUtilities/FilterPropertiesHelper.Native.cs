// Stand-in for native code: the DirectShow filter's property store. Its native object comes from
// unmanaged memory and counts the saves it was asked for.
using System.Runtime.InteropServices;

namespace NativeUtilities
{
	public unsafe partial class FilterPropertiesHelper
	{
		/// <summary>
		/// Creates the native object, as the native code made it with the helper.
		/// </summary>
		public FilterPropertiesHelper()
		{
			filterPropertiesNative = (FilterPropertiesNative*)Marshal.AllocHGlobal(sizeof(FilterPropertiesNative)).ToPointer();
			*filterPropertiesNative = new FilterPropertiesNative();
		}

		private static void saveFilterProperties(FilterPropertiesNative* filterProperties)
		{
			filterProperties->saveCount++;
		}
	}
}
