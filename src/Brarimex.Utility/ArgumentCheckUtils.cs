using System;

namespace Brarimex.Utility
{
    public static class ArgumentCheckUtils
    {
        /// <summary>
        /// Rejects a null argument with ArgumentNullException naming the parameter.
        /// </summary>
        public static void Check(object value, string paramName)
        {
            if (value == null) {
                throw new ArgumentNullException(paramName);
            }
        }
    }
}
