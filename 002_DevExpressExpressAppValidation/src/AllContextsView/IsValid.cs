/*
 * A two-state validity value, where each member names its state image.
 */
using DevExpress.Persistent.Base;

namespace DevExpress.ExpressApp.Validation.AllContextsView {
	public enum IsValid {
		[ImageName("State_Validation_Valid")]
		Valid,
		[ImageName("State_Validation_Invalid")]
		Invalid
	}
}
