/*
 * Presenter for the N-input aggregate dialog: Load fills the view with the title, the description
 * and the component's current InputDataLength, and Save writes the view's count back onto the
 * component, which DsAggregateOperator_N_1.DoubleClick then compares with its earlier snapshot.
 */
using System;
using Brarimex.Design.EditForm;
namespace Brarimex.Component.Math
{
    internal class StAggregateOperator_P_N_1 : DsEditForm_P<StAggregateOperator_VI_N_1, DsAggregateOperator_N_1>
    {
        string title;
        string description;
        
        public StAggregateOperator_P_N_1(DsAggregateOperator_N_1 com, string title, string description)
            : base(com)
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
