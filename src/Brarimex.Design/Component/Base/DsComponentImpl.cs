using System;
using System.Collections.Generic;
using System.Diagnostics;
using System.Linq;
using System.Xml.Linq;
using Brarimex.Core.Message;
using Brarimex.Design.Connection;
using Brarimex.Design.Message;
using Brarimex.Design.Port.Input;
using Brarimex.Design.Port.Output;
using Brarimex.Task.Base;

namespace Brarimex.Design.Component.Base
{
    /// <summary>
    /// Base of every design component: its behaviour (settings, dialog, task) and its display part.
    /// The model half is Data (DsComponentData), which DsComponentCreationUtils sets.
    /// </summary>
    public abstract class DsComponentImpl : DsComponent, DsHasDetailInfoList
    {
        /// <summary>
        /// The character a definition name may not hold: it separates the names of a definition path.
        /// </summary>
        public const string InvalidDefinitionNameCharacter = "/";

        /// <summary>
        /// Name of the child element of the component's XML that holds DataToXElement().
        /// </summary>
        internal const string DataElementName = "Data";

        private DsComponentData mData;
        private DsComponentDisplayPart mDisplayPart;
        private bool mIsError;
        private string mElapsedTimeMs;

        protected DsComponentImpl()
        {
            this.mDisplayPart = new DsComponentDisplayPart(this);
        }

        #region Properties
        public DsComponentData Data
        {
            get { return this.mData; }
            internal set { this.mData = value; }
        }

        /// <summary>
        /// The display part: position, size and the shapes drawn on the canvas.
        /// </summary>
        internal DsComponentDisplayPart DisplayPart
        {
            get { return this.mDisplayPart; }
        }

        /// <summary>
        /// Read-only view of the display part, as the port shapes see it.
        /// </summary>
        internal DsComponentDisplayPart_Ro Shape
        {
            get { return this.mDisplayPart; }
        }

        /// <summary>
        /// Type name shown on the block and in the dialogs; the class name unless overridden.
        /// </summary>
        public virtual string TypeName
        {
            get { return this.GetType().Name; }
        }

        /// <summary>
        /// Width of a new block.
        /// </summary>
        public virtual int DefaultWidth
        {
            get { return DsComponentDisplayPart.DefaultWidth; }
        }

        public virtual bool IsInput
        {
            get { return false; }
        }

        public virtual bool IsOutput
        {
            get { return false; }
        }

        public virtual bool IsRootSystem
        {
            get { return false; }
        }

        public virtual bool IsSubSystem
        {
            get { return false; }
        }

        /// <summary>
        /// A job (root system) is copied and removed as a whole through the job list, not on the
        /// canvas.
        /// </summary>
        public bool CanCopy
        {
            get { return !this.IsRootSystem; }
        }

        public bool CanRemove
        {
            get { return !this.IsRootSystem; }
        }

        public virtual IEnumerable<DetailForm.DetailInfo> DetailInfoList
        {
            get
            {
                return new List<DetailForm.DetailInfo>
                {
                    new DetailForm.DetailInfo("名前", this.Data.DefinitionName),
                    new DetailForm.DetailInfo("種類", this.TypeName),
                };
            }
        }

        public DsComponentGuid ComponentGuid
        {
            get { return this.Data.ComponentGuid; }
        }

        public string DefinitionPath
        {
            get { return this.Data.DefinitionPath; }
        }

        public DsInputPortCollection InputPortCollection
        {
            get { return this.Data.InputPortCollection; }
        }

        public DsOutputPortCollection OutputPortCollection
        {
            get { return this.Data.OutputPortCollection; }
        }

        public IEnumerable<DsComponent> ChildComponentList
        {
            get { return this.Data.ChildComponentDataList.Select(x => x.Component); }
        }

        /// <summary>
        /// The connections leaving this component's output ports.
        /// </summary>
        public IEnumerable<DsDataConnection> OutputDataConnectionList
        {
            get { return this.OutputPortCollection.Where(x => x.DataConnection != null).Select(x => x.DataConnection); }
        }

        /// <summary>
        /// The connections drawn inside this component (for systems).
        /// </summary>
        public IEnumerable<DsDataConnection> ChildDataConnectionList
        {
            get { return this.Data.ChildDataConnectionList; }
        }

        public int Sequence
        {
            get { return this.Data.SequenceNumber.Number; }
        }

        public bool IsError
        {
            get { return this.mIsError; }
            set { this.mIsError = value; }
        }

        public string ElapsedTimeMs
        {
            get { return this.mElapsedTimeMs; }
            set { this.mElapsedTimeMs = value; }
        }

        /// <summary>
        /// Settings shared by all components (DsAppContext.ComponentParameter).
        /// </summary>
        public Dictionary<string, string> ComponentParameter
        {
            get { return DsAppContext.GetInstance().ComponentParameter; }
        }

        public int X
        {
            get { return this.DisplayPart.X; }
        }

        public int Y
        {
            get { return this.DisplayPart.Y; }
        }

        public int Width
        {
            get { return this.DisplayPart.Width; }
        }

        public int Height
        {
            get { return this.DisplayPart.Height; }
        }
        #endregion Properties

        #region Static
        public static bool IsValidDefinitionName(string name)
        {
            return !name.Contains(InvalidDefinitionNameCharacter);
        }

        /// <summary>
        /// Product version of the design assembly, written into every saved component.
        /// </summary>
        internal static readonly string CurrentVersion = FileVersionInfo.GetVersionInfo(typeof(DsComponentImpl).Assembly.Location).ProductVersion;
        #endregion Static

        #region Overridable
        /// <summary>
        /// Sets up a new component (its default ports and settings); runs after the component is
        /// linked to its parent.
        /// </summary>
        public abstract void Initialize();

        /// <summary>
        /// Restores the component's own settings from the elements DataToXElement wrote. The base
        /// component has no settings of its own.
        /// </summary>
        public virtual void Initialize(IEnumerable<XElement> data)
        {
        }

        /// <summary>
        /// The component's own settings as XML elements; none for the base component.
        /// </summary>
        public virtual IEnumerable<XElement> DataToXElement()
        {
            return Enumerable.Empty<XElement>();
        }

        /// <summary>
        /// Runs the component's dialog. Returns null when nothing changed, else the messages that
        /// describe the change. The base component has no dialog.
        /// </summary>
        public virtual BaseMessage DoubleClick()
        {
            return null;
        }

        /// <summary>
        /// Sets settings by name; the base component has none.
        /// </summary>
        public virtual void SetParameter(IDictionary<string, string> paramList)
        {
        }

        public abstract TsTask GetTask();

        /// <summary>
        /// Design-side hook run before the system's task executes; nothing to do by default.
        /// </summary>
        public virtual void InitializeExecution()
        {
        }

        /// <summary>
        /// Design-side hook run after the system's task executed; nothing to do by default.
        /// </summary>
        public virtual void FinalizeExecution()
        {
        }

        /// <summary>
        /// Runs after the component was loaded from XML: links it to its parent.
        /// </summary>
        public virtual void PostInitialize()
        {
            this.Data.PostInitialize();
        }

        /// <summary>
        /// Null when this component may be placed in <paramref name="parent"/>, else the reason it
        /// may not.
        /// </summary>
        public virtual string CanCreate(DsComponentImpl parent)
        {
            return null;
        }
        #endregion Overridable

        #region Functions
        /// <summary>
        /// A component saved by a newer version of the program than this one cannot run here.
        /// </summary>
        public bool CheckVersion()
        {
            Version saved;
            Version current;
            if (!Version.TryParse(this.Data.Version, out saved) || !Version.TryParse(CurrentVersion, out current))
            {
                return true;
            }
            return saved <= current;
        }

        public void Move(int x, int y)
        {
            this.DisplayPart.X = x;
            this.DisplayPart.Y = y;
            this.DisplayPart.UpdateLocationShape();
        }

        /// <summary>
        /// The component as XML: named with its class name, holding its model (name, position,
        /// ports) and, in the Data child, its own settings.
        /// </summary>
        public XElement GetXElement()
        {
            var e = this.Data.ToXElement(this.GetType().FullName);
            e.Add(new XElement(DataElementName, this.DataToXElement()));
            return e;
        }

        /// <summary>
        /// Restores the component from the XML GetXElement wrote.
        /// </summary>
        public void SetXElement(XElement e)
        {
            this.Data.SetXElement(e);
            this.Initialize(DsComponentData.DataFromXElement(e) ?? Enumerable.Empty<XElement>());
        }

        public void Dispose()
        {
            this.Data.Dispose();
            this.DisplayPart.Dispose();
        }
        #endregion Functions

        #region Protected
        /// <summary>
        /// The text drawn inside the block (its value or symbol).
        /// </summary>
        protected void InitializeTypeImage(string text)
        {
            this.DisplayPart.SetTypeText(text);
        }

        protected BaseMessage AddInputPort(string name)
        {
            var port = new DsInputPort(name);
            this.Data.AddChildLink(port);
            return new PortAddedMessage(this.ComponentGuid, port, this.InputPortCollection.Count - 1);
        }

        protected BaseMessage AddOutputPort(string name)
        {
            var port = new DsOutputPort(name);
            this.Data.AddChildLink(port);
            return new PortAddedMessage(this.ComponentGuid, port, this.OutputPortCollection.Count - 1);
        }

        protected BaseMessage InsertInputPort(int index, string name)
        {
            var port = new DsInputPort(name);
            this.Data.InsertInputPort(index, port);
            return new PortAddedMessage(this.ComponentGuid, port, index);
        }

        protected BaseMessage InsertOutputPort(int index, string name)
        {
            var port = new DsOutputPort(name);
            this.Data.InsertOutputPort(index, port);
            return new PortAddedMessage(this.ComponentGuid, port, index);
        }

        protected BaseMessage RemoveInputPort(int index)
        {
            var port = this.InputPortCollection.GetPort(index);
            var message = new PortRemovedMessage(this.ComponentGuid, port, index, port.DataConnection);
            this.Data.RemoveInputPort(index);
            return message;
        }

        protected BaseMessage RemoveOutputPort(int index)
        {
            var port = this.OutputPortCollection.GetPort(index);
            var message = new PortRemovedMessage(this.ComponentGuid, port, index, port.DataConnection);
            this.Data.RemoveOutputPort(index);
            return message;
        }
        #endregion Protected
    }
}
