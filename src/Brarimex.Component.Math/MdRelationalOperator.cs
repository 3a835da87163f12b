/*
 * Lists the six comparison kinds and converts each one to and from the full-width symbol string.
 * That string is both the stored XML value and the component's displayed image text.
 */
namespace Brarimex.Component.Math
{
    public class MdRelationalOperator
    {
        public enum ComparationType
        {
            Equal,

            NotEqual,

            LessThan,

            LessEqual,

            GreaterThan,

            GreaterEqual,
        }

        /// <summary>
        /// Values outside the six named members give an empty string.
        /// </summary>
        public static string ToString(ComparationType type)
        {
            switch (type)
            {
                case ComparationType.Equal:
                    return "＝＝";

                case ComparationType.NotEqual:
                    return "！＝";

                case ComparationType.LessThan:
                    return "＜";

                case ComparationType.LessEqual:
                    return "＜＝";

                case ComparationType.GreaterThan:
                    return "＞";

                case ComparationType.GreaterEqual:
                    return "＞＝";

                default:
                    return "";
            }
        }

        /// <summary>
        /// Matching is exact: any other string, such as a half-width "&lt;", or null falls back to
        /// Equal rather than failing.
        /// </summary>
        public static ComparationType ToComparationType(string value)
        {
            switch (value)
            {
                case "＝＝":
                    return ComparationType.Equal;

                case "！＝":
                    return ComparationType.NotEqual;

                case "＜":
                    return ComparationType.LessThan;

                case "＜＝":
                    return ComparationType.LessEqual;

                case "＞":
                    return ComparationType.GreaterThan;

                case "＞＝":
                    return ComparationType.GreaterEqual;

                default:
                    return ComparationType.Equal;
            }
        }
    }
}
