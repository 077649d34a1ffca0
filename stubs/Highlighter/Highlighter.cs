// Stand-in for the Brarevio.Highlight engine, which is not to be had: it hands on to the NuGet
// package ColorCode.HTML and uses ColorCode's own language definitions. The configuration file
// is kept as set.
using System;
using System.Net;
using ColorCode;

namespace Brarevio.Highlight
{
	/// <summary>
	/// Highlights code of a given language as HTML.
	/// </summary>
	public class Highlighter
	{
		/// <summary>
		/// Gets and sets the path to the configuration file.
		/// </summary>
		public string ConfigurationFile { get; set; }

		/// <summary>
		/// Highlights the code: one output line for each input line, joined by \n, without a
		/// wrapping element. Code of a language that is not known comes back HTML encoded.
		/// </summary>
		public string Highlight( string code, string language )
		{
			ILanguage l = Languages.FindById( language );
			if( l == null )
			{
				return WebUtility.HtmlEncode( code );
			}

			string html = new HtmlFormatter().GetHtmlString( code, l ).Replace( "\r\n", "\n" );

			// drop ColorCode's wrapping "<div ...><pre>\n" and "\n</pre></div>"
			int start = html.IndexOf( "<pre>\n" ) + 6;
			return html.Substring( start, html.LastIndexOf( "\n</pre>" ) - start );
		}
	}
}
