/*
 * Keeps named options as child elements of one XML root in a file beside the executing assembly,
 * held in static fields shared by every caller. Init must run first, since it sets the root that
 * all getters and setters search. Getters return the first child with the given name or a default;
 * setters update or append that child and save the file.
 */
using System;
using System.Drawing;
using System.IO;
using System.Reflection;
using System.Windows.Forms;
using System.Xml;

namespace ZalviMex
{
	//--	--	--	--	--	--	--	--	--	--	--	--	--
	//				NSOptions
	public class NSOptions : System.Windows.Forms.UserControl
	{
		static string filename;
		static XmlDocument propDoc;
		static XmlNode root;

		public NSOptions( )
		{

		}

		public static void Init( string file )
		{
			// The first module's full path puts the options file in the program's directory, not
			// the working directory.
			string Path = Assembly.GetExecutingAssembly().GetModules()[0].FullyQualifiedName;
			string dir = System.IO.Path.GetDirectoryName( Path );

			filename = System.IO.Path.Combine( dir, file );

			propDoc = new XmlDocument( );
			// create new file if file not exist
			if( File.Exists( filename ) )
				propDoc.Load( filename );
			else
			{
				// A missing file is written at once with an empty root, so the next load finds a
				// valid document.
				propDoc.LoadXml( "<options> </options>" );
				propDoc.Save( filename );
			}
            
			root = propDoc.DocumentElement;
		}

		public static string getStrValue( string propName )
		{
			string val = "";

			XmlNodeList nodes = root.ChildNodes;
			foreach( XmlNode node in nodes )
			{
				if( node.Name == propName )
				{
					// Only the first matching child counts; later ones with the same name are
					// ignored.
					val = node.InnerText;
					break;
				}
			}

			return val;
		}

		public static int getIntValue(  string propName )
		{
			int val = 0;

			XmlNodeList nodes = root.ChildNodes;
			foreach( XmlNode node in nodes )
			{
				if( node.Name == propName )
				{
					try
					{
						// Text that is not a base-10 number, or is beyond int range, throws, and
						// the empty catch leaves 0.
						val = System.Convert.ToInt32(node.InnerText,10);
					}
					catch
					{
					}
					break;
				}
			}

			return val;
		}

		public static bool getBoolValue(  string propName )
		{
			bool val = false;

			XmlNodeList nodes = root.ChildNodes;
			foreach( XmlNode node in nodes )
			{
				if( node.Name == propName )
				{
					// The comparison ignores case, so "True" reads as true; any other text gives
					// false.
					if( node.InnerText.ToLower() == "true" )
						val = true;
					else if( node.InnerText.ToLower() == "false" )
						val = false;
					break;
				}
			}

			return val;
		}

		public static Color ConvertToColor( string colorRGB )
		{
			Color col;

			// Expects "#RRGGBB": character 0 is skipped and each pair is hex, so "#FF8000" gives
			// 255, 128, 0. Short or non-hex strings give Color.Empty.
			try
			{
				int	red	=	System.Convert.ToInt32( colorRGB.Substring( 1,2 ), 16 );
				int	green	=	System.Convert.ToInt32( colorRGB.Substring( 3,2 ), 16 );
				int	blue	=	System.Convert.ToInt32( colorRGB.Substring( 5,2 ), 16 );

				col	=	Color.FromArgb( red, green, blue );
			}
			catch
			{
				col = Color.Empty;
			}

			return col;
		}

		public static bool setStrValue(  string propName, string propValue  )
		{
			XmlNodeList nodes = root.ChildNodes;
			XmlNode node;
			bool found = false;
			node = null;

			foreach( XmlNode n in nodes )
			{
				if( n.Name == propName )
				{
					node = n;
					found = true;
					break;
				}
			}

			if( found )
				node.InnerText = propValue;
			else
			{
				XmlElement e = propDoc.CreateElement( propName );
				e.InnerText = propValue;
				root.AppendChild( e );
			}

			// Every set rewrites the whole file.
			propDoc.Save( filename );

			// True means an existing element changed; false means one was appended.
			return found;
		}

		public static bool setIntValue(  string propName, int propValue  )
		{
			XmlNodeList nodes = root.ChildNodes;
			XmlNode node;
			bool found = false;
			node = null;

			foreach( XmlNode n in nodes )
			{
				if( n.Name == propName )
				{
					node = n;
					found = true;
					break;
				}
			}

			if( found )
				node.InnerText = propValue.ToString();
			else
			{
				XmlElement e = propDoc.CreateElement( propName );
				e.InnerText = propValue.ToString();
				root.AppendChild( e );
			}

			propDoc.Save( filename );

			return found;
		}

		public static bool setBoolValue(  string propName, bool propValue  )
		{
			XmlNodeList nodes = root.ChildNodes;
			XmlNode node;
			bool found = false;
			node = null;

			foreach( XmlNode n in nodes )
			{
				if( n.Name == propName )
				{
					node = n;
					found = true;
					break;
				}
			}

			if( found )
				node.InnerText = propValue.ToString().ToLower();
			else
			{
				XmlElement e = propDoc.CreateElement( propName );
				e.InnerText = propValue.ToString().ToLower();
				root.AppendChild( e );
			}

			propDoc.Save( filename );

			return found;
		}
	}
}
