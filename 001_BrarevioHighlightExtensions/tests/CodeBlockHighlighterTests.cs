/*
 * Pins down CodeBlockHighlighter's output for given inputs. Each [code language=...] block becomes
 * a pre element, and text between blocks passes through unchanged. Encoded input is cleaned only
 * when InputIsHtmlEncoded is set. Line numbers come as a two-cell table unless
 * NumberedOutputPattern is given. The InsertCodeBlock button's script must insert text that
 * highlights to an empty block.
 */
using System.Text.RegularExpressions;
using Brarevio.Highlight.Extensions;
using Brarevio.Highlight.Extensions.ToolbarButtons;
using Xunit;

public class CodeBlockHighlighterTests
{
	private const string Block = "[code language=\"none\"]a\nb[/code]";

	[Fact]
	public void HighlightsEveryBlockAndPassesTheTextBetween()
	{
		// The second tag is upper case with two spaces before language, and it still matches; its
		// unknown language none leaves the code HTML encoded, while the "x <" outside any block
		// stays raw.
		string output = new CodeBlockHighlighter().Highlight( "x < [code language=\"C#\"]int i;[/code] y [CODE  language=\"none\"]i < 2[/code]" );

		Assert.Equal( "x < <pre><span style=\"color:#0000FF;\">int</span> i;</pre> y <pre>i &lt; 2</pre>", output );
	}

	[Fact]
	public void CleansEncodedInputButNotPlainInput()
	{
		string input = "[code language=\"none\"]\r\n<p>a &lt; b</p>&quot;c&quot;&nbsp;<b>d</b><br />\r\n[/code]";
		CodeBlockHighlighter h = new CodeBlockHighlighter();

		Assert.Equal( "<pre>&lt;p&gt;a &amp;lt; b&lt;/p&gt;&amp;quot;c&amp;quot;&amp;nbsp;&lt;b&gt;d&lt;/b&gt;&lt;br /&gt;</pre>", h.Highlight( input ) );
		h.InputIsHtmlEncoded = true;
		Assert.Equal( "<pre>a &lt; b\n&quot;c&quot; d</pre>", h.Highlight( input ) );
	}

	[Fact]
	public void NumbersLinesWithTheEmbeddedFormatOrTheGivenPattern()
	{
		CodeBlockHighlighter h = new CodeBlockHighlighter();
		h.ShowLineNumbers = true;

		Assert.Equal( "<table><tr><td><pre>1\n2\n</pre></td><td><pre>a\nb</pre></td></tr></table>", h.Highlight( Block ) );
		h.NumberedOutputPattern = "{0}|{1}";
		// With a pattern, {0} receives the numbers "1\n2\n" and {1} the code, and no table is
		// written.
		Assert.Equal( "1\n2\n|a\nb", h.Highlight( Block ) );
	}

	[Fact]
	public void CountsLinesOnTheGivenNewLine()
	{
		Assert.Equal( "1<br>2<br>", LineNumberer.GetLineNumbers( "a<br>b", "<br>" ) );
		Assert.Equal( "1\n2\n3\n", LineNumberer.GetLineNumbers( "a\nb\n" ) );
	}

	[Fact]
	public void HighlightsWithAConfigurationFile()
	{
		CodeBlockHighlighter h = new CodeBlockHighlighter();
		h.ConfigurationFile = "highlight.config";

		Assert.Equal( "<pre>a\nb</pre><pre>a\nb</pre>", h.Highlight( Block + Block ) );
	}

	[Fact]
	public void InsertCodeBlockInsertsAnEmptyBlock()
	{
		string script = new InsertCodeBlock().ScriptBlock;
		// Takes the argument of the script's InsertHtml('...') call and turns its escaped \n into
		// real line breaks, so the highlighter sees exactly what the button would insert.
		string text = Regex.Match( script, @"InsertHtml\('(.*)'\)" ).Groups[1].Value.Replace( "\\n", "\n" );

		Assert.Equal( "<pre></pre>", new CodeBlockHighlighter().Highlight( text ) );
	}
}
