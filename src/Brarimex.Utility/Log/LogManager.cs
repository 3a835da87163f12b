using System;

namespace Brarimex.Utility.Log
{
    public static class LogManager
    {
        /// <summary>
        /// Gives the logger of a class; callers pass MethodBase.GetCurrentMethod().DeclaringType.
        /// </summary>
        public static Logger GetLogger(Type type)
        {
            return new Logger(type);
        }
    }
}
