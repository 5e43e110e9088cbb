/*
 * Wraps SQL-DMO and file-system calls to back up a database, restore it, and manage its backup
 * files. The four-argument constructor stores the server, login, password and database name.
 * BackUpDB and RestoreDB use these to open their own SQL-DMO connection for each call and close it
 * in a finally block. RestoreDB first scans the server's process list and kills matching sessions,
 * then restores over the existing database. GetBakFileDir and GetBakFileType read the folder and
 * extension from appSettings, and GetBakFileList turns the matching files in a folder into rows of
 * the table built by BakTable.
 */
using System;
using System.Resources;
using System.Windows.Forms;
using System.Data;
using System.Data.SqlClient;
using SQLDMO;
using System.IO;
using System.Configuration;
using Sytavex.Common;

namespace Sytavex.SqlAdmin
{
	/// <summary>
	/// SqlBackup 的摘要说明。
	/// </summary>
	public class SqlBackup
	{
		/// <summary> 
		/// 构造函数
		/// </summary>
	    public SqlBackup()
		{
		} 

		/// <summary>
		/// Connection details are set only here; an instance built with the parameterless
		/// constructor leaves all four fields null and passes those nulls to Connect.
		/// </summary>
		public SqlBackup(string serverName,string userName,string password,string dbName)
		{
			this.pwd=password;
			this.dataBaseName = dbName;
			this.UID = userName;
			this.Servername =serverName; 
		}

		#region 备份操作
		/// <summary>
		/// 备份 对象
		/// </summary>
		/// <param name="saveFileName">备份的地址</param>
		/// <returns>bool类型的值，True成功，False失败</returns>
		public bool BackUpDB(string saveFileName)
		{
			// Created before the try so that the finally block can reach it for Close even when
			// Connect throws.
			SQLServer dbSql = new SQLServerClass();
            try
            {
                //连接到服务器
                dbSql.Connect(Servername, UID, pwd);

                //备份设置，由于backup类中存在Action属性因此不能省略名称空间
                SQLDMO.Backup bp = new SQLDMO.BackupClass();
                // Initialize set to true makes the backup overwrite existing sets in the file
                // instead of appending, which is why RestoreDB can read set number 1.
                bp.Action = SQLDMO.SQLDMO_BACKUP_TYPE.SQLDMOBackup_Database;
                //初始化
                bp.Initialize = true;
                //数据库名称
                bp.Database = dataBaseName;
                //备份地址
                bp.Files = saveFileName;
                // Runs synchronously, and any SQL-DMO error is rethrown unchanged, so the method
                // returns true only after a completed backup and never returns false.
                bp.SQLBackup(dbSql);
                return true;
            }
            catch (Exception)
            {
                throw;
            }
            finally
            {//关闭连接
                dbSql.Close();
            }
		}
		//bak类型dataTable
		/// <summary>
		/// 创建一个类型为*.bak的DataTable
		/// </summary>
		/// <returns></returns>
		private System.Data.DataTable BakTable()
		{
			// All five columns are strings, so GetBakFileList stores size and date already
			// formatted.
			System.Data.DataTable dt = new System.Data.DataTable();

			dt.Columns.Add("fileName",System.Type.GetType("System.String"));
			dt.Columns.Add("fileLength",System.Type.GetType("System.String"));
			dt.Columns.Add("createDate",System.Type.GetType("System.String"));
			dt.Columns.Add("filePath",System.Type.GetType("System.String"));
			dt.Columns.Add("fileType",System.Type.GetType("System.String"));

			return dt;


		}

		#endregion
		#region 操作备份文件

		/// <summary>
		/// 创建备份文件目录
		/// </summary>
		public void CreateDir(string path)
		{
			System.IO.DirectoryInfo vDir;

			bool exists;

			// The folder is created only when it is missing, so repeated calls on an existing
			// folder do nothing.
			vDir = new System.IO.DirectoryInfo(path); //创建一个DirectoryInfo 对象
			exists = vDir.Exists; //判断备份目录是否存在	
			if(exists == false)
			{
				vDir.Create();	
			}	
		}	




		/// <summary>
		/// 删除备份设备文件
		/// </summary>
		/// <param name="fileName"></param>
		public bool DeleteDBBak(string fileName)
		{
			bool deleted = false;
			// Gives true only when the file existed and Delete did not throw; a missing file gives
			// false without an exception.
			if(File.Exists(fileName) == true)
			{
				File.Delete(fileName);
				deleted = true;
			}
			else
			{
				deleted = false;
			}
			//返回值为真表示这个文件存在，假表示文件不存在可能已经被删除
			return deleted;
		}	

		/// <summary>
		/// 恢复备份
		/// </summary>
		/// <param name="fileName"></param>
		/// <returns></returns>
		public bool RestoreDB(string fileName)
		{
			SQLServer dbSql = new SQLServerClass();
            try
            {
                dbSql.Connect(Servername, UID, pwd);

                // Column positions in the returned process table are looked up by name below
                // rather than assumed.
                SQLDMO.QueryResults processes = dbSql.EnumProcesses(-1);
                int dbNameLocation = -1;
                int spidLocation = -1;

                //看看处理队列哪一项有区别，确定spid和dbname所在列号
                for (int i = 1; i <= processes.Columns; i++)
                {
                    String name = processes.get_ColumnName(i);
                    if (name.ToUpper().Trim() == "DBNAME")
                    {
                        dbNameLocation = i;
                    }
                    else if (name.ToUpper().Trim() == "SPID")
                    {
                        spidLocation = i;
                    }
                    if (dbNameLocation != -1 && spidLocation != -1)
                        break;
                }

                //斩断队列中与这个数据库相关的那条，以免正在使用这个数据库的备份、还原无法进行
                for (int i = 1; i <= processes.Rows; i++)
                {
                    int spid = processes.GetColumnLong(i, spidLocation);
                    if (processes.GetColumnString(i, dbNameLocation).ToUpper() == dataBaseName.ToUpper())
                        //看看哪行有我们要还原的DB1
                        //杀死它！
                        dbSql.KillProcess(spid);
                }

                //添加还原功能
                SQLDMO.Restore rs = new SQLDMO.RestoreClass();
                //这里放着一些等会我们给还原选项赋值的东东。第一步赋值还原的方式是全部
                rs.Action = SQLDMO.SQLDMO_RESTORE_TYPE.SQLDMORestore_Database;
                //找我们加载进来的那个扩展名为.bak的文件
                rs.Files = fileName;
                //给这个还原选项赋值备份的数据库名称
                rs.Database = dataBaseName;
                // Restores the first backup set in the file, which is the only set when BackUpDB
                // wrote the file with Initialize on.
                rs.FileNumber = 1;
                //替换已经存在的数据库
                rs.ReplaceDatabase = true;
                //开始还原
                rs.SQLRestore(dbSql);
                return true;
            }
            catch (Exception)
            {
                throw;
            }
            finally
            {//关闭连接
                dbSql.Close();
            }
		}

		/// <summary>
		/// 取得备份文件列表
		/// </summary>
		/// <param name="filePath">备份文件所在物理路径</param>
		/// <returns>备份文件名列表</returns>
		public string[] GetAllDBBak(string filePath)
		{
			string[] strFile = null;
			// Lists only the .bak pattern, unlike GetBakFileList, whose extension is passed in;
			// Directory.GetFiles throws if the folder does not exist.
			strFile = System.IO.Directory.GetFiles(filePath, "*.bak");
			int si, se;
			for (int i = 0; i < strFile.Length; i++)
			{
				si = strFile[i].IndexOf("MSSQL\\BACKUP");
				se = strFile[i].IndexOf(".");
				strFile[i] = strFile[i].Substring(si + 1, se - si - 1);
			} 
			return strFile;
		}

		/// <summary>
		/// 获取备份文件的物理路径
		/// </summary>
		/// <returns></returns>
		public static string GetBakFileDir() 
		{
			string filePath;
			// A missing DBBakFilePath setting falls back to an empty string rather than null.
			if(System.Configuration.ConfigurationManager.AppSettings["DBBakFilePath"] != null )
				filePath = System.Configuration.ConfigurationManager.AppSettings["DBBakFilePath"];
			else
				filePath = "";	//默认目录
			return filePath;
		}
		/// <summary>
		/// 取得备份文件列表
		/// </summary>
		/// <param name="vPath">WEB上的虚拟路径</param>
		/// <param name="dirPath">备份文件所在物理路径</param>
		/// <returns>备份文件名列表</returns>
		public System.Data.DataTable GetBakFileList(string vPath, string dirPath, string FileType) 
		{
			System.Data.DataTable dt = null ;
			System.IO.FileInfo[] fileList ;
			DataRow dr1;

			dr1 = null ;
			dt = BakTable();
			// FileType is given without its dot; for example, "bak" builds the pattern "*.bak".
			fileList = new System.IO.DirectoryInfo(dirPath).GetFiles("*."+FileType+"");

			// Rows are added in the order produced by DateTimeFileComparer.
			Array.Sort(fileList, new DateTimeFileComparer());			
	
			for (int i = 0; i < fileList.Length; i++)
			{
				System.IO.FileInfo fi = fileList[i];
				dr1 = dt.NewRow();
				dr1["fileName"] = fi.Name;
				// Every row gets the vPath argument, not the physical folder that was scanned.
				dr1["filePath"] = vPath;
				// Bytes are divided by 1048576 and formatted to three decimals; for example,
				// 5242880 bytes gives 5, written as "5.000MB".
				dr1["fileLength"] = (float.Parse(Convert.ToString(fi.Length / 1048576.000)).ToString("f3")) + "MB";
				// Takes the last write time, not the creation time, despite the column name.
				dr1["createDate"] = fi.LastWriteTime.ToString("yyyy-MM-dd HH:mm:ss");
				// FileInfo.Extension includes the leading dot, for example ".bak".
				dr1["fileType"] = fi.Extension;
				dt.Rows.Add(dr1);
			};

			return dt;

		}

		/// <summary>
		/// 取得备份文件类型
		/// </summary>
		/// <returns></returns>
		public static string GetBakFileType()
		{
			string FileType;
			// Falls back to "bak" without a dot, the form GetBakFileList expects for its FileType
			// argument.
			if (System.Configuration.ConfigurationManager.AppSettings["DBBakFileType"] != null)
				FileType = System.Configuration.ConfigurationManager.AppSettings["DBBakFileType"];
			else
				FileType = "bak";	//默认文件类型
			return FileType;
		}
		#endregion
		#region 成员
		/// <summary>
		/// These fields are written only by the four-argument constructor and read by BackUpDB and
		/// RestoreDB.
		/// </summary>
		private String dataBaseName;//数据库名

		private String Servername;//服务器名

		private String UID; //登录用户
        private String pwd; //登录密码
		#endregion
	}

}
