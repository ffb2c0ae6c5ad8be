using System.Collections.Generic;

namespace Galrilin.Phoenix.Core.Utils
{
    /// <summary>
    /// A small class to help extract arguments in a standard console application format.
    /// This class will parse switches of the sort /switch, with optional values following a colon.
    /// </summary>
    public class ArgumentParser
    {
        /// <summary>
        /// A null list marks a switch that was given without a colon. Case sensitivity is fixed by
        /// the comparer chosen in the constructor.
        /// </summary>
        private Dictionary<string, List<string>> switches;

        #region Constructors

        /// <summary>
        /// Creates a new ArgumentParser object based on the arguments specified.
        /// </summary>
        /// <param name="arguments"></param>
        /// <param name="caseSensitiveSwitches"></param>
        public ArgumentParser(string[] arguments, bool caseSensitiveSwitches)
        {
            if ( caseSensitiveSwitches )
            {
                switches = new Dictionary<string, List<string>>();
            }
            else
            {
                // Matching ignores case using the current culture's rules, so results can vary
                // with the user's locale.
                switches = new Dictionary<string, List<string>>( System.StringComparer.CurrentCultureIgnoreCase );
            }

            parseArguments(arguments);
        }

        #endregion

        #region Properties

        /// <summary>
        /// Returns the values specified for the switch, or an empty array if the switch was not found
        /// or has no values.
        /// </summary>
        /// <param name="switchName"></param>
        /// <returns></returns>
        public string[] this[string switchName]
        {
            get
            {
                // A fresh array is returned on every call, so callers cannot change the stored
                // values through it.
                string[] resultStrings = new string[0];
                if ( switches.ContainsKey( switchName ) )
                {

                    List<string> switches_values_list = switches[switchName];
                    // Switches given without a colon store null and so read as an empty array, the
                    // same as an unknown switch.
                    if ( switches_values_list != null )
                    {
                        resultStrings = new string[switches_values_list.Count];
                        switches_values_list.CopyTo( resultStrings, 0 );
                    }
                }
                return resultStrings;
            }
        }

        /// <summary>
        /// A count of the number of switches found.
        /// </summary>
        public int Count
        {
            get { return switches.Count; }
        }

        #endregion

        #region Methods

        /// <summary>
        /// Determines whether we have a switch with the specified name
        /// </summary>
        /// <param name="switchName">the switch name to search for</param>
        /// <returns>True if the switch is found, false otherwise</returns>
        public bool ContainsSwitch(string switchName)
        {
            return switches.ContainsKey( switchName );
        }

        /// <summary>
        /// Parses arguments from the command line.
        /// </summary>
        /// <param name="arguments"></param>
        private void parseArguments(string[] arguments)
        {
            for( int i = 0; i < arguments.Length; i ++ )
            {
                string current_argument = arguments[i];
                int current_argument_colon_index = current_argument.IndexOf(":");
                // A "/name:value" argument is handled here and never reaches the branch below.
                // Only the first colon splits it, so "/out:C:\x" gives name "out" and value
                // "C:\x". A repeated name, under the comparer in use, appends to its values.
                if(current_argument.Length > 0 && current_argument.Contains(":") && current_argument[0] == '/') {
                    // This is for the case where there is a / preceding a single parameter and there is no space to split it between
                    // two tokens; as is the case when nothing follows the :.
                    int colonIndex = current_argument.IndexOf(":");
                    // Surrounding quotes are not stripped on this path, unlike in the branch
                    // below.
                    string switchName = current_argument.Substring(1,colonIndex-1).Trim();
                    string switchValue = current_argument.Substring(colonIndex+1,current_argument.Length - colonIndex - 1).Trim();
                    if ( !switches.ContainsKey( switchName ) || switches[switchName] == null )
                    {
                        switches[switchName] = new List<string>();
                    }
                    switches[switchName].Add( switchValue );
                }
                else if( current_argument_colon_index != - 1 )
                {
                    // We have named index.
                    string switch_name = current_argument.Substring( 0, current_argument.IndexOf( ":" ) ).Trim();
                    
                    // So that we can search for subvalues, we can optionally add this as two arguments where one has the /.
                    string alternate_switch_name = string.Empty;
                    // The name is trimmed first, so this only sees a leading '/' that followed
                    // whitespace, as in " /x:1". Such a name is stored both with and without the
                    // '/'.
                    if(switch_name.Length > 0 && switch_name[0] == '/') {
                        alternate_switch_name = switch_name;
                        switch_name = switch_name.Remove(0,1);
                    }

                    string switch_value = string.Empty;
                    // When nothing follows the colon, "name:" adds no entry at all.
                    if ( current_argument.Length > ( current_argument_colon_index + 1 ) )
                    {
                        // A value index was specified.
                        switch_value = current_argument.Substring( current_argument_colon_index + 1, current_argument.Length - current_argument_colon_index - 1 )
                            .Trim();

                        if ( switch_value.Length > 0 )
                        {
                            // Remove the first and last ", as is the case when quoting is used.
                            if ( switch_value[0] == '"' )
                            {
                                switch_value = switch_value.Remove( 0, 1 );
                            }
                            if ( ( switch_value.Length > 0 ) && ( switch_value[switch_value.Length-1] == '"' ) )
                            {
                                switch_value = switch_value.Remove(switch_value.Length -1, 1);
                            }
                        }

                        // A repeated "name:value" appends to the same list, so "a:1 a:2" reads
                        // back as ["1","2"].
                        if ( !switches.ContainsKey( switch_name ) || switches[switch_name] == null )
                        {
                            switches[switch_name] = new List<string>();
                        }
                        if ( alternate_switch_name != string.Empty && ( !switches.ContainsKey( alternate_switch_name ) || switches[alternate_switch_name] == null ) )
                        {
                            switches[alternate_switch_name] = new List<string>();
                        }

                        switches[switch_name].Add( switch_value );
                        if(alternate_switch_name != string.Empty) {
                            switches[alternate_switch_name].Add(switch_value);
                        }
                    }
                }
                else
                {
                    // We have a switch, but it does not have a colon in it.
                    if ( ( current_argument.Length > 0 ) && current_argument[0] == '/' )
                    {
                        // The name is stored both with and without the '/'. A form already present
                        // is left as it is.
                        string switchArgument = current_argument.Remove( 0, 1 );
                        if ( !switches.ContainsKey( switchArgument ) )
                        {
                            switches.Add( switchArgument, null );
                        }
                        // Just add the switch as is as well to avoid problems.
                        if ( !switches.ContainsKey( current_argument ) )
                        {
                            switches.Add( current_argument, null );
                        }
                    }
                }
            }
        }

        #endregion
    }
}
