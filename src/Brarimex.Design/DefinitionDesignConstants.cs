namespace Brarimex.Design
{
    /// <summary>
    /// Names shown on the design side.
    /// </summary>
    public static class DefinitionDesignConstants
    {
        /// <summary>
        /// Type names of the subsystem nodes.
        /// </summary>
        public static class TypeName
        {
            public const string Input = "Input";
            public const string Output = "Output";
        }
    }
}
