/*
 * View contract carrying the two substring flags the presenter copies.
 */
using Brarimex.Design.EditForm;

namespace Brarimex.Component.StringEx {
    internal interface StSubString_VI : DsEditForm_VI {
        bool HasBeginIndex { get; set; }
        bool HasLength { get; set; }
    }
}
