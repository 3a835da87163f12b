/*
 * Presenter for the simple edit form. It builds its own view at construction, and Show fills in
 * the size, title and description before opening the view modally.
 */
using Brarimex.Design.Component;
using Brarimex.Design.EditForm;

namespace Brarimex.Design.SimpleEditForm {
	public class DsSimpleEditForm_P : DsEditForm_P<DsSimpleEditForm_VI, DsHasDetailInfoList> {
		
		public DsSimpleEditForm_P(DsHasDetailInfoList com) : base (com) {
			
			View = new DsSimpleEditForm_V();
		}
		
		/// <summary>
		/// Everything is set before ShowModal, so the view shows these values when it opens.
		/// </summary>
		public void Show(FormSize size, string title, string description) {
			View.FormSize = size;
			View.Title = title;
			View.DescriptionLabel = description;
			View.ShowModal();
		}
	}
}
