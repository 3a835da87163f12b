/*
 * Presenter for the input-count dialog. Load initializes the view and fills it with the title,
 * help text and the component's current count. Save writes the view's count back into the
 * component.
 */
using System;

using Brarimex.Design.EditForm;

namespace Brarimex.Component.Math
{
    class StMathOperator_P : DsEditForm_P<StMathOperator_VI, DsMathOperator>
    {
        private string title;
        private string description;

        public StMathOperator_P(DsMathOperator com, string title, string description) : base(com)
        {
            this.title = title;
            this.description = description;
        }

        public override void Load()
        {
            View.Initialize();
            View.Title = title;
            View.Description = description;
            View.InputDataLength = Component.InputDataLength;
        }

        public override void Save()
        {
            Component.InputDataLength = View.InputDataLength;
        }
    }
}
