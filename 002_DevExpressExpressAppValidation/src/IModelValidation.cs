/*
 * The validation node of the application model, which groups rules, contexts and default error
 * message templates as get-only child nodes. It carries the BO_Validation image, and its
 * ModelReadOnly attribute names ModelReadOnlyCalculator.
 */
using DevExpress.ExpressApp.Model;
using DevExpress.Persistent.Base;
using DevExpress.Persistent.Validation;
using DevExpress.ExpressApp.Model.Core;

namespace DevExpress.ExpressApp.Validation
{
	[ImageName("BO_Validation")]
	[DevExpressExpressAppValidationLocalizedDescription("ValidationIModelValidation")]
	[ModelReadOnly(typeof(ModelReadOnlyCalculator))]
	public interface IModelValidation : IModelNode
	{
		[DevExpressExpressAppValidationLocalizedDescription("IModelValidationRules")]
		IModelValidationRules Rules { get; }
		[DevExpressExpressAppValidationLocalizedDescription("IModelValidationContexts")]
		IModelValidationContexts Contexts { get; }
		[DevExpressExpressAppValidationLocalizedDescription("IModelValidationErrorMessageTemplates")]
		IModelValidationdDefaultErrorMessageTemplates ErrorMessageTemplates { get; }
	}
}
