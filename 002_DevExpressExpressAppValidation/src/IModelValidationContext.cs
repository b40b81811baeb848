/*
 * A model node that describes one validation context by an identifier and a display caption.
 */
using DevExpress.ExpressApp.Model;
using System.ComponentModel;

namespace DevExpress.ExpressApp.Validation {
	[DevExpressExpressAppValidationLocalizedDescription("ValidationIModelValidationContext")]
	public interface IModelValidationContext : IModelNode {
		/// <summary>
		/// Marked Required, so a context node is expected to carry an Id.
		/// </summary>
		[DevExpressExpressAppValidationLocalizedDescription("IModelValidationContextId")]
		[Required]
		string Id { get; set; }
		/// <summary>
		/// Marked Localizable, so the caption can be translated.
		/// </summary>
		[DevExpressExpressAppValidationLocalizedDescription("IModelValidationContextCaption")]
		[Localizable(true)]
		string Caption { get; set; }
	}
}
