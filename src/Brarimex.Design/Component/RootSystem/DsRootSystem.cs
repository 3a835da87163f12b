using Brarimex.Design.Component.Base;
using Brarimex.Task.Base;

namespace Brarimex.Design.Component.RootSystem
{
    /// <summary>
    /// A job: the top system, whose canvas holds the job's components. Its task runs them.
    /// </summary>
    public class DsRootSystem : DsComponentImpl
    {
        public override string TypeName
        {
            get { return "Job"; }
        }

        public override bool IsRootSystem
        {
            get { return true; }
        }

        public override void Initialize()
        {
            InitializeTypeImage(TypeName);
        }

        public override TsTask GetTask()
        {
            return new TsRootSystem(DefinitionPath);
        }
    }
}
