using Brarimex.Design.Connection;
using Brarimex.Design.Port.From;
using Brarimex.Design.Port.Input;
using Brarimex.Design.Port.Output;
using Brarimex.Design.Port.To;
using Brarimex.StateChart;

internal partial class ConnectPortFlowEvent
{
  /// <summary>
  /// Ends the wire drawn from the active output port: it joins the input port at (x, y), or the
  /// input port of the component there, as one undo step. Nothing is joined where no input
  /// port is found or where either port is wired already.
  /// </summary>
  private EventDrivenState FinishDataConnection(int x, int y)
  {
    DsOutputPort outputPort = this.canvasManager.ActiveOutputPort;
    outputPort.IsEditing = false;
    this.canvasManager.ActiveOutputPort = null;
    DsInputPort inputPort = this.canvasManager.FindTopInputPortFromPortAndComponent(x, y);
    if (inputPort != null) {
      DsDataConnection connection = this.dataConnectionManager.Connect(outputPort, inputPort);
      if (connection != null) {
        this.dataConnectionManager.AddDataConnectionAndPushUndoStack(connection);
        this.operationUndoStack.Flush();
      }
    }
    return this.parentState.InitialState;
  }

  /// <summary>
  /// Ends the wire drawn from the active To port: it joins the From port at (x, y), or the From
  /// port of the component there, as one undo step.
  /// </summary>
  private EventDrivenState FinishSeqConnection(int x, int y)
  {
    DsToPort toPort = this.canvasManager.ActiveToPort;
    toPort.IsEditing = false;
    this.canvasManager.ActiveToPort = null;
    DsFromPort fromPort = this.canvasManager.FindTopFromPortFromPortAndComponent(x, y);
    if (fromPort != null) {
      DsSeqConnection connection = this.seqConnectionManager.Connect(toPort, fromPort);
      if (connection != null) {
        this.seqConnectionManager.AddSeqConnectionAndPushUndoStack(connection);
        this.operationUndoStack.Flush();
      }
    }
    return this.parentState.InitialState;
  }
}
