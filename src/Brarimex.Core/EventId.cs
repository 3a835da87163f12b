namespace Brarimex.Core
{
    /// <summary>
    /// Stage of an execution that an event log entry is about.
    /// </summary>
    public enum EventId
    {
        Initialize,
        Finalize,
        Execute,
        VersionError
    }
}
