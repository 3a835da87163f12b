using System.Drawing;

namespace Brarimex.Design.Utility
{
    public static class DsConvertUtils
    {
        /// <summary>
        /// Parses a block size saved as "width,height" (as ComponentElementBuilder writes it).
        /// </summary>
        public static Size ConvertStringToSize(string value)
        {
            var items = value.Split(',');
            return new Size(int.Parse(items[0]), int.Parse(items[1]));
        }

        internal static string ConvertSizeToString(Size size)
        {
            return size.Width + "," + size.Height;
        }
    }
}
