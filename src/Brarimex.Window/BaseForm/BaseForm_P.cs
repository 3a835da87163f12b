using System;
using Brarimex.Window.Core;

namespace Brarimex.Window.BaseForm
{
    /// <summary>
    /// Base of every presenter. Setting View calls OnViewSet, where a presenter wires itself to the view.
    /// </summary>
    public abstract class BaseForm_P<TView> : BaseForm_PI, IDisposable
        where TView : BaseForm_VI
    {
        private TView view;

        public TView View
        {
            get
            {
                return this.view;
            }
            set
            {
                this.view = value;
                this.OnViewSet();
            }
        }

        /// <summary>
        /// Called each time View is set. The base presenter has nothing of its own to wire.
        /// </summary>
        protected virtual void OnViewSet()
        {
        }

        /// <summary>
        /// Shows the view modally; the result is what the view was left with when it closed.
        /// </summary>
        public FormResult ShowModal()
        {
            return this.View.ShowModal();
        }

        /// <summary>
        /// Disposes the view too, so a presenter that builds its own view can be used in a using block.
        /// Disposing a view twice is harmless.
        /// </summary>
        public void Dispose()
        {
            var disposable = this.View as IDisposable;
            if (disposable != null) {
                disposable.Dispose();
            }
        }
    }
}
