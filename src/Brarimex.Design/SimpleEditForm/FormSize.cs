namespace Brarimex.Design.SimpleEditForm
{
    /// <summary>
    /// Height of the description area of DsSimpleEditForm_V, chosen by how long the description is.
    /// </summary>
    public enum FormSize
    {
        /// <summary>One or two lines.</summary>
        Small,
        /// <summary>Five or six lines.</summary>
        Medium,
        /// <summary>80 pixels: three or four lines.</summary>
        Size080,
        /// <summary>A long text, e.g. the list of the n variables of an aggregate.</summary>
        TextArea_nVariable
    }
}
