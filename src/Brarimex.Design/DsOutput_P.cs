/*
 * Presenter for the output node's edit dialog: Load copies PortNumber into the view and Save
 * writes the edited value back.
 */
using Brarimex.Design.EditForm;
using Brarimex.Design.Component.Output;

internal class DsOutput_P : DsEditForm_P<IPortIndexEditForm, DsOutput>
{
    public DsOutput_P(DsOutput com) : base(com) { }

    public override void Load()
    {
        View.PortNumber = Component.PortNumber;

        View.Initialize();
    }

    public override void Save()
    {
        Component.PortNumber = View.PortNumber;
    }

    public override string Check()
    {
        return null;
    }
}
