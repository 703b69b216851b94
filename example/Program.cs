using System;

namespace ZalviMex.Example
{
	// Example.exe [VALUE]: stores VALUE (a whole number, true/false or a text such as "#FF8000")
	// as option "value" in example.xml, then reads the option back every way
	class Program
	{
		static void Main( string[] args )
		{
			NSOptions.Init( "example.xml" );

			if( args.Length > 0 )
			{
				int number;
				bool flag;
				bool replaced;
				// int is tried before bool, so "1" is stored as a number; input that parses as
				// neither stays text, such as "#FF8000".
				if( int.TryParse( args[0], out number ) )
					replaced = NSOptions.setIntValue( "value", number );
				else if( bool.TryParse( args[0], out flag ) )
					replaced = NSOptions.setBoolValue( "value", flag );
				else
					replaced = NSOptions.setStrValue( "value", args[0] );
				Console.WriteLine( "stored, replacing an earlier value: " + replaced );
			}

			// Read once as text so the color conversion sees the same string that was printed.
			string text = NSOptions.getStrValue( "value" );
			Console.WriteLine( "getStrValue:    " + text );
			Console.WriteLine( "getIntValue:    " + NSOptions.getIntValue( "value" ) );
			Console.WriteLine( "getBoolValue:   " + NSOptions.getBoolValue( "value" ) );
			Console.WriteLine( "ConvertToColor: " + NSOptions.ConvertToColor( text ) );
		}
	}
}
