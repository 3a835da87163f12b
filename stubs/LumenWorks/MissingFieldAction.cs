// Stand-in for LumenWorks.Framework.IO.Csv.MissingFieldAction, with only the value Brarimex uses.
namespace LumenWorks.Framework.IO.Csv
{
    /// <summary>
    /// What reading a field gives when the current record is shorter than the first one.
    /// </summary>
    public enum MissingFieldAction
    {
        /// <summary>
        /// The missing field reads as an empty string.
        /// </summary>
        ReplaceByEmpty = 1,
    }
}
