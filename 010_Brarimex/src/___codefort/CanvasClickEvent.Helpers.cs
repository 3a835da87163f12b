using System.Linq;
using Brarimex.Design.Component.Base;
using Brarimex.Design.Connection;
using Brarimex.Design.GraphicsEx;
using Brarimex.Design.Port.Output;
using Brarimex.Design.Port.To;
using Brarimex.StateChart;
namespace ___codefort {
    internal partial class CanvasClickEvent {
        /// <summary>
        /// A press on a component that is not selected selects it alone; a press on a selected one
        /// keeps the selection. The press then moves the selection, or resizes a lone selected
        /// component from its bottom-right corner.
        /// </summary>
        private EventDrivenState SelectComponent(DsComponentImpl component) {
            int x = rootState.Position.X;
            int y = rootState.Position.Y;
            if (!canvasManager.ActiveComponentCollection.Contains(component)) {
                canvasManager.ActiveComponentCollection.Clear();
                canvasManager.ActiveDataConnectionCollection.Clear();
                canvasManager.ActiveSeqConnectionCollection.Clear();
                canvasManager.ActiveComponentCollection.Add(component);
            }
            if (canvasManager.ActiveComponentCollection.Count() == 1 && MoveComponentState.IsOnSizeGrip(component, x, y)) {
                return rootState.MoveComponent;
            }
            rootState.MoveComponents.BasePosition = new DsPoint(x, y);
            return rootState.MoveComponents;
        }
        private EventDrivenState SelectDataConnection(DsDataConnection dataConnection) {
            if (!canvasManager.ActiveDataConnectionCollection.Contains(dataConnection)) {
                canvasManager.ActiveComponentCollection.Clear();
                canvasManager.ActiveDataConnectionCollection.Clear();
                canvasManager.ActiveSeqConnectionCollection.Clear();
                canvasManager.ActiveDataConnectionCollection.Add(dataConnection);
            }
            return rootState.SelectedState;
        }
        private EventDrivenState SelectSeqConnection(DsSeqConnection seqConnection) {
            if (!canvasManager.ActiveSeqConnectionCollection.Contains(seqConnection)) {
                canvasManager.ActiveComponentCollection.Clear();
                canvasManager.ActiveDataConnectionCollection.Clear();
                canvasManager.ActiveSeqConnectionCollection.Clear();
                canvasManager.ActiveSeqConnectionCollection.Add(seqConnection);
            }
            return rootState.SelectedState;
        }
        /// <summary>
        /// Starts a wire from the output port; it follows the mouse until the button is released.
        /// </summary>
        private EventDrivenState StartDataConnection(DsOutputPort outputPort) {
            canvasManager.ActiveOutputPort = outputPort;
            outputPort.DrawDataConnectionLine(rootState.Position.X, rootState.Position.Y);
            return rootState.SnapToGrid;
        }
        private EventDrivenState StartSeqConnection(DsToPort toPort) {
            canvasManager.ActiveToPort = toPort;
            toPort.DrawSeqConnectionLine(rootState.Position.X, rootState.Position.Y);
            return rootState.SnapToGrid;
        }
    }
}
