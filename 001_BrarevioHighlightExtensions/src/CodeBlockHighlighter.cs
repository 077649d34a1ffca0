using System;
using System.Text.RegularExpressions;

namespace Brarevio.Highlight.Extensions
{
	/// <summary>
	/// Handles all the work done to parse input for inline code blocks.
	/// </summary>
	public class CodeBlockHighlighter
	{
		/// <summary>
		/// Gets and sets whether input is HTML encoded.
		/// </summary>
		public bool InputIsHtmlEncoded
		{
			get { return inputIsHtmlEncoded; }
			set { inputIsHtmlEncoded = value; }
		}
		
		/// <summary>
		/// Gets and sets whether output will be presented with line numbers.
		/// </summary>
		public bool ShowLineNumbers
		{
			get { return showLineNumbers; }
			set { showLineNumbers = value; }
		}

		/// <summary>
		/// Gets and sets the output pattern. Applied when ShowLineNumbers is false.
		/// </summary>
		public string OutputPattern
		{
			get { return outputPattern; }
			set { outputPattern = value; }
		}

		/// <summary>
		/// Gets and sets the output pattern for output containing line numbers.
		/// When this value is empty, an internal pattern is used. Only applied
		/// when ShowLineNumbers is true.
		/// </summary>
		public string NumberedOutputPattern
		{
			get { return numberedOutputPattern; }
			set { numberedOutputPattern = value; }
		}

		/// <summary>
		/// Gets and sets the path to the configuration file used to aid with
		/// the highlighting.
		/// </summary>
		public string ConfigurationFile
		{
			get { return configurationFile; }
			set { configurationFile = value; }
		}

		/// <summary>
		/// Creates a new CodeBlockHighlighter object.
		/// </summary>
		public CodeBlockHighlighter()
		{
			inputIsHtmlEncoded = false;
			showLineNumbers = false;
			outputPattern = "<pre>{0}</pre>";
			numberedOutputPattern = string.Empty;
			configurationFile = string.Empty;
		}

		/// <summary>
		/// Searches the input for any matches of inline code blocks and passes
		/// the input to Brarevio.Highlight for highlighting.
		/// </summary>
		/// <param name="input">Text to be highlighted.</param>
		/// <returns>The original text with the inline code blocks highlighted.</returns>
		public string Highlight( string input )
		{
			// match inline code blocks
			Regex r = new Regex( @"\[code[\s]+language=""(?'language'[^""]*?)""\](?'code'[\w\W]*?)\[\/code\]",
				RegexOptions.IgnoreCase );

			// Each match is replaced independently, so text outside the code blocks passes through
			// unchanged. The lazy code group stops at the first closing tag, which means code
			// blocks cannot be nested.
			MatchEvaluator callback = new MatchEvaluator( CodeBlockMatchHandler );

			// pass everything back minus the code blocks highlighted
			return r.Replace( input,  callback );
		}

		private string CodeBlockMatchHandler( Match m )
		{
			// A new highlighter is created for every block, so a configuration file set on one
			// block never carries over to the next.
			Highlighter h = new Highlighter();

			// get the language from the inline code block
			string language = m.Groups["language"].Value;

			// get the code to be highlighted
			string code = m.Groups["code"].Value;

			// if the user stated the input is html encoded, clean it
			if( InputIsHtmlEncoded )
			{
				// Encoded input is handed to the shared cleaner as is. The line break
				// normalisation in the else branch runs only for plain input.
				code = Global.GetCleanInput( code );
			}
			else
			{
				// convert windows carriage returns to unix
				code = code.Replace( "\r\n", "\n" );

				// remove leading line breaks
				code = code.TrimStart('\n');

				// remove trailing line breaks
				code = code.TrimEnd('\n');
			}

			// if the user setup a configuration file, let Brarevio.Highlight use it
			if( ConfigurationFile != string.Empty )
			{
				h.ConfigurationFile = ConfigurationFile;
			}

			// Leading and trailing line breaks are trimmed first so the line number column does
			// not count blank edge lines.
			code = h.Highlight(code, language);

			// pass back the output
			if( !ShowLineNumbers )
			{
				// The pattern must hold exactly one placeholder, {0}, for the highlighted code.
				// Literal braces in the pattern must be doubled, or string.Format throws.
				return string.Format( OutputPattern, code );
			}
			else
			{
				// An empty numbered pattern falls back to the embedded resource format inside
				// LineNumberer.
				if( NumberedOutputPattern == string.Empty )
				{
					return LineNumberer.GetNumberedOutput(code);
				}
				else
				{
					return LineNumberer.GetNumberedOutput(code, NumberedOutputPattern);
				}
			}
		}

		// class data
		private bool inputIsHtmlEncoded;
		private bool showLineNumbers;
		private string outputPattern;
		private string numberedOutputPattern;
		private string configurationFile;
	}
}
