/*
 * A model extension that gives the application node a get-only Validation child node.
 */
using DevExpress.ExpressApp.Model;

namespace DevExpress.ExpressApp.Validation {
	public interface IModelApplicationValidation : IModelNode {
		[DevExpressExpressAppValidationLocalizedDescription("IModelApplicationValidationValidation")]
		IModelValidation Validation { get; }
	}
}
