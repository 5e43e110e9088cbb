using System;

namespace Sytavex.SqlAdmin
{
   public class SqlGetConnect
    {
		private string ConnectionFilterSytavexSqlServer;

        //  <summary>
        /// Connection
        /// </summary>
        ///  <returns></returns>
        [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
		protected string getFilterSytavexSqlServer()
		{
			return ConnectionFilterSytavexSqlServer;
		}

///  <summary>
/// 数据库名称
/// </summary>
///  <returns></returns>    
[System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
        public string SytavexSqlDatabase()
		{
			// The connection string splits on '=' and ';' into key, value, key, value and so on,
			// so the fourth value is at index 7; fewer parts throw IndexOutOfRangeException.
			return ConnectionFilterSytavexSqlServer.Split('=', ';')[7]; 
		}
        ///  <summary>
        /// 数据库密码
        /// </summary>
        ///  <returns></returns>    
[System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
        public string SytavexSqlpwd()
		{
			// The third value of the connection string.
			return ConnectionFilterSytavexSqlServer.Split('=', ';')[5]; 
		}
        ///  <summary>
        /// 数据库服务器
        /// </summary>
        ///  <returns></returns>    
[System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
        public string SytavexSqlServer()
		{			
			// The first value of the connection string. A string with no '=' or ';' throws
			// IndexOutOfRangeException.
			return ConnectionFilterSytavexSqlServer.Split('=', ';')[1]; 
		}
        ///  <summary>
        /// 数据库连接用户
        /// </summary>
        ///  <returns></returns>          
[System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
        public string SytavexSqluid()
		{			
			return ConnectionFilterSytavexSqlServer.Split('=', ';')[3]; 		
		}			

		[System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
public SqlGetConnect ()
        {

            // The Replace runs once here, so every getter splits the string with "密码" already
            // renamed to "pwd".
            ConnectionFilterSytavexSqlServer = Sytavex.Common.Param.GetConStr().Replace("密码", "pwd");
		}
	}

	
}
