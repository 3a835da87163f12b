namespace Brarimex.Design.ExceptionEx
{
    /// <summary>
    /// A port index at or beyond the number of ports of a component.
    /// </summary>
    public class DsPortIndexOutOfRangeException : DsException
    {
        public DsPortIndexOutOfRangeException(string definitionPath, int count, int index)
            : base(definitionPath, null, definitionPath + ": port index " + index + " is out of range (" + count + " ports).")
        {
        }
    }
}
