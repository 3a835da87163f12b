/*
 * Moves a DsInteger value to and from its edit view. Load writes the value as text, Check checks
 * that the text parses as an int, and Save parses it into the component. Text such as "1.5" or a
 * number outside the int range fails both Check and Save.
 */
using Brarimex.Design.EditForm;

namespace Brarimex.Component.Constant
{
    //<summary>
    //プレゼンタ
    //</summary>
    class StInteger_P : DsEditForm_P<StInteger_VI, DsInteger>
    {
        #region コンストラクタ

        /// <summary>
        /// プレゼンタのコンストラクタ
        /// </summary>
        /// <param name="com">DsComponent</param>
        public StInteger_P(DsInteger com)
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
            int result;
            // Unparseable text becomes 0; Check flags that same text with Integer_Error_001.
            Component.Value = int.TryParse(View.Value, out result) ? result : 0;
        }
        #endregion

        #region チェック
        
        /// <summary>
        /// ビューのデータのエラーをチェックする
        /// </summary>
        /// <returns>エラー内容</returns>
        public override string Check()
        {
            // Removes earlier error marks before this check.
            View.ClearError();
            int result;
            if (!int.TryParse(View.Value, out result))
            {
                View.SetValueError(Properties.Resource.Integer_Error_001);
                return Properties.Resource.Integer_Error_001;
            }
            // Null signals that the text is valid.
            return null;
        }
        
        #endregion
    }
}
