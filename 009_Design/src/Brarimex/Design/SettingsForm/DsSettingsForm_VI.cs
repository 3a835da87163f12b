using Brarimex.Design.EditForm;

namespace Brarimex.Design.SettingsForm
{
    /// <summary>
    /// What DsSettingsForm_P sees of a settings dialog: the same members as an edit dialog.
    /// </summary>
    public interface DsSettingsForm_VI : DsEditForm_VI
    {
    }
}
