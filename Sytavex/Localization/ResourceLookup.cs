/*
 * Keeps one lazily built ResourceManager, tied to this type's assembly, behind static string and
 * object lookups by name. Each method gets the shared instance and casts its arguments to a string
 * name and a CultureInfo. A null culture makes the ResourceManager use the current UI culture.
 */
using System.Resources;
using System.Globalization;

namespace Localization
{
	internal sealed class ResourceLookup
	{
		private static ResourceLookup instance;

		private ResourceManager resourceManager;

		private ResourceLookup()
		{
			resourceManager = new ResourceManager(Resources.Lookup.GetString(2912), GetType().Module.Assembly);
		}

		private static ResourceLookup GetInstance()
		{
			if(instance == null)
			{
				// The second null test inside the lock stops two threads that both passed the
				// first test from each building an instance.
				lock(typeof(ResourceLookup))
				{
					if(instance == null)
						instance = new ResourceLookup();
				}
			}

			return instance;
		}

		public static object GetObject(object name)
		{
			return GetObjectForCulture(null, name);
		}

		public static object GetObjectForCulture(object culture, object name)
		{
			ResourceLookup lookup = GetInstance();

			if(lookup == null)
				return null;

			// The casts throw InvalidCastException when the arguments are not a string and a
			// CultureInfo.
			return lookup.resourceManager.GetObject((string)name, (CultureInfo)culture);
		}

		public static string GetString(object name)
		{
			return GetStringForCulture(null, name);
		}

		public static string GetStringForCulture(object culture, object name)
		{
			ResourceLookup lookup = GetInstance();

			if(lookup == null)
				return null;

			return lookup.resourceManager.GetString((string)name, (CultureInfo)culture);
		}

		static ResourceLookup()
		{
			instance = null;
		}
	}
}
