using Brarimex.Design.EditForm;

namespace Brarimex.Component.Math
{
	// StLogicalOperator_N_1のビューのインターフェースです。
	interface StLogicalOperator_VI_N_1 : DsEditForm_VI
	{
		// 画面のタイトルを設定します
		string Title { set; }

		// コンポーネントの説明を設定します
		string Description { set; }

		// 入力データ数を取得または設定します
		int InputDataLength { get; set; }
	}

	// N入力の論理演算コンポーネントのビューです。画面は StMathOperator_V と同じです。
	class StLogicalOperator_V_N_1 : StMathOperator_V, StLogicalOperator_VI_N_1
	{
	}
}
