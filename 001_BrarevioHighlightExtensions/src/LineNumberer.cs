using System;
using System.IO;
using System.Reflection;
using System.Text;

namespace Brarevio.Highlight.Extensions
{
	/// <summary>
	/// Static class to facilitate inline code blocks with line numbers.
	/// </summary>
	public class LineNumberer
	{
		/// <summary>
		/// Used to post-process input to create output containing line numbers
		/// with an internal output format.
		/// </summary>
		/// <param name="input">The output being displayed - intended to be
		/// output from an Brarevio.Highlight.Highlighter highlight.</param>
		/// <returns>Input that contains a line number column.</returns>
		public static string GetNumberedOutput( string input )
		{
			return GetNumberedOutput(input, string.Empty);
		}

		/// <summary>
		/// Used to post-process input to create output containing line numbers
		/// with an internal output format.
		/// </summary>
		/// <param name="input">The output being displayed - intended to be
		/// output from an Brarevio.Highlight.Highlighter highlight.</param>
		/// <param name="outputFormat">The pattern to be used for the output.
		/// If empty, the default pattern is used.</param>
		/// <returns>Input that contains a line number column.</returns>
		public static string GetNumberedOutput( string input, string outputFormat )
		{
			string outputPattern;

			// check if the user has supplied a format, and if not use the
			// supplied format file
			if( outputFormat == string.Empty )
			{
				// The resource name must match the assembly's default namespace and folder path.
				// If it does not, the stream is null and the reader constructor throws.
				using( StreamReader r =
					new StreamReader(Assembly.GetExecutingAssembly().GetManifestResourceStream("Brarevio.Highlight.Extensions.Resources.OutputFormat.txt")) )
				{
					outputPattern = r.ReadToEnd();
				}
			}
			else
			{
				outputPattern = outputFormat;
			}

			// The pattern takes {0} for the number column and {1} for the code. For the input
			// "a\nb" the number column is "1\n2\n".
			return string.Format( outputPattern, GetLineNumbers(input), input );
		}

		/// <summary>
		/// Gets counted line numbers from the input using a Linux-style \n
		/// newline character.
		/// </summary>
		/// <param name="input">Input.</param>
		/// <returns>Counted lines as a string.</returns>
		public static string GetLineNumbers( string input )
		{
			return GetLineNumbers(input, "\n");
		}
		
		/// <summary>
		/// Gets counted line numbers from the input.
		/// </summary>
		/// <param name="input">Input.</param>
		/// <param name="newLineChar">Newline character.</param>
		/// <returns>Counted lines as a string.</returns>
		public static string GetLineNumbers( string input, string newLineChar )
		{
			StringBuilder output = new StringBuilder();

			// The input is split on newLineChar, which is also the separator in the output.
			string[] lines = input.Split(new string[] { newLineChar }, StringSplitOptions.None);

			// loop through the input and number all lines from 1-X
			for( int i = 0; i < lines.Length; i++ )
			{
				// Every line, including the last one, gets a trailing separator. Empty input still
				// yields "1" because Split returns one element. A trailing '\n' in the input adds
				// an extra numbered line.
				output.Append((i+1) + newLineChar);
			}

			return output.ToString();
		}
	}
}
