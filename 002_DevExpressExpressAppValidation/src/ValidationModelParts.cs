using System;
using System.ComponentModel;
using DevExpress.ExpressApp.Model;

namespace DevExpress.ExpressApp.Validation {
	/// <summary>
	/// Model nodes under the validation node: the rules, the named contexts and the default
	/// error message templates.
	/// </summary>
	public interface IModelValidationRules : IModelNode { }
	public interface IModelValidationContexts : IModelNode { }
	public interface IModelValidationdDefaultErrorMessageTemplates : IModelNode { }

	/// <summary>
	/// Description of a model element, given by the key of its localized text.
	/// </summary>
	[AttributeUsage(AttributeTargets.All)]
	public sealed class DevExpressExpressAppValidationLocalizedDescriptionAttribute : DescriptionAttribute {
		public DevExpressExpressAppValidationLocalizedDescriptionAttribute(string resourceName) : base(resourceName) {
			ResourceName = resourceName;
		}
		public string ResourceName { get; }
	}
}
