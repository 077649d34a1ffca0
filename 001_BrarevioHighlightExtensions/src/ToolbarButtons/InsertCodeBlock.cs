using System;
using FreeTextBoxControls;

namespace Brarevio.Highlight.Extensions.ToolbarButtons
{
	/// <summary>
	/// A toolbar button that can be used with FreeTextBox to insert an Brarevio.Highlight
	/// code block.
	/// </summary>
	[CLSCompliant(false)]
	public class InsertCodeBlock : ToolbarButton
	{
		/// <summary>
		/// Creates a new ToolbarButtons.InsertCodeBlock object.
		/// </summary>
		public InsertCodeBlock()
		{
			Title = "Insert Code Block";
			ButtonImage = "insertcodeblock";

			// a click inserts an empty code block at the editor's cursor
			ScriptBlock = "this.ftb.InsertHtml('[code language=\"C#\"]\\n\\n[/code]');";
		}
	}
}
