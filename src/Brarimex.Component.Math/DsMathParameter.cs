/*
 * Holds one setting key string and its two values, the text "true" and "false".
 */
using System;

namespace Brarimex.Component.Math
{
    class DsMathParameter
    {
        public const string AutoCastEnabled = "Brarimex.Component.Math.AutoCastEnabled";
        public const string AutoCastEnabled_Enabled = "true";
        public const string AutoCastEnabled_Disabled = "false";
    }
}
