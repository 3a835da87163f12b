using System;
using Brarimex.Task.Data;

namespace Brarimex.Design.Component.ClipboardOutput
{
    public partial class DsClipboardOutput
    {
        private partial class ClipboardOutputTask
        {
            /// <summary>
            /// Takes the input values, as text, into the list.
            /// </summary>
            private void GetList(TsDataList inputDataList)
            {
                list.Clear();
                for (int i = 0; i < inputDataList.Count; i++)
                {
                    var value = inputDataList.GetObjectValue(i);
                    list.Add(value == null ? "" : value.ToString());
                }
            }

            /// <summary>
            /// The text put on the clipboard: one value per line.
            /// </summary>
            private string GetValue()
            {
                return string.Join(Environment.NewLine, list);
            }
        }
    }
}
