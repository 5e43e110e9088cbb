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
			// Returns the text after the seventh '=' up to the next '='; fewer than seven '='
			// signs throws IndexOutOfRangeException.
			return ConnectionFilterSytavexSqlServer.Split('=')[7].ToString(); 
		}
        ///  <summary>
        /// 数据库密码
        /// </summary>
        ///  <returns></returns>    
[System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
        public string SytavexSqlpwd()
		{
			// Returns the text between the fifth and sixth '='. Any ';' or key name in that span
			// stays in the result.
			return ConnectionFilterSytavexSqlServer.Split('=')[5].ToString(); 
		}
        ///  <summary>
        /// 数据库服务器
        /// </summary>
        ///  <returns></returns>    
[System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
        public string SytavexSqlServer()
		{			
			// Returns the text between the first and second '='. A string with no '=' throws
			// IndexOutOfRangeException.
			return ConnectionFilterSytavexSqlServer.Split('=')[1].ToString(); 
		}
        ///  <summary>
        /// 数据库连接用户
        /// </summary>
        ///  <returns></returns>          
[System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
        public string SytavexSqluid()
		{			
			return ConnectionFilterSytavexSqlServer.Split('=')[3].ToString(); 		
		}			

		[System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
public SqlGetConnect ()
        {

            // The Replace runs once here, so every getter splits the string with "密码" already
            // renamed to "pwd".
            ConnectionFilterSytavexSqlServer = Sytavex.Common.Param.GetConStr().ToString().Replace("密码", "pwd").ToString();
		}
	}

	
}
