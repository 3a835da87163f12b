/*
 * Holds one label and value pair that is fixed at construction and only read afterwards.
 */
namespace Brarimex.Design.DetailForm
{
    /// <summary>
    /// One label/value line of a component's details.
    /// </summary>
    public class DetailInfo
    {
        private readonly string mLabel;
        private readonly string mValue;

        /// <summary>
        /// Either string is stored exactly as given, including null.
        /// </summary>
        public DetailInfo(string label, string value)
        {
            this.mLabel = label;
            this.mValue = value;
        }

        public string Label
        {
            get { return this.mLabel; }
        }

        public string Value
        {
            get { return this.mValue; }
        }
    }
}
