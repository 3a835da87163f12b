/*
 * Presenter for the relational operator edit dialog: Load prepares the view and shows the
 * component's current operator, and Save copies the view's choice back onto the component.
 */
using MathNet.Numerics.LinearAlgebra.Double;
using System;
using Brarimex.Design.EditForm;
using Brarimex.Window.BaseForm;

namespace Brarimex.Component.Math
{
    class StRelationalOperator_P : DsEditForm_P<StRelationalOperator_VI, DsRelationalOperator>
    {
        public StRelationalOperator_P(DsRelationalOperator com)
            : base(com)
        {
        }

        public override void Load()
        {
            View.Initialize();
            View.ComparationType = Component.ComparationType;
        }

        public override void Save()
        {
            Component.ComparationType = View.ComparationType;
        }
    }
}
