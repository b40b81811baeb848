/*
 * Identifiers for validation message entries. The members have no explicit values, so they take 0
 * to 7 in declaration order, and inserting or reordering members changes those numbers.
 */
namespace DevExpress.ExpressApp.Validation {
	public enum ValidationExceptionId {
		ActionErrorMessageHeaderFormat,
		DeleteErrorMessageHeader, DeleteErrorMessageObjectFormat,
		SaveErrorMessageHeader, SaveErrorMessageObjectFormat,
		AllContextsErrorMessageHeader,
		ValidationSucceededMessageHeader,
		ActionErrorMessageObjectFormat
	}
}
