using Brarimex.Design.EditForm;

namespace Brarimex.Component.Math
{
    /// <summary>
    /// View contract of the random dialog. The numbers travel as text, so the presenter checks
    /// them and marks the field in error.
    /// </summary>
    internal interface StRandom_VI : DsEditForm_VI
    {
        string Length { get; set; }

        string MinValue { get; set; }

        string MaxValue { get; set; }

        MdRandom.RandomType RandomType { get; set; }

        void ClearError();

        void SetLengthError(string value);

        void SetMinValueError(string value);

        void SetMaxValueError(string value);
    }
}
