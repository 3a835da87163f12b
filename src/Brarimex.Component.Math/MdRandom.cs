namespace Brarimex.Component.Math
{
    public class MdRandom
    {
        /// <summary>
        /// How the random component takes its bounds: none, from its dialog, or from its two inputs.
        /// </summary>
        public enum RandomType
        {
            None,

            MinMax,

            ExternalMinMax,
        }
    }
}
