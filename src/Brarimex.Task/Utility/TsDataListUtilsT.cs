using System;
using System.Collections.Generic;
using System.Linq;
using Brarimex.Task.ExceptionEx;

namespace Brarimex.Task.Utility
{
    public static class TsDataListUtilsT
    {
        /// <summary>
        /// Appends func(a[i], b[i]) to output for every i. Lists of equal length pair up element by
        /// element; a list of one value is paired with every element of the other.
        /// </summary>
        public static void Func_M_N_O<T1, T2, TOut>(List<T1> list0, List<T2> list1, List<TOut> output, Func<T1, T2, TOut> func)
        {
            var length = GetLength(list0.Count, list1.Count);
            for (int i = 0; i < length; i++) {
                output.Add(func(list0[list0.Count == 1 ? 0 : i], list1[list1.Count == 1 ? 0 : i]));
            }
        }

        /// <summary>
        /// Appends func(a[i], b[i], c[i]) to output for every i, pairing the lists as Func_M_N_O does.
        /// </summary>
        public static void Func_M_N_O_P<T1, T2, T3, TOut>(List<T1> list0, List<T2> list1, List<T3> list2, List<TOut> output, Func<T1, T2, T3, TOut> func)
        {
            var length = GetLength(list0.Count, list1.Count, list2.Count);
            for (int i = 0; i < length; i++) {
                output.Add(func(list0[list0.Count == 1 ? 0 : i], list1[list1.Count == 1 ? 0 : i], list2[list2.Count == 1 ? 0 : i]));
            }
        }

        /// <summary>
        /// The length of the result of pairing lists of the given lengths: the length that every
        /// list not of one value shares, or 1 when all hold one value. Other lengths cannot be
        /// paired and give TsFunctionException "Y_10030".
        /// </summary>
        internal static int GetLength(params int[] countList)
        {
            var lengthList = countList.Where(x => x != 1).Distinct().ToList();
            if (lengthList.Count > 1) {
                throw new TsFunctionException(TsFunctionException.InvalidDataLength, "入力データのデータ数が一致しません。");
            }
            return lengthList.Count == 0 ? 1 : lengthList[0];
        }
    }
}
