/*
 * Presenter that copies the component's begin-index and length flags into the view on Load and
 * copies the view's values back into the component on Save, which is how DoubleClick sees the
 * edited flags.
 */
using Brarimex.Design.EditForm;
using Brarimex.Utility.Cast;
using Brarimex.Utility.Xml;
using Brarimex.Window.BaseForm;
using Brarimex.Window.Core;

namespace Brarimex.Component.StringEx {
    internal class StSubString_P : DsEditForm_P<StSubString_VI, DsSubString> {
        public StSubString_P(DsSubString com)
            : base(com) {
        }

        public override void Load() {
            View.Initialize();
            View.HasBeginIndex = Component.HasBeginIndex;
            View.HasLength = Component.HasLength;
        }

        public override void Save() {
            Component.HasBeginIndex = View.HasBeginIndex;
            Component.HasLength = View.HasLength;
        }
    }
}
