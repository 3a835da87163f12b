using System.Linq;
using Brarimex.Design.Component.Base;
using Brarimex.Design.Connection;
using Brarimex.Design.GraphicsEx;
using Brarimex.StateChart;
namespace ___codefort {
    internal partial class CanvasRightClickEvent {
        /// <summary>
        /// Selects the component (alone, unless it was selected already). Dragging with the right
        /// button then duplicates the selection; releasing it without a drag opens the component
        /// menu.
        /// </summary>
        private EventDrivenState ShowComponentMenu(DsComponentImpl component) {
            if (!canvasManager.ActiveComponentCollection.Contains(component)) {
                canvasManager.ActiveComponentCollection.Clear();
                canvasManager.ActiveDataConnectionCollection.Clear();
                canvasManager.ActiveSeqConnectionCollection.Clear();
                canvasManager.ActiveComponentCollection.Add(component);
            }
            rootState.ComponentPaste.BasePosition = new DsPoint(rootState.Position.X, rootState.Position.Y);
            return rootState.ComponentPaste;
        }
        /// <summary>
        /// Selects the data connection alone and opens its menu.
        /// </summary>
        private EventDrivenState ShowDataConnectionMenu(DsDataConnection dataConnection) {
            canvasManager.ActiveComponentCollection.Clear();
            canvasManager.ActiveSeqConnectionCollection.Clear();
            canvasManager.ActiveDataConnectionCollection.Clear();
            canvasManager.ActiveDataConnectionCollection.Add(dataConnection);
            canvasManager.ShowDataConnectionMenu(rootState.Position.X, rootState.Position.Y);
            return rootState.SelectedState;
        }
        /// <summary>
        /// Selects the sequence connection alone and opens its menu.
        /// </summary>
        private EventDrivenState ShowSeqConnectionMenu(DsSeqConnection seqConnection) {
            canvasManager.ActiveComponentCollection.Clear();
            canvasManager.ActiveDataConnectionCollection.Clear();
            canvasManager.ActiveSeqConnectionCollection.Clear();
            canvasManager.ActiveSeqConnectionCollection.Add(seqConnection);
            canvasManager.ShowSeqConnectionMenu(rootState.Position.X, rootState.Position.Y);
            return rootState.SelectedState;
        }
    }
}
