namespace Brarimex.Design.Component.Base
{
    /// <summary>
    /// A component's sequence number; -1 means it has none.
    /// </summary>
    public class DsSequenceNumberData
    {
        private const int NoNumber = -1;

        private readonly int mNumber;

        public DsSequenceNumberData()
            : this(NoNumber)
        {
        }

        public DsSequenceNumberData(int n)
        {
            this.mNumber = n;
        }

        /// <summary>
        /// Parses the saved form (StringValue); text that is not a number gives no number.
        /// </summary>
        public DsSequenceNumberData(string s)
        {
            int n;
            this.mNumber = int.TryParse(s, out n) ? n : NoNumber;
        }

        public int Number
        {
            get { return this.mNumber; }
        }

        public string StringValue
        {
            get { return this.mNumber.ToString(); }
        }
    }
}
