/*
 * Drives the tree site's pages end to end over HTTP. TreeSite, one fixture shared by every test in
 * TreePagesTests, copies the source into a temporary directory and starts the serve script on it.
 * Page acts as one browser session: Click posts operation.aspx with the hidden fields scraped from
 * the last page it fetched. The tests share one database and run in no fixed order, so each uses
 * its own category names.
 */
using System;
using System.Collections.Generic;
using System.Diagnostics;
using System.IO;
using System.Net;
using System.Net.Http;
using System.Text.RegularExpressions;
using System.Threading;
using Xunit;

/// <summary>
/// Serves a copy of 002_tree/src, with a fresh database, through the README's serve script on port 8090.
/// </summary>
public class TreeSite : IDisposable
{
	public const string Url = "http://127.0.0.1:8090/";
	private readonly Process serve;
	private readonly string dir = Path.Combine( Path.GetTempPath(), "tree-" + Guid.NewGuid().ToString( "N" ) );

	public TreeSite()
	{
		string root = AppContext.BaseDirectory;
		// Walks up from the test binary's folder until one holds "serve". TrimEnd('/') makes
		// GetDirectoryName go up a level instead of only dropping a trailing slash.
		while( !File.Exists( Path.Combine( root, "serve" ) ) )
			root = Path.GetDirectoryName( root.TrimEnd( '/' ) );
		string src = Path.Combine( root, "002_tree", "src" );
		foreach( string file in Directory.GetFiles( src, "*", SearchOption.AllDirectories ) )
		{
			string name = file.Substring( src.Length + 1 );
			// Skips build output and App_Data/tree.db, so the copy starts without the database
			// file.
			if( name.StartsWith( "obj/" ) || name == "App_Data/tree.db" )
				continue;
			Directory.CreateDirectory( Path.GetDirectoryName( Path.Combine( dir, name ) ) );
			File.Copy( file, Path.Combine( dir, name ) );
		}
		serve = Process.Start( new ProcessStartInfo( "bash", Path.Combine( root, "serve" ) + " " + dir + " 8090" ) { UseShellExecute = false } );
		// Polls show.aspx once a second. The filter swallows the first 60 failures, so after about
		// a minute the next exception escapes and the fixture fails.
		for( int i = 0; ; i++ )
		{
			try
			{
				new Page().Get( "show.aspx" );
				return;
			}
			catch( Exception ) when( i < 60 )
			{
				Thread.Sleep( 1000 );
			}
		}
	}

	public void Dispose()
	{
		// Sends SIGTERM, then waits for the bash process before deleting the directory it serves.
		Process.Start( "kill", "-TERM " + serve.Id ).WaitForExit();
		serve.WaitForExit();
		Directory.Delete( dir, true );
	}
}

/// <summary>
/// One browser session: it keeps the cookie and posts back the last page's hidden fields.
/// </summary>
public class Page
{
	private readonly HttpClient client = new HttpClient( new HttpClientHandler { CookieContainer = new CookieContainer() } ) { BaseAddress = new Uri( TreeSite.Url ) };
	private string last;

	public string Get( string path )
	{
		HttpResponseMessage response = client.GetAsync( path ).Result;
		response.EnsureSuccessStatusCode();
		return last = response.Content.ReadAsStringAsync().Result;
	}

	public string Click( string button, string text = "" )
	{
		// The pressed button gets a dummy value so the page can tell which one was clicked; the
		// text boxes start empty.
		Dictionary<string, string> form = new Dictionary<string, string> { { button, "x" }, { "className", "" }, { "addTName", "" }, { "addXName", "" } };
		// Copies the __ hidden fields from the last response, so Click needs a Get or Click before
		// it. The pattern expects name, id and value in that order.
		foreach( Match m in Regex.Matches( last, "name=\"(__\\w+)\" id=\"\\w+\" value=\"([^\"]*)\"" ) )
			form[m.Groups[1].Value] = m.Groups[2].Value;
		if( button != "delete" )
			form[button == "updata" ? "className" : button + "Name"] = text;
		HttpResponseMessage response = client.PostAsync( "operation.aspx", new FormUrlEncodedContent( form ) ).Result;
		response.EnsureSuccessStatusCode();
		return last = response.Content.ReadAsStringAsync().Result;
	}

	/// <summary>The oneid that show.aspx links to the category of this name.</summary>
	public string Id( string name )
	{
		// Returns an empty string when no link carries that name.
		return Regex.Match( Get( "show.aspx" ), "oneid=(\\d+)\">" + name + "<" ).Groups[1].Value;
	}

	public Page Select( string name )
	{
		// Leaves that category's operation page as last, which a following Click posts back.
		Get( "operation.aspx?oneid=" + Id( name ) );
		return this;
	}
}

public class TreePagesTests : IClassFixture<TreeSite>
{
	/// <summary>
	/// Script returned after a successful change to reload the tree frame; its absence marks a
	/// refused action.
	/// </summary>
	private const string Refresh = "parent.left.location.href='show.aspx'";

	private static string Tree()
	{
		// Strips the image and space before each link, so matches see only links and list nesting.
		return Regex.Replace( new Page().Get( "show.aspx" ), "<img[^>]*> ", "" );
	}

	private static void Add( string name )
	{
		Page page = new Page();
		page.Get( "operation.aspx" );
		// With no category selected, addT adds at the top level.
		Assert.Contains( Refresh, page.Click( "addT", name ) );
	}

	[Fact]
	public void AddsAtTheTopAndShowsTheTreeLinked()
	{
		Add( "家电" );

		string tree = Tree();
		Assert.Matches( "<a href=\"operation.aspx\\?oneid=\\d+\">家电</a>", tree );
		Assert.Contains( "<base target=\"main\">", tree );
	}

	[Fact]
	public void SelectingShowsTheName()
	{
		Add( "图书" );
		Page page = new Page();

		Assert.Contains( ">图书</span>", page.Get( "operation.aspx?oneid=" + page.Id( "图书" ) ) );
	}

	[Fact]
	public void AddsUnderAndBeside()
	{
		Add( "服装" );

		Assert.Contains( Refresh, new Page().Select( "服装" ).Click( "addX", "上衣" ) );
		// addT on the selected 上衣 adds 裤子 beside it under 服装, as the following match expects.
		Assert.Contains( Refresh, new Page().Select( "上衣" ).Click( "addT", "裤子" ) );
		Assert.Matches( ">服装</a><ul><li><a [^>]*>上衣</a></li><li><a [^>]*>裤子</a></li></ul>", Tree() );
	}

	[Fact]
	public void Renames()
	{
		Add( "食品" );

		Assert.Contains( Refresh, new Page().Select( "食品" ).Click( "updata", "饮料" ) );
		string tree = Tree();
		Assert.Contains( ">饮料</a>", tree );
		Assert.DoesNotContain( ">食品</a>", tree );
	}

	[Fact]
	public void DeletesOnlyWithoutSubCategories()
	{
		Add( "玩具" );
		new Page().Select( "玩具" ).Click( "addX", "积木" );

		// Deletion is refused while 积木 sits under 玩具. Once the child is deleted, the parent can
		// be.
		string refused = new Page().Select( "玩具" ).Click( "delete" );
		Assert.Contains( "alert('该分类有子类!!不能删除!!!')", refused );
		Assert.DoesNotContain( Refresh, refused );
		Assert.Contains( Refresh, new Page().Select( "积木" ).Click( "delete" ) );
		Assert.Contains( Refresh, new Page().Select( "玩具" ).Click( "delete" ) );
		Assert.DoesNotContain( "玩具", Tree() );
	}

	[Fact]
	public void RefusesAnEmptyName()
	{
		Add( "文具" );
		string before = Tree();

		foreach( string button in new[] { "updata", "addT", "addX" } )
		{
			// A single space is refused the same as an empty name, for all three buttons.
			string refused = new Page().Select( "文具" ).Click( button, " " );
			Assert.Contains( "alert('不能为空!!!')", refused );
			Assert.DoesNotContain( Refresh, refused );
		}
		Assert.Equal( before, Tree() );
	}
}
