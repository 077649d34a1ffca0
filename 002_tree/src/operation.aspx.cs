/*
 * Renames, adds and deletes rows of the tree table for the node picked in the tree frame. The
 * first, non-postback request with an oneid query value stores that id in Session["strID"], shows
 * the row's name and keeps its twoid (parent id) in Session["strPID"]. Later button clicks read
 * only these session values: rename the selected row, add a sibling under strPID, add a child
 * under strID, or delete the row when it has no children. After each successful change, Refresh
 * points the parent page's left frame at show.aspx so the tree is rebuilt.
 */
namespace tree
{
	using System;
	using System.Web;
	using System.Web.SessionState;
	using System.Web.UI;
	using System.Web.UI.WebControls;
	using System.Web.UI.HtmlControls;

	/// <summary>
	///		operation 的摘要说明。
	/// </summary>
	public class operation : System.Web.UI.Page
	{
		protected System.Web.UI.WebControls.Label lblClassName;
		protected System.Web.UI.WebControls.Button delete;
		protected System.Web.UI.WebControls.TextBox className;
		protected System.Web.UI.WebControls.Button updata;
		protected System.Web.UI.WebControls.TextBox addTName;
		protected System.Web.UI.WebControls.Button addT;
		protected System.Web.UI.WebControls.TextBox addXName;
		protected System.Web.UI.WebControls.Button addX;

		/// <summary>
		/// One connection per page instance; every handler opens it just before its command and
		/// closes it afterwards.
		/// </summary>
		protected System.Data.OleDb.OleDbConnection conn = db.createconnection();
	
		private void Page_Load(object sender, System.EventArgs e)
		{
			// Postbacks skip this block, so button handlers act on whatever node this session last
			// opened.
			if(! IsPostBack)
			{
				if(Request.QueryString["oneid"] !=null)
				{	
					//如果是第一次进来,求出传过来的参数oneid，存放在Session对象里面
					Session["strID"] = Request.QueryString["oneid"];

					if(Session["strID"]==null)
						Session["strID"]="0";

					String strSql="SELECT * FROM tree where oneid=?";

					System.Data.OleDb.OleDbCommand cmd = new System.Data.OleDb.OleDbCommand(strSql,conn);
					// OleDb binds ? placeholders by position, so parameters must be added in the
					// order they appear in the SQL.
					cmd.Parameters.AddWithValue("?", Session["strID"].ToString());
					conn.Open();

					System.Data.OleDb.OleDbDataReader dr = cmd.ExecuteReader();
					if (dr.Read())
					{
						lblClassName.Text = dr["name"].ToString();
						// Kept so addT_Click can insert the new row under the same parent as this
						// one.
						Session["strPID"] = dr["twoid"].ToString();
					}
					dr.Close();
					conn.Close();
				}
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
			this.delete.Click += new System.EventHandler(this.delete_Click);
			this.updata.Click += new System.EventHandler(this.updata_Click);
			this.addT.Click += new System.EventHandler(this.addT_Click);
			this.addX.Click += new System.EventHandler(this.addX_Click);
			this.Load += new System.EventHandler(this.Page_Load);

		}
		#endregion

		/// <summary>
		/// 去除字符串前后的空白字符
		/// </summary>
		/// <param name="inputString"></param>
		/// <returns></returns>
		public static string InputText(string inputString)
		{
			// Null or empty input returns "", which the handlers reject as blank. Example: "  a<b
			// c " trims to "a<b c" and becomes "a&lt;b&nbsp;c"; that encoded text is what gets
			// stored.
			if (inputString != null && inputString != String.Empty)
			{
				inputString = inputString.Trim();

				inputString = inputString.Replace("'", "&#39;");
				inputString = inputString.Replace("<", "&lt;");
				inputString = inputString.Replace(">", "&gt;");
				inputString = inputString.Replace(" ", "&nbsp;");

				return inputString;
			}
			else return "";
		}

		private void updata_Click(object sender, System.EventArgs e)
		{
			string strText = InputText(className.Text.Trim());


			// Input of only spaces also ends up here, because it trims to empty.
			if(strText==String.Empty)
			{
				Response.Write("<script>alert('不能为空!!!');</script>");
			}
			else
			{

				// Falls back to "0" when this session never opened a node.
				if(Session["strID"]==null)
					Session["strID"]="0";

				String sql="UPDATE tree SET name=? where oneid=?";

				System.Data.OleDb.OleDbCommand cmd = new System.Data.OleDb.OleDbCommand(sql,conn);
				// The name is added first and the id second, matching the order of the two
				// placeholders.
				cmd.Parameters.AddWithValue("?", strText);
				cmd.Parameters.AddWithValue("?", Session["strID"].ToString());
				conn.Open();
				cmd.ExecuteReader();
				conn.Close();

				//刷新树控件
				Refresh();
			}

		}

		private void addT_Click(object sender, System.EventArgs e)
		{
			string strText = InputText(addTName.Text.Trim());

			if(strText==String.Empty)
			{
				Response.Write("<script>alert('不能为空!!!');</script>");
			}
			else
			{

				// A new row with the selected node's parent becomes its sibling; "0" makes it a
				// top-level row.
				if(Session["strPID"]==null)
					Session["strPID"]="0";

				String sql="INSERT INTO tree(twoid,name) VALUES(?,?)";

				System.Data.OleDb.OleDbCommand cmd = new System.Data.OleDb.OleDbCommand(sql,conn);
				cmd.Parameters.AddWithValue("?", Session["strPID"].ToString());
				cmd.Parameters.AddWithValue("?", strText);
				conn.Open();
				cmd.ExecuteReader();
				conn.Close();
				addTName.Text = "";
			
				//刷新树控件
				Refresh();
			}

		}

		private void addX_Click(object sender, System.EventArgs e)
		{
			string strText = InputText(addXName.Text.Trim());

			if(strText==String.Empty)
			{
				Response.Write("<script>alert('不能为空!!!');</script>");
			}
			else
			{

				if(Session["strID"]==null)
					Session["strID"]="0";

				String sql="INSERT INTO tree(twoid,name) VALUES(?,?)";

				System.Data.OleDb.OleDbCommand cmd = new System.Data.OleDb.OleDbCommand(sql,conn);
				// The selected node's id is used as twoid, so the new row becomes its child.
				cmd.Parameters.AddWithValue("?", Session["strID"].ToString());
				cmd.Parameters.AddWithValue("?", strText);
				conn.Open();
				cmd.ExecuteReader();
				conn.Close();
				addXName.Text = "";

				//刷新树控件
				Refresh();
			}

		}

		private void delete_Click(object sender, System.EventArgs e)
		{
							
			if(Session["strID"]==null)
				Session["strID"]="0";

			// Any row whose twoid equals the selected id is a child of it.
			String strSql="SELECT * FROM tree where twoid=?";

			System.Data.OleDb.OleDbCommand cmd = new System.Data.OleDb.OleDbCommand(strSql,conn);
			cmd.Parameters.AddWithValue("?", Session["strID"].ToString());
			conn.Open();

			System.Data.OleDb.OleDbDataReader dr = cmd.ExecuteReader();
			// A single child is enough to refuse the delete.
			if (dr.Read())
			{
				dr.Close();
				conn.Close();
				Response.Write("<script>alert('该分类有子类!!不能删除!!!');</script>");
			}
			else
			{
				// The reader and connection are closed here because conn is opened again for the
				// delete below.
				dr.Close();
				conn.Close();

				String sql="delete from tree where oneid=?";
				System.Data.OleDb.OleDbCommand cmd1 = new System.Data.OleDb.OleDbCommand(sql,conn);
				cmd1.Parameters.AddWithValue("?", Session["strID"].ToString());
				conn.Open();
				cmd1.ExecuteReader();
				conn.Close();

				// Session["strID"] still holds the deleted id, so later clicks act on that id.
				lblClassName.Text = "";

				//刷新树控件
				Refresh();
			}
		}

		//刷新树控件

		private void Refresh()
		{
			//RegisterStartupScript是在客户端执行的脚本，在数据回发后执行。加载js文件用Page.RegisterClientScriptBlock
			RegisterStartupScript("load", "<script language=javascript>javascript:parent.left.location.href='show.aspx'; </script>");
		}

	}
}
