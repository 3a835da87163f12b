using System;

namespace Brarimex.Core.ExceptionEx
{
    /// <summary>
    /// A setting that a component needs is missing or wrong.
    /// </summary>
    public class ConfigurationException : Exception
    {
        public ConfigurationException(string message) : base(message)
        {
        }
    }
}
