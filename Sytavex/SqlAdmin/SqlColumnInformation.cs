using System;

namespace Sytavex.SqlAdmin
{
	/// <summary>
	/// The definition of a column.
	/// </summary>
	public class SqlColumnInformation : ICloneable
	{
		public string	Name { get; set; }
		public string	DataType { get; set; }
		public int		Size { get; set; }
		public bool		AllowNulls { get; set; }
		/// <summary>
		/// The default as SQL text, such as 'x' or 0; null for none.
		/// </summary>
		public string	Default { get; set; }
		public bool		Identity { get; set; }
		public bool		Key { get; set; }

		public object Clone()
		{
			return MemberwiseClone();
		}
	}
}
