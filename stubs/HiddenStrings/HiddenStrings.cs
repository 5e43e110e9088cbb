/*
 * Stand-in for the product's hidden string tables, which give its own text by number. The text is
 * not to be recovered here: both calls decode nothing and give the number back as its text.
 * Compiled into Sytavex.
 */
namespace Resources
{
	internal static class Lookup
	{
		public static string GetString(int index)
		{
			return index.ToString();
		}
	}
}

namespace Loader.Runtime
{
	internal static class ResourceStrings
	{
		internal static class PayloadLoader
		{
			public static string DecodeString(int index)
			{
				return index.ToString();
			}
		}
	}
}
