namespace Brarimex.Core
{
    /// <summary>
    /// Level of an execution or event log entry.
    /// </summary>
    public enum LogLevel
    {
        InformationOrHigher,
        Error
    }
}
