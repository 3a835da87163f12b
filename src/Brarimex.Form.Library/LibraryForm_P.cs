/*
 * Builds the presenter for the component library child form, links it to its view, and fills the
 * view's tree with the plugin components. Create takes the plugin and component managers from the
 * editor context and attaches a new view. When the view is set, the presenter gives it a load
 * handler and a factory for component creation commands. On load, the view is initialized and then
 * the tree is filled from the plugin manager's component list. Each creation command calls the
 * component manager for one class name.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using System.Windows.Forms;
using Brarimex.Utility.Log;
using Brarimex.Window.BaseForm;
using Brarimex.Window.ChildForm;
using Brarimex.Window.ParentForm;
using System.Reflection;
using Brarimex.EditorDev;
using Brarimex.EditorDev.Manager;
using Brarimex.Design.Component.Base;
using Brarimex.Design.Container;
using System.Drawing;
using Brarimex.EditorDev.Command;
namespace Brarimex.Form.Library
{
    /// <summary>Presenter of the component library form</summary>
    public class LibraryForm_P : ChildForm_P<LibraryForm_VI>
    {
        /// <summary>
        /// Logger
        /// </summary>
        private static readonly Logger Logger = LogManager.GetLogger(MethodBase.GetCurrentMethod().DeclaringType);

        /// <summary>
        /// Whether the presenter has been initialized
        /// </summary>
        private bool isInitialized = false;

        /// <summary>
        /// Constructor
        /// </summary>
        /// <param name="parentForm_P">Parent form presenter</param>
        public LibraryForm_P(ParentForm_PI parentForm_P)
            : base(parentForm_P)
        {

        }

        /// <summary>
        /// Raised when the visibility of the form changes
        /// </summary>
        public override event Action<bool> Form_VisibleChanged
        {
            // The presenter keeps no handler list of its own, so subscribing and unsubscribing go
            // straight to the current View.
            add { View.Form_VisibleChanged += value; }
            remove { View.Form_VisibleChanged -= value; }
        }

        /// <summary>
        /// Plugin manager
        /// </summary>
        private Brarimex.EditorDev.Manager.PluginManager PluginManager
        {
            get;
            set;
        }

        /// <summary>
        /// Component manager
        /// </summary>
        private Brarimex.EditorDev.Manager.ComponentManager ComponentManager
        {
            get;
            set;
        }

        /// <summary>
        /// Creates the form
        /// </summary>
        /// <param name="parentForm_PI">Parent form presenter</param>
        /// <param name="context">Editor context</param>
        /// <returns>Child form presenter</returns>
        public static ChildForm_PI Create(ParentForm_PI parentForm_PI, DevContext context)
        {
            // Both managers are assigned before View. The handlers wired when the view is set read
            // them only when they run, so both must be set by then.
            LibraryForm_P presenter = new LibraryForm_P(parentForm_PI);
            LibraryForm_V view = new LibraryForm_V();
            presenter.PluginManager = context.PluginManager;
            presenter.ComponentManager = context.ComponentManager;
            presenter.View = view;

            return presenter;
        }

        /// <summary>
        /// Fills the component tree from the plugin component list
        /// </summary>
        public void UpdateComponentTree()
        {
            // Maps each category name to its (display name, class name) pairs, so that components
            // are grouped by category before any node is added.
            Dictionary<string, List<Tuple<string, string>>> categoryList = new Dictionary<string, List<Tuple<string, string>>>();

            foreach (DsComponentInfo info in PluginManager.ComponentInfoList.Values)
            {
                string fullName = info.FullName;
                // A full name is added only if it splits into exactly two parts. "Basic/Button"
                // goes under category "Basic" as "Button", while "Button" or "A/B/C" is skipped
                // silently.
                string[] items = fullName.Split('/');
                if (items.Length == 2)
                {
                    if (!categoryList.ContainsKey(items[0]))
                    {
                        List<Tuple<string, string>> componentList = new List<Tuple<string, string>>();
                        componentList.Add(new Tuple<string, string>(items[1], info.ClassName));
                        categoryList.Add(items[0], componentList);
                    }
                    else
                    {
                        categoryList[items[0]].Add(new Tuple<string, string>(items[1], info.ClassName));
                    }
                }


            }

            // Nodes are added only after the whole list is grouped, so each AddNode call gets the
            // category text as its parent.
            foreach (var category in categoryList)
            {
                foreach (var component in category.Value)
                {
                    View.AddNode(category.Key, component.Item1, component.Item2);
                }
            }
        }

        /// <summary>
        /// Called when the view is set
        /// </summary>
        protected override void OnViewSet()
        {
            // This guard makes sure the base setup and the handler wiring run only once, even if
            // the view is set more than once.
            if (isInitialized)
            {
                return;
            }
            isInitialized = true;

            base.OnViewSet();

            View.Form_Load = Form_Load;
            View.CreateComponentCreationCommand = CreateComponentCreationCommand;

        }

        /// <summary>
        /// Called when the form is loaded
        /// </summary>
        private void Form_Load()
        {
            try
            {
                Logger.BeginMethod(MethodBase.GetCurrentMethod());

                // The view is initialized before the tree is filled, so AddNode runs on a view
                // that is already set up.
                View.Initialize();

                UpdateComponentTree();

            }
            finally
            {
                // Because EndMethod is in finally, it is logged even when Initialize or
                // UpdateComponentTree throws.
                Logger.EndMethod(MethodBase.GetCurrentMethod());

            }
        }

        /// <summary>
        /// Builds a command bound to one class name. Each lambda captures className and reads
        /// ComponentManager only when the command calls it.
        /// </summary>
        private ComponentCreationCommand CreateComponentCreationCommand(string className)
        {
            // The new component's position comes from point.X and point.Y, and its name and parent
            // come from the caller.
            Func<Point, string, DsComponentImpl, DsComponentImpl> createFunc =
                (Point point, string newName, DsComponentImpl parent) =>
                {
                    return ComponentManager.CreateComponent(className, point.X, point.Y, newName, parent);
                };
            Func<string> getNameFunc = () =>
            {
                return ComponentManager.GetComponentName(className);
            };
            // Returns the string result of current.CanCreate(parent), so the command can check
            // whether current may be created under parent.
            Func<DsComponentImpl, DsComponentImpl, string> checker =
                (DsComponentImpl parent, DsComponentImpl current) =>
                {
                    return current.CanCreate(parent);
                };

            return new ComponentCreationCommand(createFunc, getNameFunc, checker);
        }
    }
}
