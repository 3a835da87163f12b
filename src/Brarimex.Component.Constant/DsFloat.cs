/*
 * Holds one float constant as a design component. It reads the value from XML elements or a
 * parameter dictionary, writes it back as one XML element, shows it as text on the component and
 * returns it from a task. Double-clicking opens an edit dialog bound to a StFloat_P presenter. On
 * OK the text is refreshed and an update message is returned that carries the XML from before and
 * after the edit. Text from XML and parameters goes through StringToValue, so text that can't be
 * read becomes 0, while the text shown on the component uses the current culture.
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
    public class DsFloat : DsSimpleComponent_0_1
    {
        #region プロパティ
        
        ///<summary>
        ///種類
        ///</summary>
        public override string TypeName
        {
            get
            {
                // Single is the .NET name of the float type that Value holds.
                return "Single";
            }
        }

        /// <summary>
        /// 値
        /// </summary>
        internal float Value { get; set; }
        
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
            // Every element is scanned, so when several are named Value the last one wins; when
            // none is, Value keeps what it held before the call.
            foreach (XElement element in data)
            {
                if (element.Name == Property.Value)
                {
                    Value = StringToValue(element.Value);
                }
            }
            // The text shown comes from ValueToString, so 1.5 appears as "1,5" under a culture
            // whose decimal separator is a comma.
            InitializeTypeImage(ValueToString(Value));
        }

        /// <summary>
        /// コンポーネントをダブルクリックした時の処理を行う
        /// </summary>
        public override BaseMessage DoubleClick()
        {
            // Taken before the dialog runs, because the dialog edits Value through the presenter;
            // this snapshot is the "before" half of the update message.
            XElement oldXElement = GetXElement();
            FormResult result = ShowDialog();
            // Any result other than OK returns null, so no update message is made and the shown
            // text stays as it was.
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
            // Only the Value key is acted on and other keys are ignored; a value that doesn't
            // parse sets 0.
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
            // XElement saves the float in invariant form, for example 1.5 and never "1,5", which
            // StringToValue reads back the same on every machine.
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
        internal static float StringToValue(string s)
        {
            float result;
            // Parsed in the invariant culture that DataToXElement writes; forms such as "1e3" give
            // 1000.
            if (!float.TryParse(s, NumberStyles.Float | NumberStyles.AllowThousands, CultureInfo.InvariantCulture, out result))
            {
                // Null, empty or malformed text such as "abc" gives 0 instead of throwing.
                return 0f;
            }
            return result;
        }

        /// <summary>
        /// 値を文字列に変換する
        /// </summary>
        /// <param name="value">値</param>
        /// <returns>文字列</returns>
        internal static string ValueToString(float value)
        {
            // In this class it only feeds InitializeTypeImage, so culture-specific text never
            // reaches the saved XML.
            return value.ToString(CultureInfo.CurrentCulture);
        }
        #endregion

        #region 内部処理

        /// <summary>
        /// プロパティの初期化
        /// </summary>
        protected override void Initialize_0_1()
        {
            // Resets to 0 and shows "0", the same value StringToValue gives for text it can't
            // read.
            Value = 0f;
            InitializeTypeImage(ValueToString(Value));
        }

        /// <summary>
        /// コンポーネントのフォームを表示する
        /// </summary>
        /// <returns>結果</returns>
        protected virtual FormResult ShowDialog()
        {
            // The presenter is disposed when the method ends, after the form, whose using block
            // closes first; Result is read before either is disposed.
            using var presenter = new StFloat_P(this);
            using (var form = new StFloat_V())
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
            // The lambda reads Value each time it is invoked, not when GetTask runs, so later
            // changes to Value are seen by later calls.
            var get = new Func<float>(() =>
            {
                return Value;
            });
            return new TsFuncTask_0_1____1<float>(DefinitionPath, outputDataStoreGuid, get);
        }

        #endregion
    }
}
