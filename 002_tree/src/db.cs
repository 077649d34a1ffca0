namespace tree
{
	using System.Configuration;
	using System.Data.OleDb;

	/// <summary>
	///		db 的摘要说明。
	/// </summary>
	public class db
	{
		//返回 Web.config 里连接字符串 connstr 的数据库连接
		public static OleDbConnection createconnection()
		{
			return new OleDbConnection(ConfigurationManager.AppSettings["connstr"]);
		}
	}
}
