/*
 * Starting state of the design chart. Entering and leaving it only writes begin and end log
 * entries.
 */
using System.Reflection;
using Brarimex.StateChart;
using Brarimex.Utility.Log;
internal class DesignInitialState : EventDrivenState {
    /// <summary>
    /// These local ids start at 1 and are numbered separately from the root's EventId values.
    /// </summary>
    public enum EventId {
        RightClick = 1,
    }
    private static readonly Logger Logger = LogManager.GetLogger(MethodBase.GetCurrentMethod().DeclaringType);
    public DesignInitialState(EventDrivenState parentState)
        : base(parentState) {
    }
    public override string Name {
        get {
            return StringDecoder.Decode("");
        }
    }
    public override void Entry() {
        try {
            Logger.BeginMethod(MethodBase.GetCurrentMethod());
        }
        finally {
            // Being in finally, the end entry is still logged if logging the start throws.
            Logger.EndMethod(MethodBase.GetCurrentMethod());
        }
    }
    public override void Exit() {
        try {
            Logger.BeginMethod(MethodBase.GetCurrentMethod());
        }
        finally {
            Logger.EndMethod(MethodBase.GetCurrentMethod());
        }
    }
}
