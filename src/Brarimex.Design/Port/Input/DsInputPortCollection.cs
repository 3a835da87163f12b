/*
 * Input-port collection that adds vertical layout, a search for the first port without a data
 * connection, and reordering by a list of guids.
 */
using System.Collections.Generic;
using Brarimex.Design.Component.Base;
using Brarimex.Design.Port.Base;

namespace Brarimex.Design.Port.Input
{
    public class DsInputPortCollection : DsPortCollection<DsInputPort>
    {
        #region Constructor
        public DsInputPortCollection(DsComponentData comData)
            : base(comData)
        { }
        #endregion Constructor

        internal override void LayoutPorts(int x, int y, int width, int height)
        {
            if (Count == 0)
            {
                return;
            }
            else if (Count == 1)
            {
                PortList[0].Move(x, y + height / 2);
            }
            else
            {
                // Ports are spread with 12 units of margin at top and bottom: a height of 100 with
                // 3 ports gives dh 38 and y offsets 12, 50 and 88.
                int dh = (height - 24) / (Count - 1);
                int yy = 0;
                foreach (var port in this)
                {
                    port.Move(x, y + 12 + dh * yy);
                    ++yy;
                }
            }
        }

        /// <summary>
        /// Returns false with index set when an unconnected port exists. Returns true with index -1
        /// when every port is connected, including when the list is empty.
        /// </summary>
        internal bool FindFirstUnconnected(out int index)
        {
            index = -1;
            int i = 0;
            foreach (var port in this)
            {
                if (port.DataConnection == null)
                {
                    index = i;
                    return false;
                }
                ++i;
            }
            return true;
        }

        internal void ReorderByGuids(IEnumerable<DsInputPortGuid> ports)
        {
            List<DsInputPort> portBackup = new List<DsInputPort>();
            portBackup.AddRange(this.PortList);
            this.PortList.Clear();

            foreach (var portGuid in ports)
            {
                // == on DsInputPortGuid compares instances, so the guid objects passed must be the
                // ports' own. Removing each match keeps a duplicate guid from placing a port
                // twice, and ports not named are appended in their old order.
                var port = portBackup.Find(x => x.InputPortGuid == portGuid);
                if (port != null)
                {
                    this.PortList.Add(port);
                    portBackup.Remove(port);
                }
            }
            this.PortList.AddRange(portBackup);
        }
    }
}
