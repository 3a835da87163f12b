using System.Collections.Generic;
using Brarimex.Design.Container;
using Brarimex.Task.Data;

namespace Brarimex.Design
{
    /// <summary>
    /// Process-wide context of the design model. The program creates one subclass instance (the
    /// editor's DesignAppContext); its constructor registers it, and GetInstance hands it out.
    /// </summary>
    public abstract class DsAppContext
    {
        private static DsAppContext mInstance;

        protected DsAppContext()
        {
            mInstance = this;
        }

        /// <summary>
        /// The instance the program created last; null before any was created.
        /// </summary>
        public static DsAppContext GetInstance()
        {
            return mInstance;
        }

        /// <summary>
        /// The document model of the open project.
        /// </summary>
        public abstract DsCollection DsCollection { get; }

        public abstract TsDataManager TsDataManager { get; }

        /// <summary>
        /// Shared key/value settings that components read (for example the zip program path).
        /// </summary>
        public abstract Dictionary<string, string> ComponentParameter { get; }

        public abstract object GetObject(string name);
    }
}
