// Stand-in for FreeTextBox's ToolbarButton, which no registry serves: it renders itself as a
// button whose click runs ScriptBlock with this.ftb as the editor, the first text area of the
// button's form, where this.ftb.InsertHtml(text) puts the text at the cursor.
using System.Web;
using System.Web.UI;

namespace FreeTextBoxControls
{
	/// <summary>
	/// A button of the editor's toolbar.
	/// </summary>
	public class ToolbarButton : Control
	{
		/// <summary>
		/// Gets and sets the button's title.
		/// </summary>
		public string Title { get; set; }

		/// <summary>
		/// Gets and sets the name of the button's image.
		/// </summary>
		public string ButtonImage { get; set; }

		/// <summary>
		/// Gets and sets the client script that a click runs.
		/// </summary>
		public string ScriptBlock { get; set; }

		/// <summary>
		/// Renders the button.
		/// </summary>
		protected override void Render( HtmlTextWriter writer )
		{
			writer.Write( "<button type=\"button\" title=\"{0}\" onclick=\"{1}\">{0}</button>",
				HttpUtility.HtmlAttributeEncode( Title ),
				HttpUtility.HtmlAttributeEncode( Editor + ScriptBlock ) );
		}

		private const string Editor = "var t=this.form.getElementsByTagName('textarea')[0];"
			+ "this.ftb={InsertHtml:function(h){t.setRangeText(h,t.selectionStart,t.selectionEnd,'end');t.focus();}};";
	}
}
