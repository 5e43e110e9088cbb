namespace Sytavex.SqlAdmin
{
	/// <summary>
	/// The kind of a table or stored procedure.
	/// </summary>
	public enum SqlObjectType
	{
		User,
		System
	}
}
