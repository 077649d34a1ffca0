using System;
using System.Net;
using System.Text.RegularExpressions;

namespace Brarevio.Highlight.Extensions
{
	/// <summary>
	/// Helpers shared by the extensions.
	/// </summary>
	public class Global
	{
		/// <summary>
		/// Cleans HTML encoded input, as a rich-text editor posts it, into plain code.
		/// </summary>
		/// <param name="input">HTML encoded input.</param>
		/// <returns>The plain code without leading and trailing line breaks.</returns>
		public static string GetCleanInput( string input )
		{
			// line break tags become line breaks, all other tags go
			string output = Regex.Replace( input, @"<br\s*/?>|</p>", "\n", RegexOptions.IgnoreCase );
			output = Regex.Replace( output, @"<[^>]*>", string.Empty );

			// decode the entities, a non-breaking space becoming a space
			output = WebUtility.HtmlDecode( output ).Replace( '\u00a0', ' ' );

			// convert windows carriage returns to unix
			output = output.Replace( "\r\n", "\n" );

			// remove leading and trailing line breaks
			return output.Trim( '\n' );
		}
	}
}
