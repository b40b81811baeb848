/*
 * Reflection checks that the validation model types carry the attributes and shape a model loader
 * relies on, and a compile check builds the README's first C# example against the built validation
 * assembly. The two tests share no state and can run in any order. The compile check finds both
 * the README and the referenced DLLs relative to TestEnv.Dir.
 */
using System.CodeDom.Compiler;
using System.ComponentModel;
using System.IO;
using System.Linq;
using System.Reflection;
using System.Text.RegularExpressions;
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
            // Sorting the names makes the check independent of reflection's property order, and
            // any extra or missing property fails it.
            Assert.Equal(new[] { "Contexts", "ErrorMessageTemplates", "Rules" }, validation.GetProperties().Select(p => p.Name).OrderBy(n => n));
            Assert.True(typeof(IModelNode).IsAssignableFrom(validation));
        }

        // J30: the README's example of the library compiles as written against the built library.
        [Fact]
        public void ReadmeExampleCompiles()
        {
            var readme = File.ReadAllText(Path.Combine(TestEnv.Dir, "../../../../../README.md"));
            // Singleline lets the dot span newlines, and the lazy match stops at the first closing
            // fence, so only the first csharp block is compiled.
            var example = Regex.Match(readme, "```csharp\n(.*?)```", RegexOptions.Singleline);
            Assert.True(example.Success);
            // Only System.dll and the two named DLLs are referenced, so the example may use
            // nothing beyond them.
            var built = new Microsoft.CSharp.CSharpCodeProvider().CompileAssemblyFromSource(new CompilerParameters(new[] { "System.dll",
                Path.Combine(TestEnv.Dir, "DevExpress.ExpressApp.Validation.dll"), Path.Combine(TestEnv.Dir, "DevExpress.dll") }), example.Groups[1].Value);
            // Warnings are ignored, and each error is turned into a string so a failure shows the
            // compiler messages.
            Assert.Empty(built.Errors.Cast<CompilerError>().Where(e => !e.IsWarning).Select(e => e.ToString()));
        }
    }
}
