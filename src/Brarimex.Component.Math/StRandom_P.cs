using Brarimex.Design.EditForm;
using Brarimex.Component.Math.Properties;

namespace Brarimex.Component.Math
{
    /// <summary>
    /// Presenter that moves the random settings between the dialog and the component.
    /// </summary>
    internal class StRandom_P : DsEditForm_P<StRandom_VI, DsRandom>
    {
        public StRandom_P(DsRandom com)
            : base(com)
        {
        }

        /// <summary>
        /// The view is initialized first, because RandomType can only be set once its table is
        /// bound.
        /// </summary>
        public override void Load()
        {
            View.Initialize();
            View.RandomType = Component.RandomType;
            View.Length = Component.Length.ToString();
            View.MinValue = Component.MinValue.ToString();
            View.MaxValue = Component.MaxValue.ToString();
        }

        /// <summary>
        /// Runs only after Check has accepted the text. The bounds are taken only in the mode that
        /// uses them, the one mode in which Check looks at them.
        /// </summary>
        public override void Save()
        {
            Component.RandomType = View.RandomType;
            Component.Length = int.Parse(View.Length);
            if (Component.RandomType == MdRandom.RandomType.MinMax)
            {
                Component.MinValue = int.Parse(View.MinValue);
                Component.MaxValue = int.Parse(View.MaxValue);
            }
        }

        /// <summary>
        /// The count must be an integer. The bounds are checked only when the dialog supplies them:
        /// both integers, the maximum above the minimum because it is excluded.
        /// </summary>
        public override string Check()
        {
            View.ClearError();
            int length;
            if (!int.TryParse(View.Length, out length))
            {
                View.SetLengthError(Resource.Random_Error_001);
                return Resource.Random_Error_001;
            }
            if (View.RandomType != MdRandom.RandomType.MinMax)
            {
                return null;
            }
            int minValue;
            if (!int.TryParse(View.MinValue, out minValue))
            {
                View.SetMinValueError(Resource.Random_Error_001);
                return Resource.Random_Error_001;
            }
            int maxValue;
            if (!int.TryParse(View.MaxValue, out maxValue))
            {
                View.SetMaxValueError(Resource.Random_Error_001);
                return Resource.Random_Error_001;
            }
            if (maxValue <= minValue)
            {
                View.SetMaxValueError(Resource.Random_Error_002);
                return Resource.Random_Error_002;
            }
            return null;
        }
    }
}
