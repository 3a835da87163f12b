/*
 * Holds the model of one design component and keeps its tree of links in step: its parent, its
 * child components, its input, output, repeat-source and repeat-destination ports, and its data
 * and sequence connections. Links are two-way. Setting a parent on a child calls the parent's
 * AddChildLink, which calls back into SetParentLink, and that second call stops because the link
 * already exists, so either side can start a link. Port add and remove calls are followed by
 * redraw calls on Component.DisplayPart, and most of them do not check DisplayPart for null.
 * ToXElement writes the state out. SetXElement reads it back but stores only the parent's guid,
 * and PostInitialize later turns that guid into a real parent link.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using System.Xml.Linq;
using Brarimex.Design.Connection;
using Brarimex.Design.Container;
using Brarimex.Design.Port;
using Brarimex.Design.Port.Base;
using Brarimex.Design.Port.From;
using Brarimex.Design.Port.Input;
using Brarimex.Design.Port.Output;
using Brarimex.Design.Port.To;
using Brarimex.Design.Utility;
using Brarimex.Utility.Collection;
using Brarimex.Utility.Link;
using Brarimex.Utility.Log;

namespace Brarimex.Design.Component.Base
{
    /// <summary>
    /// Each AddChildLink and RemoveChildLink overload returns true only when it changed something.
    /// It returns false for a duplicate add or for removing something not held, which is also what
    /// ends the two-way callbacks.
    /// </summary>
    public class DsComponentData : ParentLink<DsComponentData>, ChildLink<DsComponentData>, 
        ChildLink<DsInputPort>, ChildLink<DsOutputPort>, ChildLink<DsDataConnection>, ChildLink<DsToPort>, ChildLink<DsFromPort>, 
        ChildLink<DsSeqConnection>
    {
        private static readonly Logger logger = LogManager.GetLogger(System.Reflection.MethodInfo.GetCurrentMethod().DeclaringType);

        private DsCollection collection; // 親のコレクション
        private String definitionName; // 定義名
        /// <summary>
        /// Kept in step with ParentComponent by SetParentLink and UnsetParentLink. SetXElement sets
        /// it on its own and leaves ParentComponent empty until PostInitialize resolves it.
        /// DefinitionPath reads it to decide whether this component is a root.
        /// </summary>
        private DsComponentGuid parentComGuid; // 親の部品のGuid
        private DsComponentGuid componentGuid; // 本体の部品のGuid
        private DsSequenceNumberData sqNumber; // シーケンス番号
        private DsInputPortCollection inputPortCollection; // 子供の入力ポートリンクのリスト
        private DsOutputPortCollection outputPortCollection; // 子供の出力ポートリンクのリスト
        private DsFromPortCollection fromPortCollection; // 子供の繰り返し元ポートリンクのリスト
        private DsToPortCollection toPortCollection; // 子供の繰り返し先ポートリンクのリスト
        /// <summary>
        /// Data and sequence connections whose parent is this component; the add methods refuse an
        /// entry that is already listed.
        /// </summary>
        private DsDataConnectionCollection childDataConnectionList = new DsDataConnectionCollection(); // 子供のコネクタリスト
        private List<DsSeqConnection> childSeqConnectionList = new List<DsSeqConnection>(); // 子供のコネクタリスト
        private List<DsComponentData> childComponentDataList = new List<DsComponentData>(); // 子供のコンポーネント（部品）リスト
        private DsComponentData parentComponent; // 親の部品
        /// <summary>
        /// Hold the Component of each child whose IsInput or IsOutput is true; AddChildLink adds to
        /// them and RemoveChildLink takes them out.
        /// </summary>
        private DsComponentCollection ChildInputCollection = new DsComponentCollection(); // 子供の入力部品リスト
        private DsComponentCollection ChildOutputCollection = new DsComponentCollection(); // 子供の出力部品リスト
        private DsComponentImpl component; // 現在の部品の実体
        private String version; // バージョン番号
        private String assemblyVersion;

        /// <summary>
        /// The collection is kept for guid lookups in DefinitionPath and PostInitialize and for
        /// removal in Dispose. The port collections are built with this object as owner, and the
        /// guid is left unset here.
        /// </summary>
        public DsComponentData(DsCollection collection, DsComponentImpl com)
        {
            this.collection = collection;
            this.sqNumber = new DsSequenceNumberData();
            this.Component = com;
            InputPortCollection = new DsInputPortCollection(this);
            OutputPortCollection = new DsOutputPortCollection(this);
            FromPortCollection = new DsFromPortCollection(this);
            ToPortCollection = new DsToPortCollection(this);
        }

        /// <summary>
        /// Same as the two-argument constructor, but assigns the guid after the port collections
        /// exist.
        /// </summary>
        public DsComponentData(DsCollection collection, DsComponentImpl com, DsComponentGuid guid) :
            this(collection, com)
        {
            ComponentGuid = guid;
        }

        /// <summary>
        /// 本体の部品のGuid
        /// </summary>
        public DsComponentGuid ComponentGuid
        {
            get
            {
                return componentGuid;
            }
            internal set
            {
                componentGuid = value;
            }
        }
        /// <summary>
        /// このコンポーネントの順番付け情報
        /// </summary>
        public DsSequenceNumberData SequenceNumber
        {
            set
            {
                sqNumber = value;
                // Among the setters, only this one guards against a missing DisplayPart, so a
                // sequence number can be assigned before a display part exists.
                if (Component.DisplayPart != null)
                {
                    Component.DisplayPart.UpdateSequenceNumberShape();
                }
            }
            get
            {
                return sqNumber;
            }
        }
        /// <summary>
        /// 定義している定義名
        /// </summary>
        public String DefinitionName
        {
            set
            {
                this.definitionName = value;
                // Unlike SequenceNumber, this refreshes DisplayPart without a null check, so
                // DisplayPart must exist before the name is set.
                Component.DisplayPart.UpdateDefinitionName();
            }
            get
            {
                return definitionName;
            }
        }
        /// <summary>
        /// 定義経路
        /// </summary>
        public String DefinitionPath
        {
            get
            {
                // A component with no parent guid is a root, and its path is just its name.
                if (parentComGuid == null)
                {
                    return this.DefinitionName;
                }
                // The path is built recursively through the parent's DefinitionPath. For a parent
                // whose path is Main and a child named Sub, the result is Main/Sub.
                DsComponentImpl parentCom = collection.ComponentCollection.FindByGuid(parentComGuid);
                return parentCom.DefinitionPath + '/' + this.DefinitionName;
            }
        }
        /// <summary>
        /// 子供の入力ポートリスト
        /// </summary>
        public DsInputPortCollection InputPortCollection
        {
            private set { inputPortCollection = value; }
            get { return inputPortCollection; }
        }
        /// <summary>
        /// 子供の出力ポートリスト
        /// </summary>
        public DsOutputPortCollection OutputPortCollection
        {
            private set { outputPortCollection = value; }
            get { return outputPortCollection; }
        }
        /// <summary>
        /// 子供の繰り返し元ポートリスト
        /// </summary>
        public DsFromPortCollection FromPortCollection
        {
            private set { fromPortCollection = value; }
            get { return fromPortCollection; }
        }
        /// <summary>
        /// 子供の繰り返し先ポートリスト
        /// </summary>
        public DsToPortCollection ToPortCollection
        {
            private set { toPortCollection = value; }
            get { return toPortCollection; }
        }
        /// <summary>
        /// 子供の（データの）コネクタリスト
        /// </summary>
        public DsDataConnectionCollection ChildDataConnectionList
        {
            get { return childDataConnectionList; }
        }
        /// <summary>
        /// 子供の（シーケンス用の）コネクタリスト
        /// </summary>
        public IEnumerable<DsSeqConnection> ChildSeqConnectionList
        {
            get { return childSeqConnectionList; }
        }
        /// <summary>
        /// 子供のコンポーネントリスト
        /// </summary>
        public IEnumerable<DsComponentData> ChildComponentDataList
        {
            get { return childComponentDataList; }
        }
        /// <summary>
        /// 子供の入力コンポーネントリスト
        /// </summary>
        public DsComponentCollection ChildInputList
        {
            get { return ChildInputCollection; }
        }
        /// <summary>
        /// 子供の出力コンポーネントリスト
        /// </summary>
        public DsComponentCollection ChildOutputList
        {
            get { return ChildOutputCollection; }
        }
        /// <summary>
        /// 親コンポーネント
        /// </summary>
        public DsComponentData ParentComponent
        {
            // Assigning this directly leaves parentComGuid unchanged; SetParentLink and
            // UnsetParentLink update both.
            internal set { parentComponent = value; }
            get { return parentComponent; }
        }
        /// <summary>
        /// 自分自身のコンポーネント
        /// </summary>
        public DsComponentImpl Component
        {
            set
            {
                component = value;
            }
            get
            {
                return component;
            }
        }
        /// <summary>
        /// When we save this file, the version of the IDE.
        /// </summary>
        public String Version
        {
            set
            {
                version = value;
            }
            get
            {
                return version;
            }
        }
        /// <summary>
        /// When we save this file, the version of application's assembly.
        /// </summary>
        public String AssemblyVersion
        {
            set
            {
                assemblyVersion = value;
            }
            get
            {
                return assemblyVersion;
            }
        }

        internal string PositionString
        {
            get
            {
                // Encodes the display part's X and Y through LocationTagValue, and SetXElement
                // decodes the same form with the string constructor.
                var loc = new LocationTagValue(Component.DisplayPart.X, Component.DisplayPart.Y);
                return loc.StringValue;
            }
        }

        /// <summary>
        /// <paramref name="nameList"/>に含まれない新しい名前を<paramref name="name"/>を
        /// 基に決定する．
        /// </summary>
        /// <param name="name">名前</param>
        /// <param name="nameList">あってはいけない名前リスト</param>
        /// <returns>決まった名前</returns>
        public static String GenerateNewName(String name, IEnumerable<String> nameList)
        {
            // The names are copied to a list once, so the loop does not enumerate the source again
            // on each round; a null nameList throws here.
            List<String> nameL = nameList.ToList<string>();
            var s = name;
            var i = 1;
            // Tries name first, then name followed by 1, 2, 3 and so on. With name A and taken
            // names A and A1, the loop tests A, then A1, and returns A2. An empty list returns
            // name unchanged.
            while (true)
            {
                if (!nameL.Contains(s))
                {
                    break;
                }
                s = name + i.ToString();
                i++;
            }
            return s;
        }

        /// <summary>
        /// Get the child elements of the component list element of <paramref name="e"/>
        /// </summary>
        /// <param name="e">XElement contains application state</param>
        /// <returns>XElement list</returns>
        public static IEnumerable<XElement> DataFromXElement(XElement e)
        {
            var s = e.Element(DsComponentImpl.DataElementName);
            // Returns null, not an empty sequence, when the data element is missing, so callers
            // must check for null.
            if (s == null)
            {
                return null;
            }
            return s.Elements();
        }

        /// <summary>
        /// Sets up a new component with one empty-named repeat-source port, one repeat-destination
        /// port and a sequence number of -1. The first added input or output port removes the
        /// matching repeat port. The parent link is made after the name is set, so a name clash
        /// among siblings is renamed by the parent's AddChildLink. Geometry is then applied, and
        /// the location and sequence number shapes are redrawn.
        /// </summary>
        public void Initialize(int x, int y, int width, int height, String definitionName, DsComponentData parentComData)
        {
            AddChildLink(new DsFromPort(""));
            AddChildLink(new DsToPort(""));
            SequenceNumber = new DsSequenceNumberData(-1);
            DefinitionName = definitionName;
            SetParentLink(parentComData);

            Component.DisplayPart.Width = width;
            Component.DisplayPart.Height = height;
            Component.DisplayPart.X = x;
            Component.DisplayPart.Y = y;
            Component.DisplayPart.UpdateLocationShape();
            Component.DisplayPart.UpdateSequenceNumberShape();
        }

        /// <summary>
        /// Meant to run after SetXElement, once the parent exists in the collection. It looks up
        /// the stored parent guid and makes the two-way link, and if the lookup finds nothing, no
        /// link is made.
        /// </summary>
        public void PostInitialize()
        {
            DsComponentImpl com = collection.ComponentCollection.FindByGuid(parentComGuid);
            if (com != null)
            {
                SetParentLink(com.Data);
            }
        }

        /// <summary>
        /// 担当している（部品本体を消去する場合を除く）すべてのオブジェクトを消去する．
        /// </summary>
        public void Dispose()
        {
            // Unlinking from the parent first removes this component from the parent's child list,
            // along with the input or output port the parent made for it.
            UnsetParentLink(ParentComponent);
            // Each port loop runs from the last index down, so removing an entry does not shift
            // the indices still to visit. RemoveChildLinkForMultiplePort disposes each removed
            // port.
            for (var i = InputPortCollection.Count - 1; i >= 0; i--)
            {
                var port = InputPortCollection.GetPort(i);
                RemoveChildLink(port);
            }
            for (var j = OutputPortCollection.Count - 1; j >= 0; j--)
            {
                var port = OutputPortCollection.GetPort(j);
                RemoveChildLink(port);
            }
            for (var k = FromPortCollection.Count - 1; k >= 0; k--)
            {
                var port = FromPortCollection.GetPort(k);
                RemoveChildLink(port);
            }
            for (var l = ToPortCollection.Count - 1; l >= 0; l--)
            {
                var port = ToPortCollection.GetPort(l);
                RemoveChildLink(port);
            }
            // Child components are only unlinked here; Dispose is not called on them.
            for (var i = childComponentDataList.Count - 1; i >= 0; i--)
            {
                RemoveChildLink(childComponentDataList[i]);
            }
            // Removal from the owning collection comes last, after the parent, port and child
            // links are cleared.
            collection.Remove(this);
        }

        /// <summary>
        /// Returns false when parentCom is already the parent, which ends the call back from the
        /// parent's AddChildLink. A different existing parent is unlinked first, so a component has
        /// at most one parent. Passing null clears the link and still returns true.
        /// </summary>
        public bool SetParentLink(DsComponentData parentCom)
        {
            if (ParentComponent != null)
            {
                if (ParentComponent.Equals(parentCom))
                {
                    return false;
                }
                else
                {
                    UnsetParentLink(ParentComponent);
                }
            }
            ParentComponent = parentCom;
            if (ParentComponent == null)
            {
                parentComGuid = null;
            }
            else
            {
                // The guid is stored beside the reference because DefinitionPath and
                // PostInitialize look the parent up by guid.
                parentComGuid = ParentComponent.ComponentGuid;
            }
            if (ParentComponent != null)
            {
                // Called after the fields are set, so the parent's call back into SetParentLink
                // sees the link as already made and returns false.
                ParentComponent.AddChildLink(this);
            }
            return true;
        }

        /// <summary>
        /// Detaches from whatever parent is currently set. The fields are cleared before calling
        /// the parent's RemoveChildLink, so that method's own UnsetParentLink call finds no parent
        /// and returns false.
        /// </summary>
        public bool UnsetParentLink(DsComponentData parentCom)
        {
            if (ParentComponent != null)
            {
                var t = ParentComponent;
                ParentComponent = null;
                parentComGuid = null;
                t.RemoveChildLink(this);
                return true;
            }
            else
            {
                return false;
            }
        }

        public bool AddChildLink(DsInputPort port)
        {
            // Adding an input port removes the first repeat-source port, if there is one, before
            // the input port is added.
            if (FromPortCollection.Count > 0)
            {
                var fp = FromPortCollection.GetPort(0);
                RemoveChildLink(fp);
            }
            var temp = AddChildLinkForMultiplePort(InputPortCollection, port);
            // Shapes are redrawn only when the port was actually added.
            if (temp)
            {
                Component.DisplayPart.UpdateInputPortShape();
                Component.DisplayPart.UpdateShape();
            }
            return temp;
        }

        public bool RemoveChildLink(DsInputPort port)
        {
            bool t = RemoveChildLinkForMultiplePort(InputPortCollection, port);
            if (t)
            {
                Component.DisplayPart.UpdateInputPortShape();
                Component.DisplayPart.UpdateShape();
            }
            return t;
        }

        /// <summary>
        /// Removes by position: the port at index is fetched and then removed by instance, which
        /// disposes it.
        /// </summary>
        public bool RemoveInputPort(int index)
        {
            var t = RemoveChildLinkForMultiplePort(InputPortCollection, index);
            if (t)
            {
                Component.DisplayPart.UpdateInputPortShape();
                Component.DisplayPart.UpdateShape();
            }
            return t;
        }

        public bool AddChildLink(DsOutputPort port)
        {
            // Mirrors the input case: the first repeat-destination port, if any, is removed before
            // an output port is added.
            if (ToPortCollection.Count > 0)
            {
                var tp = ToPortCollection.GetPort(0);
                RemoveChildLink(tp);
            }
            var temp = AddChildLinkForMultiplePort(OutputPortCollection, port);
            if (temp)
            {
                Component.DisplayPart.UpdateOutputPortShape();
                Component.DisplayPart.UpdateShape();
            }
            return temp;
        }

        /// <summary>
        /// Same as AddChildLink for input ports, but places the port at index through the
        /// collection's InsertPort.
        /// </summary>
        public bool InsertInputPort(int index, DsInputPort port)
        {
            if (FromPortCollection.Count > 0)
            {
                var fp = FromPortCollection.GetPort(0);
                RemoveChildLink(fp);
            }
            var temp = InsertPort(InputPortCollection, index, port);
            if (temp)
            {
                Component.DisplayPart.UpdateInputPortShape();
                Component.DisplayPart.UpdateShape();
            }
            return temp;
        }

        public bool RemoveChildLink(DsOutputPort port)
        {
            var temp = RemoveChildLinkForMultiplePort(OutputPortCollection, port);
            if (temp)
            {
                Component.DisplayPart.UpdateOutputPortShape();
                Component.DisplayPart.UpdateShape();
            }
            return temp;
        }

        public bool RemoveOutputPort(int index)
        {
            var t = RemoveChildLinkForMultiplePort(OutputPortCollection, index);
            if (t)
            {
                Component.DisplayPart.UpdateOutputPortShape();
                Component.DisplayPart.UpdateShape();
            }
            return t;
        }

        public bool InsertOutputPort(int index, DsOutputPort port)
        {
            if (ToPortCollection.Count > 0)
            {
                var tp = ToPortCollection.GetPort(0);
                RemoveChildLink(tp);
            }
            var temp = InsertPort(OutputPortCollection, index, port);
            if (temp)
            {
                Component.DisplayPart.UpdateOutputPortShape();
                Component.DisplayPart.UpdateShape();
            }
            return temp;
        }

        public bool AddChildLink(DsFromPort port)
        {
            var temp = AddChildLinkForMultiplePort(FromPortCollection, port);
            // Unlike the input and output cases, the shape is redrawn even when the add was
            // refused as a duplicate.
            Component.DisplayPart.UpdateRepeatSourcePortShape();
            return temp;
        }

        public bool RemoveChildLink(DsFromPort port)
        {
            var temp = RemoveChildLinkForMultiplePort(FromPortCollection, port);
            Component.DisplayPart.UpdateRepeatSourcePortShape();
            return temp;
        }

        public bool AddChildLink(DsToPort port)
        {
            var temp = AddChildLinkForMultiplePort(ToPortCollection, port);
            Component.DisplayPart.UpdateRepeatDestinationPortShape();
            return temp;
        }

        public bool RemoveChildLink(DsToPort port)
        {
            var temp = RemoveChildLinkForMultiplePort(ToPortCollection, port);
            Component.DisplayPart.UpdateRepeatDestinationPortShape();
            return temp;
        }

        public bool AddChildLink(DsDataConnection dataCon)
        {
            // The connection is listed before SetParentLink is called on it, so a call back into
            // this method would find it already present and return false.
            if(childDataConnectionList.Contains(dataCon))
            {
                return false;
            }
            else
            {
                childDataConnectionList.Add(dataCon);
                dataCon.SetParentLink(this);
                return true;
            }
        }

        public bool RemoveChildLink(DsDataConnection dataCon)
        {
            if(!childDataConnectionList.Contains(dataCon))
            {
                return false;
            }
            else
            {
                childDataConnectionList.Remove(dataCon);
                dataCon.UnsetParentLink(this);
                return true;
            }
        }

        public bool AddChildLink(DsSeqConnection seqCon)
        {
            if (childSeqConnectionList.Contains(seqCon))
            {
                return false;
            }
            else
            {
                childSeqConnectionList.Add(seqCon);
                seqCon.SetParentLink(this);
                return true;
            }
        }

        public bool RemoveChildLink(DsSeqConnection seqCon)
        {
            if (!childSeqConnectionList.Contains(seqCon))
            {
                return false;
            }
            else
            {
                // Logs the full path of the connection while it is still listed, before it is
                // unlinked.
                logger.Debug(DefinitionPath + '/' + seqCon.DefinitionName);
                childSeqConnectionList.Remove(seqCon);

                seqCon.UnsetParentLink(this);
                return true;
            }
        }

        /// <summary>
        /// Adding a child may rename it, and for an input or output child it also creates a
        /// matching port on this component.
        /// </summary>
        public bool AddChildLink(DsComponentData com)
        {
            if (childComponentDataList.Contains(com))
            {
                return false;
            }
            else
            {
                //コンポーネントの定義名はここで変更
                if (childComponentDataList.Exists
                    (
                        t => com.DefinitionName.Equals(t.DefinitionName)
                    )
                )
                {
                    // Renaming happens only on a clash. GenerateNewName then picks the first free
                    // name, so a child named In among siblings In and In1 becomes In2.
                    com.DefinitionName = GenerateNewName(
                        com.DefinitionName,
                        childComponentDataList.Select<DsComponentData, String>(t => t.DefinitionName)
                    );
                }

                // The child is listed before SetParentLink, so the child's call back into this
                // method returns false instead of adding it twice.
                childComponentDataList.Add(com);
                com.SetParentLink(this);
                if (com.Component.IsInput)
                {
                    ChildInputCollection.Add(com.Component);
                    // The new port takes the child's guid and the child's current name.
                    // RemoveChildLink later finds the port again by that name.
                    AddChildLink(new DsInputPort(new DsInputPortGuid(new DsPortGuid(com.ComponentGuid.Guid)), com.DefinitionName));
                }
                if (com.Component.IsOutput)
                {
                    ChildOutputCollection.Add(com.Component);
                    AddChildLink(new DsOutputPort(new DsOutputPortGuid(new DsPortGuid(com.ComponentGuid.Guid)), com.DefinitionName));
                }
                return true;
            }
        }

        /// <summary>
        /// Undoes AddChildLink: it drops the child from every list, unlinks it, and removes the
        /// port that carries its definition name.
        /// </summary>
        public bool RemoveChildLink(DsComponentData data)
        {
            if(!childComponentDataList.Contains(data))
            {
                return false;
            }
            else
            {
                // Logged before unlinking, while the child's DefinitionPath still includes its
                // parent.
                logger.Debug(DefinitionPath + '/' + data.DefinitionPath);
                ChildInputCollection.Remove(data.Component);
                ChildOutputCollection.Remove(data.Component);
                childComponentDataList.Remove(data);
                data.UnsetParentLink(this);
                if (data.Component.IsInput)
                {
                    // The port is found by name, so it must still carry the child's definition
                    // name; if nothing matches, no port is removed.
                    var port = InputPortCollection.FindByDefinitionName(data.DefinitionName);
                    if (port != null)
                    {
                        RemoveChildLink(port);
                    }
                }
                if (data.Component.IsOutput)
                {
                    var port = OutputPortCollection.FindByDefinitionName(data.DefinitionName);
                    if (port != null)
                    {
                        RemoveChildLink(port);
                    }
                }
                return true;
            }
        }

        /// <summary>
        /// Shared add step for all four port kinds. A port already in the collection is refused;
        /// otherwise it is appended and told that this component is its parent.
        /// </summary>
        private bool AddChildLinkForMultiplePort<T>(DsPortCollection<T> collection, T port)
            where T : DsPort, ParentLink<DsComponentData>
        {
            if (collection.Contains(port))
            {
                return false;
            }
            else
            {
                collection.Add(port);
                port.SetParentLink(this);
                return true;
            }
        }

        /// <summary>
        /// Shared remove step: the port is taken out and disposed, and its parent link is not unset
        /// here.
        /// </summary>
        private bool RemoveChildLinkForMultiplePort<T>(DsPortCollection<T> collection, T port)
            where T : DsPort, ParentLink<DsComponentData>
        {
            if (!collection.Contains(port))
            {
                return false;
            }
            collection.Remove(port);
            port.Dispose();
            return true;
        }

        /// <summary>
        /// Works like AddChildLinkForMultiplePort, but inserts at index instead of appending.
        /// </summary>
        private bool InsertPort<T>(DsPortCollection<T> collection, int index, T port)
            where T : DsPort, ParentLink<DsComponentData>
        {
            if (collection.Contains(port))
            {
                return false;
            }
            else
            {
                collection.InsertPort(index, port);
                port.SetParentLink(this);
                return true;
            }
        }

        private bool RemoveChildLinkForMultiplePort<T>(DsPortCollection<T> collection, int index)
            where T : DsPort, ParentLink<DsComponentData>
        {
            // Looks the port up by index and hands it to the instance overload, which does the
            // removal and disposal.
            var port = collection.GetPort(index);
            return RemoveChildLinkForMultiplePort<T>(collection, port);
        }

        /// <summary>
        /// Reorders the input ports to the given guid order. It then redraws the port shapes and
        /// passes the input children to the display part for their shapes.
        /// </summary>
        public void SortInputPort(IEnumerable<DsInputPortGuid> guidList)
        {
            InputPortCollection.ReorderByGuids(guidList);
            Component.DisplayPart.UpdateInputPortShape();
            Component.DisplayPart.UpdateInputComponentShape(childComponentDataList.FindAll(p => p.Component.IsInput));
        }

        public void SortOutputPort(IEnumerable<DsOutputPortGuid> guidList)
        {
            OutputPortCollection.ReorderByGuids(guidList);
            Component.DisplayPart.UpdateOutputPortShape();
            Component.DisplayPart.UpdateOutputComponentShape(childComponentDataList.FindAll(p => p.Component.IsOutput));
        }

        /// <summary>
        /// Redraws without reordering; the child list is filtered on IsInput on each call.
        /// </summary>
        public void UpdateInputPortShape()
        {
            Component.DisplayPart.UpdateInputPortShape();
            Component.DisplayPart.UpdateInputComponentShape(childComponentDataList.FindAll(p => p.Component.IsInput));
        }

        public void UpdateOutputPortShape()
        {
            Component.DisplayPart.UpdateOutputPortShape();
            Component.DisplayPart.UpdateOutputComponentShape(childComponentDataList.FindAll(p => p.Component.IsOutput)
            );
        }

        /// <summary>
        /// Builds the saved form. A root component writes Guid.Empty as its parent id, which
        /// SetXElement reads back as no parent.
        /// </summary>
        internal XElement ToXElement(string name)
        {
            String parentId;
            if (ParentComponent != null)
            {
                parentId = ParentComponent.ComponentGuid.ToString();
            }
            else
            {
                Guid g = Guid.Empty;
                parentId = g.ToString();
            }
            var com = new ComponentElementBuilder(
                parentId,
                ComponentGuid.Guid.ToString(),
                DefinitionName,
                PositionString,
                Component.DisplayPart.Size,
                SequenceNumber.StringValue,
                Version
                );
            var port = new ComponentXmlWriter(
                InputPortCollection,
                OutputPortCollection,
                FromPortCollection,
                ToPortCollection
                );
            XElement r = new XElement(name);
            // The component fields go into the element first, then the port elements, each in the
            // order its builder returns them.
            com.Create().ToList().ForEach(t => r.Add(t));
            port.Create().ToList().ForEach(t => r.Add(t));
            return r;
        }

        /// <summary>
        /// Returns true only when both an unconnected input port and an unconnected output port are
        /// found. The output search is skipped when the input search fails.
        /// </summary>
        internal bool TryGetPortIndices(out int i, out int o)
        {
            i = -1;
            o = -1;
            if (!InputPortCollection.FindFirstUnconnected(out i))
            {
                return false;
            }
            if (!OutputPortCollection.FindFirstUnconnectedIndex(out o))
            {
                return false;
            }
            return true;
        }

        /// <summary>
        /// Makes the input ports match iis, matched by PortGuid. r holds incoming ports with no
        /// current match, u holds current ports with no incoming match, and a holds incoming ports
        /// that match a current one. For example, current A, B and incoming B2, C, where B2 has B's
        /// guid, gives r = C, u = A and a = B2.
        /// </summary>
        internal void SetInputPorts(IEnumerable<DsInputPort> iis)
        {
            if (iis == null)
            {
                return;
            }
            var cEx = new EqualityCompareSelector<DsInputPort, DsPortGuid>(n => n.PortGuid);
            List<DsInputPort> r = (
                from n in iis
                select n
                ).Except(
                from n in InputPortCollection
                select n, cEx).ToList();
            List<DsInputPort> u = (
                from n in InputPortCollection
                select n
                ).Except(
                from n in iis
                select n, cEx).ToList();
            List<DsInputPort> a = (
                from n in iis
                select n
                ).Intersect(
                from n in InputPortCollection
                select n, cEx).ToList();
            // Stale ports are removed and disposed, and new ones are added through AddChildLink,
            // so each addition also drops the first repeat-source port. Incoming duplicates only
            // have their shapes disposed, and the existing instance is kept.
            u.ForEach(n => RemoveChildLink(n));
            r.ForEach(n => AddChildLink(n));
            a.ForEach(n => n.DisposeShape());
            // The collection is rebuilt in the order of iis from the instances now held, so the
            // example ends as B, C with the original B object.
            List<DsInputPort> old = new List<DsInputPort>(InputPortCollection);
            InputPortCollection.Clear();
            foreach (DsInputPort ip in iis)
            {
                DsInputPort p = old.Find(n => n.PortGuid == ip.PortGuid);
                InputPortCollection.Add(p);
            }
            return;
        }

        /// <summary>
        /// Same reconciliation and reordering as SetInputPorts, applied to output ports; each
        /// addition drops the first repeat-destination port.
        /// </summary>
        internal void SetOutputPorts(IEnumerable<DsOutputPort> oos)
        {
            if (oos == null)
            {
                return;
            }
            var cEx = new EqualityCompareSelector<DsOutputPort, DsPortGuid>(n => n.PortGuid);
            List<DsOutputPort> r = (
                from n in oos
                select n
                ).Except(
                from n in OutputPortCollection
                select n, cEx).ToList();
            List<DsOutputPort> u = (
                from n in OutputPortCollection
                select n
                ).Except(
                from n in oos
                select n, cEx).ToList();
            List<DsOutputPort> a = (
                from n in oos
                select n
                ).Intersect(
                from n in OutputPortCollection
                select n, cEx).ToList();
            u.ForEach(n => RemoveChildLink(n));
            r.ForEach(n => AddChildLink(n));
            a.ForEach(n => n.DisposeShape());
            List<DsOutputPort> old = new List<DsOutputPort>(OutputPortCollection);
            OutputPortCollection.Clear();
            foreach (DsOutputPort op in oos)
            {
                DsOutputPort p = old.Find(n => n.PortGuid == op.PortGuid);
                OutputPortCollection.Add(p);
            }
        }

        /// <summary>
        /// Adds and removes repeat-source ports to match fps by PortGuid, removing first. Ports
        /// present on both sides are left as they are, and the order is not rebuilt.
        /// </summary>
        internal void SetFromPorts(IEnumerable<DsFromPort> fps)
        {
            if (fps == null)
            {
                return;
            }
            var cEx = new EqualityCompareSelector<DsFromPort, DsPortGuid>(n => n.PortGuid);
            List<DsFromPort> o = (
                from n in FromPortCollection
                select n
                ).Except(
                from n in fps
                select n, cEx).ToList();
            List<DsFromPort> n1 = (
                from n in fps
                select n
                ).Except(
                from n in FromPortCollection
                select n, cEx).ToList();
            o.ForEach(n => RemoveChildLink(n));
            n1.ForEach(n => AddChildLink(n));
        }

        /// <summary>
        /// Same as SetFromPorts, for repeat-destination ports.
        /// </summary>
        internal void SetToPorts(IEnumerable<DsToPort> tps)
        {
            if (tps == null)
            {
                return;
            }
            var cEx = new EqualityCompareSelector<DsToPort, DsPortGuid>(n => n.PortGuid);
            List<DsToPort> o = (
                from n in ToPortCollection
                select n
                ).Except(
                from n in tps
                select n, cEx).ToList();
            List<DsToPort> n1 = (
                from n in tps
                select n
                ).Except(
                from n in ToPortCollection
                select n, cEx).ToList();
            o.ForEach(n => RemoveChildLink(n));
            n1.ForEach(n => AddChildLink(n));
        }

        /// <summary>
        /// Loads state from a saved element, the reverse of ToXElement. Ports are reconciled first,
        /// then the name, guid, size, location, sequence number and version are set. The parent is
        /// recorded only as a guid, so PostInitialize must run afterwards to make the actual link.
        /// </summary>
        internal void SetXElement(XElement e)
        {
            string defName, gui, loc, size, sqNum, pGui, ver;
            IEnumerable<DsInputPort> ip;
            IEnumerable<DsOutputPort> op;
            IEnumerable<DsFromPort> fp;
            IEnumerable<DsToPort> tp;
            var com = new DsComponentXElement(e);
            var port = new XmlElementWrapper(e);
            com.GetValue(out defName, out gui, out loc, out size, out sqNum, out pGui, out ver);
            port.GetValue(out ip, out op, out fp, out tp);
            SetInputPorts(ip);
            SetOutputPorts(op);
            SetFromPorts(fp);
            SetToPorts(tp);
            var nowSize = DsConvertUtils.ConvertStringToSize(size);
            LocationTagValue lo = new LocationTagValue(loc);
            DefinitionName = defName;
            // new Guid throws if the stored text is not a valid guid.
            ComponentGuid = new DsComponentGuid(new Guid(gui));
            Component.DisplayPart.Width = nowSize.Width;
            Component.DisplayPart.Height = nowSize.Height;
            Component.DisplayPart.X = lo.X;
            Component.DisplayPart.Y = lo.Y;
            SequenceNumber = new DsSequenceNumberData(sqNum);
            Version = ver;
            // A missing parent id and Guid.Empty both mean no parent.
            if (String.IsNullOrEmpty(pGui) || new Guid(pGui) == Guid.Empty)
            {
                parentComGuid = null;
            }
            else
            {
                parentComGuid = new DsComponentGuid(new Guid(pGui));
            }
            // Only the location shape is redrawn here, because the DefinitionName and
            // SequenceNumber setters have already refreshed their own shapes.
            Component.DisplayPart.UpdateLocationShape();
        }
    }
}
