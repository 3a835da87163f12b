/*
 * Moves a DsFloat value to and from its edit view. Load puts the value into the view as text,
 * Check checks that the text parses as a float, and Save parses it back into the component. Both
 * directions use the current culture, unlike the invariant form DsFloat writes to XML.
 */
using Brarimex.Design.EditForm;

namespace Brarimex.Component.Constant
{
    //<summary>
    //プレゼンタ
    //</summary>
    class StFloat_P : DsEditForm_P<StFloat_VI, DsFloat>
    {
        #region コンストラクタ

        /// <summary>
        /// プレゼンタのコンストラクタ
        /// </summary>
        /// <param name="com">DsComponent</param>
        public StFloat_P(DsFloat com)
            : base(com)
        {
        }

        #endregion

        #region コンポーネント → ビューの処理

        /// <summary>
        /// コンポーネントからデータを読み込む
        /// </summary>
        public override void Load()
        {
            View.Value = Component.Value.ToString();
            View.Initialize();
        }
        #endregion

        #region ビュー → コンポーネントの処理

        /// <summary>
        /// コンポーネントにデータを保存する
        /// </summary>
        public override void Save()
        {
            float result;
            // Text that can't be parsed stores 0; Check reports the same text, for example "abc",
            // as Single_Error_001.
            Component.Value = (float.TryParse(View.Value, out result)) ? result : 0f;
        }
        #endregion

        #region チェック
        
        /// <summary>
        /// ビューのデータのエラーをチェックする
        /// </summary>
        /// <returns>エラー内容</returns>
        public override string Check()
        {
            // Clears earlier error marks first, so a corrected value no longer shows as wrong.
            View.ClearError();
            float result;
            if (!float.TryParse(View.Value, out result))
            {
                View.SetValueError(Properties.Resource.Single_Error_001);
                return Properties.Resource.Single_Error_001;
            }
            // Null means the text is valid and no error is shown.
            return null;
        }

        #endregion
    }
}
