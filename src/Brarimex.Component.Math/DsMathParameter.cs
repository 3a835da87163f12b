using System;

namespace Brarimex.Component.Math
{
    class DsMathParameter
    {
        /// <summary>
        /// The misspelled constant name is kept as it stands, because the string value is the key
        /// that is used.
        /// </summary>
        public const string AutoCastEnabeld = "Brarimex.Component.Math.AutoCastEnabled";
        public const string AutoCastEnabeld_Enabled = "true";
        public const string AutoCastEnabeld_Disabled = "false";
    }
}
