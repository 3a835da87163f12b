/*
 * Holds one text constant as a design component and keeps the text exactly as given, with no
 * parsing. The text is loaded from XML elements or a parameter dictionary, saved as one element,
 * shown unchanged on the component and returned from a task. Double-clicking edits it through a
 * StNativeString_P dialog; on OK an update message with the XML from before and after is returned.
 */
using System;
using System.Collections.Generic;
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
    public class DsNativeString : DsSimpleComponent_0_1
    {
        #region プロパティ
        
        ///<summary>
        ///種類
        ///</summary>
        public override string TypeName
        {
            get
            {
                return "NativeString";
            }
        }

        /// <summary>
        /// 値
        /// </summary>
        internal string Value{ get; set; }
        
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
            // The last element named Value wins; if none matches, Value keeps what it held.
            foreach (XElement element in data)
            {
                if (element.Name == Property.Value)
                {
                    // Takes the element's text content as is, with no conversion.
                    Value = element.Value;
                }
            }
            // The raw text itself is shown, so an empty value shows nothing.
            InitializeTypeImage(Value);
        }

        /// <summary>
        /// コンポーネントをダブルクリックした時の処理を行う
        /// </summary>
        public override BaseMessage DoubleClick()
        {
            // Captured before the presenter can change Value during the dialog; used as the old
            // XML in the update message.
            XElement oldXElement = GetXElement();
            FormResult result = ShowDialog();
            // On any result other than OK, null is returned and no update happens.
            if(result != FormResult.OK)
            {
                return null;
            }
            InitializeTypeImage(Value);
            return new UpdateComponentMessage(oldXElement, GetXElement());
        }

        /// <summary>
        /// パラメータを適用する
        /// </summary>
        /// <param name="paramList">パラメータ一覧</param>
        public override void SetParameter(IDictionary<string, string> paramList)
        {
            foreach (var param in paramList)
            {
                switch(param.Key)
                {
                    //Value
                    case Property.Value:
                        // Copied unchanged, so any text, including an empty one, is accepted.
                        Value = paramList[Property.Value];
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
            // The single Value element holds the text that Initialize later reads back.
            return new List<XElement>
            {
                new XElement(Property.Value, Value)
            };
        }
        #endregion

        #region 内部処理

        /// <summary>
        /// プロパティの初期化
        /// </summary>
        protected override void Initialize_0_1()
        {
            // Starts as an empty string, not null.
            Value = "";
            InitializeTypeImage(Value);
        }

        /// <summary>
        /// コンポーネントのフォームを表示する
        /// </summary>
        /// <returns>結果</returns>
        protected virtual FormResult ShowDialog()
        {
            // The stacked usings dispose the form first and then the presenter, after Result has
            // been read.
            using (var presenter = new StNativeString_P(this))
            using (var form = new StNativeString_V())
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
            // The lambda returns the current Value at each call, not a copy taken when GetTask
            // ran.
            var get = new Func<string>(() =>
            {
                return Value;
            });
            return new TsFuncTask_0_1____1<string>(DefinitionPath, outputDataStoreGuid, get);
        }

        #endregion
    }
}
