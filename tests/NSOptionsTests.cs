/*
 * Checks NSOptions, a static store that keeps named options in an XML file under an options root
 * element. Each test starts through open, which deletes the file and calls Init, then drives the
 * setters and getters, and uses saved to load the file from disk and check what was written. The
 * store is shared static state, so every test begins with open before touching options.
 */
using System.Drawing;
using System.IO;
using System.Xml;
using Xunit;

namespace ZalviMex.Tests
{
	// one class: the options are static, so its tests run one after another
	public class NSOptionsTests
	{
		static string open( string file )
		{
			// Init gets only a file name, and the tests expect the file in the test assembly's
			// directory, so the path is built from there.
			string path = Path.Combine( Path.GetDirectoryName( typeof( NSOptions ).Assembly.Location ), file );
			// Deleting first gives each test an empty store, and File.Delete does not throw when
			// the file is absent.
			File.Delete( path );
			NSOptions.Init( file );
			return path;
		}

		static XmlNodeList saved( string path, string name )
		{
			XmlDocument doc = new XmlDocument( );
			doc.Load( path );
			// Returns every element of that name directly under the root, so a test can count
			// duplicates.
			return doc.SelectNodes( "/options/" + name );
		}

		[Fact]
		public void InitCreatesFileBesideAssemblyAndReopensSavedOptions( )
		{
			string path = open( "init.xml" );
			Assert.True( File.Exists( path ) );
			NSOptions.setStrValue( "name", "kept" );

			// Reopening reads the file again, so the value must already have been saved to disk.
			NSOptions.Init( "init.xml" );
			Assert.Equal( "kept", NSOptions.getStrValue( "name" ) );
		}

		[Fact]
		public void SettersAddOptionsAndSaveAtOnce( )
		{
			string path = open( "store.xml" );
			// A false result means the option was added rather than replaced.
			Assert.False( NSOptions.setStrValue( "s", "text" ) );
			Assert.False( NSOptions.setIntValue( "i", -42 ) );
			Assert.False( NSOptions.setBoolValue( "b", true ) );

			Assert.Equal( "text", saved( path, "s" )[0].InnerText );
			Assert.Equal( "-42", saved( path, "i" )[0].InnerText );
			Assert.Equal( "true", saved( path, "b" )[0].InnerText );
		}

		[Fact]
		public void SettersReplaceAnExistingOption( )
		{
			string path = open( "replace.xml" );
			NSOptions.setStrValue( "x", "first" );
			// Each setter returns true here because x already exists, whatever type stored it.
			Assert.True( NSOptions.setIntValue( "x", 7 ) );
			Assert.True( NSOptions.setBoolValue( "x", false ) );
			Assert.True( NSOptions.setStrValue( "x", "last" ) );

			XmlNodeList nodes = saved( path, "x" );
			Assert.Equal( 1, nodes.Count );
			Assert.Equal( "last", nodes[0].InnerText );
		}

		[Fact]
		public void GettersReadStoredOptions( )
		{
			open( "read.xml" );
			NSOptions.setStrValue( "s", "text" );
			NSOptions.setIntValue( "i", -42 );
			// The value is stored as upper-case text and is still expected to read as true.
			NSOptions.setStrValue( "b", "TRUE" );

			Assert.Equal( "text", NSOptions.getStrValue( "s" ) );
			Assert.Equal( -42, NSOptions.getIntValue( "i" ) );
			Assert.True( NSOptions.getBoolValue( "b" ) );
		}

		[Fact]
		public void MissingOrUnreadableOptionsReadAsDefaults( )
		{
			open( "defaults.xml" );
			Assert.Equal( "", NSOptions.getStrValue( "none" ) );
			Assert.Equal( 0, NSOptions.getIntValue( "none" ) );
			Assert.False( NSOptions.getBoolValue( "none" ) );

			NSOptions.setStrValue( "word", "12ab" );
			// Text that is not a whole number reads as 0 rather than throwing.
			Assert.Equal( 0, NSOptions.getIntValue( "word" ) );
			Assert.False( NSOptions.getBoolValue( "word" ) );
		}

		[Fact]
		public void ConvertToColorReadsHexOrGivesEmpty( )
		{
			// FF, 80 and 00 read as red 255, green 128 and blue 0.
			Assert.Equal( Color.FromArgb( 255, 128, 0 ), NSOptions.ConvertToColor( "#FF8000" ) );
			// Only four hex digits follow the #, so the result is Color.Empty.
			Assert.Equal( Color.Empty, NSOptions.ConvertToColor( "#FF80" ) );
		}
	}
}
