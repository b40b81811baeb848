/*
 * A model extension that holds an action's validation contexts as one string, edited through
 * DefaultValidationContextsConverter under Behavior.
 */
using System.ComponentModel;
using DevExpress.Persistent.Validation;

namespace DevExpress.ExpressApp.Validation {
	public interface IModelActionValidationContexts {
		[DevExpressExpressAppValidationLocalizedDescription("IModelActionValidationContextsValidationContexts")]
		[TypeConverter(typeof(DefaultValidationContextsConverter))]
		[Category("Behavior")]
		string ValidationContexts { get; set; }
	}
}
