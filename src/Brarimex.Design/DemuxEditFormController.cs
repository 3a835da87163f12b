/*
 * Presenter for the DEMUX edit dialog that copies the component's OutputDataLength into the view
 * on load and back on save. The view is initialised before the value is written to it, and the
 * base class calls Save only when the dialog was closed with an accepted OK.
 */
using Brarimex.Design.Component;
using Brarimex.Design.Component.Demux;
using Brarimex.Design.EditForm;

internal class DemuxEditFormController : DsEditForm_P<IOutputLengthEditForm, DsDemux>
{
    public DemuxEditFormController(DsDemux com)
        : base(com)
    {
    }

    public override void Load()
    {
        View.Initialize();
        View.OutputDataLength = Component.OutputDataLength;
    }

    public override void Save()
    {
        Component.OutputDataLength = View.OutputDataLength;
    }
}
