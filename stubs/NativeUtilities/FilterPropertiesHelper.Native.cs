// Stand-in for native code: the DirectShow filter's property store. It counts the saves it was
// asked for.
namespace NativeUtilities
{
	public unsafe partial class FilterPropertiesHelper
	{
		private static void saveFilterProperties(FilterPropertiesNative* filterProperties)
		{
			filterProperties->saveCount++;
		}
	}
}
