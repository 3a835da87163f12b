namespace Brarimex.Design.Utility
{
    /// <summary>
    /// A block position and its saved text form "x,y".
    /// </summary>
    public class LocationTagValue
    {
        private readonly int mX;
        private readonly int mY;

        public LocationTagValue(int x, int y)
        {
            this.mX = x;
            this.mY = y;
        }

        /// <summary>
        /// Parses the text form "x,y".
        /// </summary>
        public LocationTagValue(string value)
        {
            var items = value.Split(',');
            this.mX = int.Parse(items[0]);
            this.mY = int.Parse(items[1]);
        }

        public int X
        {
            get { return this.mX; }
        }

        public int Y
        {
            get { return this.mY; }
        }

        public string StringValue
        {
            get { return this.mX + "," + this.mY; }
        }
    }
}
