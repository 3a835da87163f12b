/*
 * Edit-form presenter for a logical operator with a variable number of inputs. Load pushes the
 * stored title, the description and the component's InputDataLength into the view. Save writes
 * back only InputDataLength, so title and description are display-only.
 */
using Brarimex.Design.EditForm;
using Brarimex.Window.BaseForm;

namespace Brarimex.Component.Math
{
    internal class StLogicalOperator_P_N_1 : DsEditForm_P<StLogicalOperator_VI_N_1, DsLogicalOperator_N_1>
    {
        private string title;
        private string description;

        public StLogicalOperator_P_N_1(DsLogicalOperator_N_1 com, string title, string description)
            : base(com)
        {
            this.title = title;
            this.description = description;
        }

        public override void Load()
        {
            // The view is initialized before any of its properties are assigned.
            this.View.Initialize();
            this.View.Title = this.title;
            this.View.Description = this.description;
            this.View.InputDataLength = this.Component.InputDataLength;
        }

        public override void Save()
        {
            this.Component.InputDataLength = this.View.InputDataLength;
        }
    }
}
