/*
 * Base for components with one input port and any number of output ports. Initialize adds the
 * input port and then lets the subclass add its outputs through Initialize_1_N. GetTask reads the
 * data store GUID on input port 0 and on each output port, in port index order, and passes them to
 * the subclass's GetTask overload.
 */
using System;
using System.Collections.Generic;
using Brarimex.Design.Component.Base;
using Brarimex.Design.Connection;
using Brarimex.Task.Base;
using Brarimex.Task.Data;

namespace Brarimex.Design.Component.Simple
{
    public abstract class DsSimpleComponent_1_N : DsComponentImpl
    {
        public override void Initialize()
        {
            // Added before Initialize_1_N runs, so this is the port at index 0 that
            // GetInputConnection reads.
            AddInputPort(InputName0);

            Initialize_1_N();
        }

        protected abstract void Initialize_1_N();

        public override TsTask GetTask()
        {
            return GetTask(GetInputConnection(), GetOutputConnectionList());
        }

        protected abstract TsTask GetTask(TsDataStoreGuid inputDataStoreGuid, IEnumerable<TsDataStoreGuid> outputDataStoreGuidList);

        /// <summary>
        /// Name of the single input port; subclasses may override it.
        /// </summary>
        protected virtual string InputName0
        {
            get
            {
                return "入力";
            }
        }

        private TsDataStoreGuid GetInputConnection()
        {
            // Requires Initialize to have added the input port; the GUID comes from port 0's
            // DataConnection.
            return InputPortCollection.GetPort(0).DataConnection.DataStoreGuid;
        }

        private List<TsDataStoreGuid> GetOutputConnectionList()
        {
            var list = new List<TsDataStoreGuid>();
            // GUIDs are listed in port index order, so output i of the task matches output port i.
            for(Int32 i = 0; i < OutputPortCollection.Count; i++)
            {
                DsDataConnection connection = OutputPortCollection.GetPort(i).DataConnection;
                list.Add(connection.DataStoreGuid);
            }
            return list;
        }
    }
}
