using System;
using System.Collections.Specialized;

namespace GaldeNix.ImportManager.Studio
{
	/// <summary>
	/// Splits a command line into switches introduced by '-', each either "name" or "name:value".
	/// </summary>
	public class CommandLineParser
	{
        // Variables
		private StringDictionary _switches;

        // Functions
		public bool HasSwitch( string sSwitch )
		{
			return _switches.ContainsKey( sSwitch );
		}

		public string SwitchValue( string sSwitch )
		{
			if( this.HasSwitch( sSwitch ) )
			{
				return _switches[sSwitch];			
			}
			else
			{
				return null;
			}
		}

        public StringDictionary AllSwitches
        {
            get
            {
                return this._switches;
            }
        }
				
		public CommandLineParser( string sCommandLine )
		{			
			_switches = new StringDictionary();

			// A '-' at the start or after white space starts a new switch, so "-a:x-y" yields
			// the switch "a" = "x-y".
			string[] parts = System.Text.RegularExpressions.Regex.Split( sCommandLine, @"(?:^|\s)-" );
			
			foreach( string s in parts )
			{
				string sTrimmed = s.Trim();

				if( sTrimmed != "" )
				{
					int iPos = sTrimmed.IndexOf(":");

					// A colon at position 0 is not treated as a separator, so ":v" becomes a key
					// with an empty value.
					if( iPos > 0 )
					{
						string sKey   = sTrimmed.Substring( 0, iPos );
						string sValue = sTrimmed.Substring( iPos + 1 );

						// StringDictionary lower-cases keys, so lookups ignore case; a repeated
						// switch keeps the last value.
						_switches[sKey.Trim()] = sValue.Trim().Replace( "\"", "" );
					}
					else
					{
						_switches[sTrimmed] = "";
					}
				}
			}        	
		}		
	}
}
