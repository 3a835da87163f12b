/*
 * Collection of from-ports whose layout places only the first port at the given point. LINQ First
 * throws InvalidOperationException when the collection is empty.
 */
using System.Linq;
using Brarimex.Design.Component.Base;
using Brarimex.Design.Port.Base;

namespace Brarimex.Design.Port.From
{
    public class DsFromPortCollection
        : DsPortCollection<DsFromPort>
    {
        #region Constructor

        public DsFromPortCollection(DsComponentData comData)
            : base(comData)
        { }
        #endregion Constructor

        internal override void LayoutPorts(int x, int y, int width, int height)
        {
            var port = this.First();
            port.Move(x, y);
        }
    }
}
