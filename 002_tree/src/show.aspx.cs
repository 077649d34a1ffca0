/*
 * Builds the tree view from the whole tree table, linking each node to operation.aspx with its
 * oneid. The rows are read once into a DataSet, and InitTree then walks the parent links
 * recursively in memory.
 */
namespace tree
{
	using System;
	using System.Data;
	using System.Web;
	using System.Web.SessionState;
	using System.Web.UI;
	using System.Web.UI.WebControls;
	using System.Web.UI.HtmlControls;

	/// <summary>
	///		show 的摘要说明。
	/// </summary>
	public class show : System.Web.UI.Page
	{
		protected Microsoft.Web.UI.WebControls.TreeView TreeView1;

		public System.Data.OleDb.OleDbConnection conn = db.createconnection();

		//加载树控件

		private void Page_Load(object sender, System.EventArgs e)
		{
			if(! IsPostBack)
			{
				String strSql="SELECT * FROM tree";

				DataSet ds=new DataSet();
				System.Data.OleDb.OleDbDataAdapter da = new System.Data.OleDb.OleDbDataAdapter(strSql,conn);
				
				// All rows are loaded in one query; the recursion below filters in memory and
				// sends no more queries.
				da.Fill( ds, "tree"); 
				// "0" starts at rows whose twoid is 0, the top level that operation.aspx also uses
				// as its default parent.
				InitTree( ds, TreeView1.Nodes,"0");

			}

		  
		}
		private void InitTree( DataSet ds, Microsoft.Web.UI.WebControls.TreeNodeCollection Nds , string twoid)
		{
			TreeView1.ExpandedImageUrl = "image/folderopen.gif";
			TreeView1.ImageUrl = "image/folder.gif";
			DataRow[] dr;
			// Picks the rows whose parent is twoid. Example: a row with oneid 3 and twoid 0 is
			// added at the top level, and the call with "3" then adds its children.
			dr = ds.Tables[0].Select("twoid="+twoid); //找出根节点

			foreach (DataRow row in dr )
			{
				Microsoft.Web.UI.WebControls.TreeNode Root =new Microsoft.Web.UI.WebControls.TreeNode();
				Root.ID=row["oneid"].ToString();
				Root.Text=row["name"].ToString();
				// Clicking a node opens the edit page for that row's oneid.
				Root.NavigateUrl="operation.aspx?oneid="+row["oneid"].ToString(); 
				Nds.Add(Root); //增加根节点
				//递归调用找出所有子节点并加入对应的父节点中	
				InitTree( ds, Root.Nodes,row["oneid"].ToString());
			}
		}

		#region Web 窗体设计器生成的代码
		protected override void OnInit(EventArgs e)
		{
			//
			// CODEGEN: 该调用是 ASP.NET Web 窗体设计器所必需的。
			//
			InitializeComponent();
			base.OnInit(e);
		}
		
		/// <summary>
		/// 设计器支持所需的方法 - 不要使用代码编辑器修改
		/// 此方法的内容。
		/// </summary>
		private void InitializeComponent()
		{    
			this.Load += new System.EventHandler(this.Page_Load);

		}
		#endregion
	}
}
