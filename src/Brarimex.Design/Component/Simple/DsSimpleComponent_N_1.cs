/*
 * Base class for design components with any number of inputs and exactly one output. Initialize
 * adds the output port first and then calls the subclass's Initialize_N_1 to add inputs. GetTask
 * collects the data store GUID of each input port's connection in port order, together with the
 * output port's GUID, and passes them to the subclass's GetTask to build the runtime task.
 */
using System.Collections.Generic;
using System.ComponentModel;
using Brarimex.Design.Component.Base;
using Brarimex.Design.Connection;
using Brarimex.Task.Base;
using Brarimex.Task.Data;

namespace Brarimex.Design.Component.Simple
{
    public abstract class DsSimpleComponent_N_1 : DsComponentImpl
    {
        /// <summary>
        /// 初期化処理
        /// </summary>
        protected abstract void Initialize_N_1();

        /// <summary>
        /// タスクを取得する。
        /// </summary>
        protected abstract TsTask GetTask(IEnumerable<TsDataStoreGuid> inputDataStoreGuidList, TsDataStoreGuid outputDataStoreGuid);

        /// <summary>
        /// デフォルトの出力ポートの名称
        /// </summary>
        protected virtual string OutputName0
        {
            get
            {
                return "out";
            }
        }

        /// <summary>
        /// 初期化処理
        /// </summary>
        public override void Initialize()
        {
            // The output port is added before the subclass adds its input ports.
            this.AddOutputPort(OutputName0);

            Initialize_N_1();
        }

        public override TsTask GetTask()
        {
            return this.GetTask(this.GetInputDataStoreGuidList(), this.GetOutputDataStoreGuid());
        }

        private List<TsDataStoreGuid> GetInputDataStoreGuidList()
        {
            var list = new List<TsDataStoreGuid>();

            for (int i = 0; i < this.InputPortCollection.Count; i++)
            {
                // Every input port is expected to have a data connection; its GUID is placed at
                // the port's index, so task input i matches port i.
                DsDataConnection dataConnection = this.InputPortCollection.GetPort(i).DataConnection;
                list.Add(dataConnection.DataStoreGuid);
            }

            return list;
        }

        private TsDataStoreGuid GetOutputDataStoreGuid()
        {
            // Only output port 0 is used, since this kind of component has a single output.
            return this.OutputPortCollection.GetPort(0).DataConnection.DataStoreGuid;
        }
    }
}
