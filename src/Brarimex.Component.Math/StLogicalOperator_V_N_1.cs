namespace Brarimex.Component.Math
{
	// StLogicalOperator_N_1のビューのインターフェースです。StMathOperator と同じです。
	interface StLogicalOperator_VI_N_1 : StMathOperator_VI
	{
	}

	// N入力の論理演算コンポーネントのビューです。画面は StMathOperator_V と同じです。
	class StLogicalOperator_V_N_1 : StMathOperator_V, StLogicalOperator_VI_N_1
	{
	}
}
