/*
 * Holds one int constant as a design component, in the same pattern as the float constant. The
 * value is loaded from XML elements or a parameter dictionary, saved as one element, shown as text
 * and returned from a task. Double-clicking edits it through a StInteger_P dialog and, on OK,
 * returns an update message with the XML from before and after. Parsing uses int.TryParse with its
 * defaults, so text that is not a whole number inside the int range becomes 0.
 */
using System;
using System.Collections.Generic;
using System.Globalization;
using System.Xml.Linq;
using Brarimex.Design.Component.Simple;
using Brarimex.Design.EditForm;
using Brarimex.Design.Message;
using Brarimex.Task.Base;
using Brarimex.Task.Data;
using Brarimex.Task.Func;
using Brarimex.Window.Core;
using Brarimex.Core.Extension;
using Brarimex.Core.Message;
using Brarimex.Window.BaseForm;

namespace Brarimex.Component.Constant
{
    public class DsInteger : DsSimpleComponent_0_1
    {
        #region プロパティ
        
        ///<summary>
        ///種類
        ///</summary>
        public override string TypeName
        {
            get
            {
                return "Integer";
            }
        }

        /// <summary>
        /// 値
        /// </summary>
        internal int Value { get; set; }
        
        #endregion
        
        #region プロパティ定数
        
        /// <summary>
        /// プロパティ定数
        /// </summary>
        private struct Property
        {
            /// <summary>
            /// 値
            /// </summary>
            internal const string Value = "Value";
        }

        #endregion

        #region プロパティに対する処理

        /// <summary>
        /// コンポーネントを初期化する
        /// </summary>
        /// <param name="data">Xmlデータ</param>
        public override void Initialize(IEnumerable<XElement> data)
        {
            // The last element named Value wins; with none, Value is left unchanged.
            foreach (XElement element in data)
            {
                if (element.Name == Property.Value)
                {
                    Value = StringToValue(element.Value);
                }
            }
            // Refreshes the shown text from the value just loaded, or from the old value if no
            // element matched.
            InitializeTypeImage(ValueToString(Value));
        }

        /// <summary>
        /// コンポーネントをダブルクリックした時の処理を行う
        /// </summary>
        public override BaseMessage DoubleClick()
        {
            // Taken before the dialog can change Value through the presenter; it becomes the old
            // XML in the update message.
            XElement oldXElement = GetXElement();
            FormResult result = ShowDialog();
            // Cancel or any result other than OK gives null and leaves the shown text alone.
            if(result != FormResult.OK)
            {
                return null;
            }
            InitializeTypeImage(ValueToString(Value));
            return new UpdateComponentMessage(oldXElement, GetXElement());
        }

        /// <summary>
        /// パラメータを適用する
        /// </summary>
        /// <param name="paramList">パラメータ一覧</param>
        public override void SetParameter(IDictionary<string, string> paramList)
        {
            // Keys other than Value are ignored; unreadable values set 0 through StringToValue.
            foreach (var param in paramList)
            {
                switch(param.Key)
                {
                    //Value
                    case Property.Value:
                        Value = StringToValue(paramList[Property.Value]);
                        break;
                }
            }
        }

        #endregion
        
        #region リソースの取得

        /// <summary>
        /// データをXElementに変換する
        /// </summary>
        public override IEnumerable<XElement> DataToXElement()
        {
            // Writes one element named Value, for example with the text -42, which Initialize
            // reads back through StringToValue.
            return new List<XElement>
            {
                new XElement(Property.Value, Value)
            };
        }

        /// <summary>
        /// 文字列を値に変換する
        /// </summary>
        /// <param name="s">文字列</param>
        /// <returns>値</returns>
        internal static int StringToValue(string s)
        {
            int result;
            // Parses in the current culture with integer style: "12.5", "abc", empty text and
            // "3000000000" (beyond the int range) all fail and give 0.
            if (!int.TryParse(s, out result))
            {
                return 0;
            }
            return result;
        }

        /// <summary>
        /// 値を文字列に変換する
        /// </summary>
        /// <param name="value">値</param>
        /// <returns>文字列</returns>
        internal static string ValueToString(int value)
        {
            // Used only to build the shown text in this class.
            return value.ToString(CultureInfo.CurrentCulture);
        }
        #endregion

        #region 内部処理

        /// <summary>
        /// プロパティの初期化
        /// </summary>
        protected override void Initialize_0_1()
        {
            // Default value 0, shown as "0".
            Value = 0;
            InitializeTypeImage(ValueToString(Value));
        }

        /// <summary>
        /// コンポーネントのフォームを表示する
        /// </summary>
        /// <returns>結果</returns>
        protected virtual FormResult ShowDialog()
        {
            // The presenter is created before the form and bound to it.
            using var presenter = new StInteger_P(this);
            // The form is disposed when this block ends and the presenter after it; Result is read
            // first.
            using (var form = new StInteger_V())
            {
                presenter.View = form;
                form.ShowDialog();
                return form.Result;
            }
        }

        /// <summary>
        /// タスクを取得する
        /// </summary>
        /// <param name="outputDataStoreGuid">出力先データストア</param>
        protected override TsTask GetTask(TsDataStoreGuid outputDataStoreGuid)
        {
            // Value is read when the task invokes the lambda, so later edits are reflected.
            var get = new Func<int>(() =>
            {
                return Value;
            });
            return new TsFuncTask_0_1____1<int>(DefinitionPath, outputDataStoreGuid, get);
        }

        #endregion
    }
}
