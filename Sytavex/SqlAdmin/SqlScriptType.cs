using System;

namespace Sytavex.SqlAdmin
{
	/// <summary>
	/// What a script holds.
	/// </summary>
	[Flags]
	public enum SqlScriptType
	{
		Create		= 1,
		Drop		= 2,
		Comments	= 4,
		Defaults	= 8,
		PrimaryKey	= 16,
		Checks		= 32,
		ForeignKeys	= 64,
		UniqueKeys	= 128,
		Indexes		= 256
	}
}
