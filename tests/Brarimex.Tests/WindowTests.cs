using System;
using Brarimex.Window.BaseForm;
using Brarimex.Window.ChildForm;
using Brarimex.Window.Core;
using Brarimex.Window.ParentForm;
using WeifenLuo.WinFormsUI.Docking;
using Xunit;

namespace Brarimex.Tests
{
    public class WindowTests
    {
        /// <summary>Accepts on load when told to, as an edit presenter does on OK; else closes like the window's X.</summary>
        private class DialogPresenter : BaseForm_P<BaseForm_V>
        {
            public bool Accept;
            public bool Saved;
            protected override void OnViewSet()
            {
                // Records at closing time whether the result was OK, so the test sees the value
                // the presenter saw.
                View.Form_FormClosing = () => { Saved = View.Result == FormResult.OK; return false; };
                View.Form_Load = () => {
                    if (Accept) {
                        View.Result = FormResult.OK;
                    }
                    // Closing from the load handler lets ShowModal return without any input.
                    View.CloseForm();
                };
            }
        }

        [Fact]
        public void ModalResultReachesPresenterAndClosingWithoutOneIsCancel()
        {
            using (var accepted = new DialogPresenter { Accept = true })
            using (var closed = new DialogPresenter()) {
                accepted.View = new BaseForm_V();
                closed.View = new BaseForm_V();
                Assert.Equal(FormResult.OK, accepted.ShowModal());
                Assert.True(accepted.Saved);
                // Closed without a result set, the dialog is expected to report Cancel, and the
                // closing handler must not see OK.
                Assert.Equal(FormResult.Cancel, closed.ShowModal());
                Assert.False(closed.Saved);
            }
        }

        private class Child : ChildForm_V
        {
            /// <summary>
            /// Sets State from DefaultState at construction, which is what the parent is expected
            /// to receive on Load.
            /// </summary>
            public Child() { State = DefaultState; }
            public override DockState DefaultState => DockState.DockLeft;
            public override string PersistString => "Test.Child";
        }

        private class ChildPresenter : ChildForm_P<Child>
        {
            public ChildPresenter(ParentForm_PI parent) : base(parent) { }
            /// <summary>
            /// Forwards subscriptions to the view's event, so handlers added on the presenter get
            /// the view's visibility changes.
            /// </summary>
            public override event Action<bool> Form_VisibleChanged
            {
                add { View.Form_VisibleChanged += value; }
                remove { View.Form_VisibleChanged -= value; }
            }
        }

        /// <summary>
        /// Stores the content and dock state passed to ShowChild instead of docking anything, so
        /// the test can inspect them.
        /// </summary>
        private class Parent : ParentForm_PI
        {
            public DockContent Content;
            public DockState State;
            public void ShowChild(DockContent dockContent, DockState dockState) { Content = dockContent; State = dockState; }
        }

        [Fact]
        public void ChildLoadDocksViewInParentInItsStateAndUnloadDisposesIt()
        {
            var parent = new Parent();
            var view = new Child();
            var presenter = new ChildPresenter(parent) { View = view };
            bool? visible = null;
            presenter.Form_VisibleChanged += v => visible = v;

            // Load is expected to pass this view and its DockLeft state to the parent's ShowChild.
            presenter.Load();
            Assert.Same(view, parent.Content);
            Assert.Equal(DockState.DockLeft, parent.State);

            // Showing the view must reach the presenter's handler with true.
            view.Show();
            Assert.True(visible);
            presenter.Unload();
            // Unload is expected to dispose the view.
            Assert.True(view.IsDisposed);
        }
    }
}
