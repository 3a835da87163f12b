/*
 * Ordered list of one kind of port belonging to a component, with lookups by index, guid and
 * definition name, hit-testing in list order and drawing of every port. Mutation is internal apart
 * from PortList, which exposes the live list. Subclasses arrange positions by overriding
 * LayoutPorts.
 */
using System;
using System.Collections;
using System.Collections.Generic;
using Brarimex.Design.Component.Base;
using Brarimex.Design.ExceptionEx;

namespace Brarimex.Design.Port.Base
{
    public abstract class DsPortCollection<T1> : DsPortCollection_Ro<T1>
        , IEnumerable<T1>
        where T1 : DsPort
    {
        #region Fields
        private List<T1> _Ports = new List<T1>();
        private DsComponentData _DsComponentData;
        #endregion

        #region Constructor
        public DsPortCollection(DsComponentData com)
        {
            _DsComponentData = com;
        }
        #endregion Constructor

        #region Functions
        public List<T1> PortList
        {
            get { return _Ports; }
        }

        public int Count
        {
            get
            {
                return _Ports.Count;
            }
        }

        public void Draw()
        {
            _Ports.ForEach(x => x.Draw());
        }

        public T1 GetPort(int index)
        {
            // An index at or past the end raises a port exception carrying the component's
            // definition path, the count and the index asked for.
            if (_Ports.Count <= index)
            {
                throw new DsPortIndexOutOfRangeException(_DsComponentData.DefinitionPath, _Ports.Count, index);
            }
            return _Ports[index];
        }

        public T1 GetPort(DsPortGuid guid)
        {
            // Returns null when no port matches.
            return _Ports.Find(x => x.PortGuid == guid);
        }

        public int IndexOf(DsPortGuid guid)
        {
            for (int i = 0; i < _Ports.Count; i++)
            {
                T1 port = this._Ports[i];
                if (port.PortGuid == guid)
                {
                    return i;
                }
            } // for i
            return -1;
        }

        public bool Contains(DsPortGuid guid)
        {
            return _Ports.Exists(x => x.PortGuid == guid);
        }

        public bool Contains(T1 port)
        {
            // Matches by comparing PortGuid values with ==, not by port instance.
            return _Ports.Exists(x => x.PortGuid == port.PortGuid);
        }

        /// <summary>
        /// Returns the first port in list order whose area contains the point, along with its
        /// index. On a miss, index is reset to 0, so callers must check the result before using it.
        /// </summary>
        public bool IsInArea(int x, int y, out int index)
        {
            index = 0;
            foreach (DsPort port in _Ports)
            {
                if (port.IsInArea(x, y))
                {
                    return true;
                }
                index++;
            }
            index = 0;
            return false;
        }

        public T1 FindByDefinitionName(string name)
        {
            // DsFromPort never sets DefinitionName, so from-ports are matched here only by a null
            // name.
            return _Ports.Find(x => x.DefinitionName == name);
        }

        public IEnumerator<T1> GetEnumerator()
        {
            return _Ports.GetEnumerator();
        }

        IEnumerator IEnumerable.GetEnumerator()
        {
            return _Ports.GetEnumerator();
        }
        #endregion Functions

        #region Internal Functions
        internal void Clear()
        {
            _Ports.Clear();
        }

        internal void Add(T1 port)
        {
            _Ports.Add(port);
        }

        internal void InsertPort(int index, T1 port)
        {
            _Ports.Insert(index, port);
        }

        internal void Remove(T1 port)
        {
            _Ports.Remove(port);
        }

        internal void RemovePortAt(int index)
        {
            _Ports.RemoveAt(index);
        }

        /// <summary>
        /// The default does nothing; the input and from collections override it.
        /// </summary>
        internal virtual void LayoutPorts(int x, int y, int width, int height)
        {
        }
        #endregion Internal Functions
    } // public class DsPortCollection<T1> : DsPortCollection_Ro<T1> where T1 : DsPort
}
