using System.ComponentModel;
using System.Linq;
using System.Reflection;
using DevExpress.ExpressApp.Model;
using DevExpress.ExpressApp.Validation;
using DevExpress.ExpressApp.Validation.AllContextsView;
using DevExpress.Persistent.Base;
using DevExpress.Persistent.Validation;
using Xunit;

namespace LanneNex.Tests
{
    // J30: the validation model library, read the way a model loader reads it.
    public class ValidationModelTests
    {
        [Fact]
        public void ModelInterfacesCarryTheirValidationMetadata()
        {
            var image = typeof(IsValid).GetField(nameof(IsValid.Invalid)).GetCustomAttribute<ImageNameAttribute>();
            Assert.Equal("State_Validation_Invalid", image.ImageName);

            Assert.NotNull(typeof(IModelValidationContext).GetProperty("Id").GetCustomAttribute<RequiredAttribute>());
            var converter = typeof(IModelActionValidationContexts).GetProperty("ValidationContexts").GetCustomAttribute<TypeConverterAttribute>();
            Assert.Equal(typeof(DefaultValidationContextsConverter).AssemblyQualifiedName, converter.ConverterTypeName);

            var validation = typeof(IModelApplicationValidation).GetProperty("Validation").PropertyType;
            Assert.Equal(new[] { "Contexts", "ErrorMessageTemplates", "Rules" }, validation.GetProperties().Select(p => p.Name).OrderBy(n => n));
            Assert.True(typeof(IModelNode).IsAssignableFrom(validation));
        }
    }
}
