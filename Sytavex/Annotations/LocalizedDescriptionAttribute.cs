/*
 * Treats the description text as a resource key. On the first read it swaps that key for its
 * localized string, and later reads return that string.
 */
using System;
using System.ComponentModel;
using Localization;

namespace Annotations
{
	[AttributeUsage(AttributeTargets.All)]
	internal sealed class LocalizedDescriptionAttribute: DescriptionAttribute
	{
		private bool localized;

		public override string Description
		{
			get
			{
				if(!localized)
				{
					localized = true;

					DescriptionValue = ResourceLookup.GetString(base.Description);
				}

				return base.Description;
			}
		}
	}
}
