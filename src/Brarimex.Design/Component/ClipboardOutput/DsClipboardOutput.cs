/*
 * Sends text derived from a task's input data to the Windows clipboard. The design-time component
 * needs no setup or teardown and only supplies a ClipboardOutputTask built from its definition
 * path and input store GUID. At run time the task's ExecuteInternal calls GetList with the input,
 * then GetValue, and queues a delegate that calls Clipboard.SetText on the main thread instead of
 * setting the clipboard from the task's own thread.
 */
using System;
using System.Collections.Generic;
using System.Windows.Forms;
using Brarimex.Design.Component.Simple;
using Brarimex.Task.Base;
using Brarimex.Task.Data;
using Brarimex.Task.ExceptionEx;
using Brarimex.Utility.Log;

namespace Brarimex.Design.Component.ClipboardOutput
{
    public partial class DsClipboardOutput : DsSimpleComponent_1_0
    {
        List<string> list = new List<string>();

        public override void InitializeExecution()
        {
        }

        public override void FinalizeExecution()
        {
        }

        protected override void Initialize_1_0()
        {
        }

        /// <summary>
        /// Each call creates a new task instance, so nothing held by one task carries over to the
        /// next.
        /// </summary>
        protected override TsTask GetTask(TsDataStoreGuid inputDataStoreGuid)
        {
            return new ClipboardOutputTask(DefinitionPath, inputDataStoreGuid);
        }

        private partial class ClipboardOutputTask : TsTask_1_0
        {
            List<string> list = new List<string>();

            public ClipboardOutputTask(string definitionPath, TsDataStoreGuid inputDataStoreGuid)
                : base(definitionPath, inputDataStoreGuid)
            {
            }

            public override void FinalizeExecution()
            {
            }

            protected override void CheckInputDataList(TsDataList inputDataList)
            {
            }

            protected override void ExecuteInternal(TsDataList inputDataList)
            {
                String value = "";
                // A null input list ends the task with nothing queued, so the clipboard keeps its
                // previous content.
                if(inputDataList == null)
                {
                    return;
                }
                GetList(inputDataList);
                value = GetValue();
                // The WinForms clipboard must be used from an STA thread, so the call is queued
                // for the main thread; the closure captures value after GetValue has finished on
                // the task's thread.
                Executer.AddMainThreadActionList(() =>
                {
                    {
                        Clipboard.SetText(value);
                    }
                });
            }
        }
    }
}
