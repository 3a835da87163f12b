/*
 * Declares a view contract exposing an integer input length.
 */
using Brarimex.Design.EditForm;

namespace Brarimex.Component.StringEx {
    internal interface StFormat_VI : DsEditForm_VI {
        int InputLength { get; set; }
    }
}
