using System;
using System.Text;

namespace Brarimex.Utility.Cast
{
    /// <summary>
    /// Conversions of stored text. When the text cannot be converted, the caller's fallback is given
    /// the input and its result is returned; the fallback may also throw.
    /// </summary>
    public static class CastUtils
    {
        public static int ToInt32(string s, Func<string, int> onFailure)
        {
            int result;
            if (int.TryParse(s, out result)) {
                return result;
            }
            return onFailure(s);
        }

        public static float ToSingle(string s, Func<string, float> onFailure)
        {
            float result;
            if (float.TryParse(s, out result)) {
                return result;
            }
            return onFailure(s);
        }

        /// <summary>
        /// Reads "true"/"false" in any case, as XElement writes a bool. Also callable on a string:
        /// s.ToBoolean(x => false).
        /// </summary>
        public static bool ToBoolean(this string s, Func<string, bool> onFailure)
        {
            bool result;
            if (bool.TryParse(s, out result)) {
                return result;
            }
            return onFailure(s);
        }

        public static string ToString<T>(T value)
        {
            return Convert.ToString(value);
        }

        /// <summary>
        /// A code page the platform cannot map goes to the fallback together with the exception.
        /// </summary>
        public static Encoding ToEncoding(int codePage, Func<int, Exception, Encoding> onFailure)
        {
            try {
                return Encoding.GetEncoding(codePage);
            } catch (Exception e) when (e is ArgumentException || e is NotSupportedException) {
                return onFailure(codePage, e);
            }
        }
    }
}
