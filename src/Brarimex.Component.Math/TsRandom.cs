/*
 * Task that fills one int output list with length random integers from a Mersenne Twister created
 * anew on each execution. RandomType picks the range: unbounded, the fixed minValue and maxValue
 * given at construction, or bounds read at run time from two single-element inputs.
 * CheckInputDataList checks those inputs only in the external case. ExecuteInternal builds one
 * generating action and repeats it length times.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using System.Text;
using MathNet.Numerics;
using MathNet.Numerics.LinearAlgebra;
using MathNet.Numerics.LinearAlgebra.Double;
using Brarimex.Task;
using Brarimex.Task.Base;
using Brarimex.Task.Data;
using Brarimex.Task.Utility;
using Brarimex.Task.ExceptionEx;

namespace Brarimex.Component.Math
{
    class TsRandom : TsTask_N_1
    {
        private MdRandom.RandomType randomType;
        private int length;
        private int minValue;
        private int maxValue;

        public TsRandom(string definitionPath, IEnumerable<TsDataStoreGuid> inputDataStoreGuidList, TsDataStoreGuid outputDataStoreGuid, MdRandom.RandomType randomType, int length, int minValue, int maxValue) :
            base(definitionPath, inputDataStoreGuidList, outputDataStoreGuid)
        {
            this.randomType = randomType; 
            this.length = length;
            this.minValue = minValue;
            this.maxValue = maxValue;
        }

        protected override void CheckInputDataList(IEnumerable<TsDataList> inputDataListList)
        {
            // The other modes ignore their inputs, so their types are not checked.
            if (randomType != MdRandom.RandomType.ExternalMinMax) return;

            // With auto-cast on, inputs are converted to int before the type check below; with it
            // off, each input must already be int.
            var inputDataList0 = TsAppContext.AutoCastEnabled ? inputDataListList.ElementAt(0).Convert(typeof(int)) : inputDataListList.ElementAt(0);
            var inputDataList1 = TsAppContext.AutoCastEnabled ? inputDataListList.ElementAt(1).Convert(typeof(int)) : inputDataListList.ElementAt(1);

            TsDataTypeCheckUtils.Check(DefinitionPath, typeof(int), inputDataList0.Type);
            TsDataTypeCheckUtils.Check(DefinitionPath, typeof(int), inputDataList1.Type);
        }

        protected override void CreateOutputDataList(out TsDataList outputDataList)
        {
            outputDataList = new TsDataListT<int>();
        }

        protected override void ExecuteInternal(IEnumerable<TsDataList> inputDataListList, TsDataList outputDataList)
        {
            TsDataListT<int> outputDataListT = outputDataList as TsDataListT<int>;

            // A fresh generator on each execution means the sequence does not continue between
            // runs.
            var rand = new MathNet.Numerics.Random.MersenneTwister();
            Action act = null;

            switch (randomType)
            {
                case MdRandom.RandomType.None:
                    act = () => outputDataListT.AddValue(rand.Next());
                    break;

                case MdRandom.RandomType.MinMax:
                    // Lower bound inclusive, upper exclusive: minValue 1 and maxValue 6 give
                    // values from 1 to 5.
                    act = () => outputDataListT.AddValue(rand.Next(this.minValue, this.maxValue));
                    break;

                case MdRandom.RandomType.ExternalMinMax:
                    // Converted again here because the lists converted in CheckInputDataList are
                    // not kept.
                    var inputDataList0 = TsAppContext.AutoCastEnabled ? inputDataListList.ElementAt(0).Convert(typeof(int)) : inputDataListList.ElementAt(0);
                    var inputDataList1 = TsAppContext.AutoCastEnabled ? inputDataListList.ElementAt(1).Convert(typeof(int)) : inputDataListList.ElementAt(1);

                    // Each bound input must hold exactly one value; the exception is raised with
                    // the position of the offending input, 0 or 1.
                    if (inputDataList0.Count != 1)
                    {
                        throw new TsInputDataInvalidLengthException(1, DefinitionPath, 0);
                    }

                    if (inputDataList1.Count != 1)
                    {
                        throw new TsInputDataInvalidLengthException(1, DefinitionPath, 1);
                    }

                    TsDataListT<int> inputDataListT0 = inputDataList0 as TsDataListT<int>;
                    TsDataListT<int> inputDataListT1 = inputDataList1 as TsDataListT<int>;

                    // Bounds are read once, before the loop. These locals shadow the fields, so
                    // the lambda uses the run-time bounds with the same inclusive-lower,
                    // exclusive-upper rule.
                    int minValue = inputDataListT0.GetValue(0);
                    int maxValue = inputDataListT1.GetValue(0);

                    act = () => outputDataListT.AddValue(rand.Next(minValue, maxValue));
                    break;
            }

            // A length of zero or less leaves the output empty.
            for (int i = 0; i < length; i++)
            {
                act();
            }
        }
    }
}
