using Brarimex.Design.Component.Base;
using Brarimex.Design.Connection;
using Brarimex.Design.GraphicsEx;

namespace Brarimex.Design.Canvas
{
    /// <summary>
    /// The contents of the sheet: the components and connections of the system on show, and the
    /// rubber-band area. It draws the collections it was given, so whoever fills them decides what
    /// the canvas shows.
    /// </summary>
    public class DsCanvas
    {
        #region Fields
        private DsComponentCollection mComponentCollection;
        private DsDataConnectionCollection mDataConnectionCollection;
        private DsSeqConnectionCollection mSeqConnectionCollection;
        private DsSelectingArea mSelectingArea;
        #endregion Fields

        #region Constructor
        public DsCanvas(DsComponentCollection componentCollection, DsDataConnectionCollection dataConnectionCollection,
            DsSeqConnectionCollection seqConnectionCollection, DsSelectingArea selectingArea)
        {
            this.mComponentCollection = componentCollection;
            this.mDataConnectionCollection = dataConnectionCollection;
            this.mSeqConnectionCollection = seqConnectionCollection;
            this.mSelectingArea = selectingArea;
        }
        #endregion Constructor

        #region Functions
        /// <summary>
        /// Draws in sheet coordinates: components with their ports, then the connections over
        /// them, then the rubber-band area on top.
        /// </summary>
        public void Draw()
        {
            foreach (var component in this.mComponentCollection) {
                component.DisplayPart.Draw();
            }
            foreach (var dataConnection in this.mDataConnectionCollection) {
                dataConnection.Draw();
            }
            foreach (var seqConnection in this.mSeqConnectionCollection) {
                seqConnection.Draw();
            }
            this.mSelectingArea.Draw();
        }
        #endregion Functions
    }
}
