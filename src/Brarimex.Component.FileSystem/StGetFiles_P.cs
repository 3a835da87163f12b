/*
 * Presenter that copies the subfolder flag from the component into the view on Load and back into
 * the component on Save. The view is initialized before it receives the value.
 */
using System.Windows.Forms;
using Brarimex.Design.EditForm;

namespace Brarimex.Component.FileSystem
{
	class StGetFiles_P : DsEditForm_P<StGetFiles_VI, DsGetFiles>
	{
		public StGetFiles_P(DsGetFiles com) : base(com) { }

		public override void Load()
		{
			this.View.Initialize();
			this.View.IncludingSubDirectory = this.Component.IncludingSubDirectory;
		}

		public override void Save()
		{
			this.Component.IncludingSubDirectory = this.View.IncludingSubDirectory;
		}
	}
}
