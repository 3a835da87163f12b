// Stand-in for LumenWorks.Framework.IO.Csv.ValueTrimmingOptions, with only the value Brarimex uses.
namespace LumenWorks.Framework.IO.Csv
{
    /// <summary>
    /// Which field values lose their leading and trailing white space.
    /// </summary>
    public enum ValueTrimmingOptions
    {
        /// <summary>
        /// Both unquoted values and the text inside quotes are trimmed.
        /// </summary>
        All = 3,
    }
}
