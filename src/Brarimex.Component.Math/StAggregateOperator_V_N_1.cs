namespace Brarimex.Component.Math
{
	// StAggregateOperator_N_1のビューのインターフェースです。StMathOperator と同じです。
	interface StAggregateOperator_VI_N_1 : StMathOperator_VI
	{
	}

	// N入力の集合演算コンポーネントのビューです。画面は StMathOperator_V と同じです。
	class StAggregateOperator_V_N_1 : StMathOperator_V, StAggregateOperator_VI_N_1
	{
	}
}
