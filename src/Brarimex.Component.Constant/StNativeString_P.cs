/*
 * Copies DsNativeString's text into its edit view on Load and back on Save, with no conversion. It
 * defines no Check of its own, so this class sets no limit on the text.
 */
using Brarimex.Design.EditForm;

namespace Brarimex.Component.Constant
{
    //<summary>
    //プレゼンタ
    //</summary>
    class StNativeString_P : DsEditForm_P<StNativeString_VI, DsNativeString>
    {
        #region コンストラクタ

        /// <summary>
        /// プレゼンタのコンストラクタ
        /// </summary>
        /// <param name="com">DsComponent</param>
        public StNativeString_P(DsNativeString com)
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
            View.Value = Component.Value;
            View.Initialize();
        }
        #endregion

        #region ビュー → コンポーネントの処理

        /// <summary>
        /// コンポーネントにデータを保存する
        /// </summary>
        public override void Save()
        {
            // Stored as typed, with no trimming or parsing.
            Component.Value = View.Value;
        }
        #endregion
    }
}
