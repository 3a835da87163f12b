using Brarimex.Design.EditForm;

namespace Brarimex.Design.SimpleEditForm
{
    /// <summary>
    /// View of the dialog of a component that has nothing to set: it shows the component's kind
    /// and a description.
    /// </summary>
    public interface DsSimpleEditForm_VI : DsEditForm_VI
    {
        FormSize FormSize { set; }

        string Title { set; }

        string DescriptionLabel { set; }
    }
}
