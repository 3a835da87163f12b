/*
 * Base for one-input, one-output aggregate design components: double-clicking shows a text-area
 * edit form with the type name and the subclass's Description, disposes the form, and returns no
 * message; port setup is left empty.
 */
using System;
using Brarimex.Design.Component.Simple;
using Brarimex.Design.SimpleEditForm;
using Brarimex.Core.Message;

namespace Brarimex.Component.Math
{
    public abstract class DsAggregateOperator_1_1 : DsSimpleComponent_1_1
    {
        internal int InputDataLength { get; set; }

        abstract internal string Description { get; }

        public override BaseMessage DoubleClick()
        {
            using (var editForm = new DsSimpleEditForm_P(this))
            {
                editForm.Show(FormSize.TextArea_nVariable, TypeName, Description);
                return null;
            }
        }

        protected override void Initialize_1_1() { }
    }
}
