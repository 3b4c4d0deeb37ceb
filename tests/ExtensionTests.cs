/*
 * Tests both markup extensions through subclasses written as an app would write them, setting
 * Text or Source and calling ProvideValue as the XAML loader does. The strings and the image are
 * the example's own files, embedded here too, beside Other.resx for a second subclass.
 */
using System.Globalization;
using System.IO;
using System.Reflection;
using System.Threading;
using System.Threading.Tasks;
using Rendara.XamarinResources.ImageResource;
using Rendara.XamarinResources.Translate;
using Xamarin.Forms;
using Xunit;

namespace Rendara.XamarinResources.Tests
{
    /// <summary>
    /// Both translate subclasses use French and differ only in resource id, so one key can be
    /// checked against two resource sets. The image subclass only supplies its assembly, and its
    /// Source is the full manifest name. Every call passes a null service provider, as the example
    /// program does.
    /// </summary>
    public class FrenchTranslateExtension : BaseTranslateExtension
    {
        public override string GetResourceId() => "Rendara.XamarinResources.Tests.Strings";
        public override CultureInfo GetCultureInfo() => new CultureInfo("fr");
        public override Assembly GetAssembly() => typeof(FrenchTranslateExtension).Assembly;
    }

    public class OtherTranslateExtension : BaseTranslateExtension
    {
        public override string GetResourceId() => "Rendara.XamarinResources.Tests.Other";
        public override CultureInfo GetCultureInfo() => new CultureInfo("fr");
        public override Assembly GetAssembly() => typeof(OtherTranslateExtension).Assembly;
    }

    public class ImageExtension : BaseImageResourceExtension
    {
        public override Assembly GetAssembly() => typeof(ImageExtension).Assembly;
    }

    public class ExtensionTests
    {
        public ExtensionTests()
        {
            // xUnit builds a new instance for each test, so this runs before every test and pins
            // the current culture to English whatever the machine's setting.
            CultureInfo.CurrentCulture = new CultureInfo("en");
        }

        private static object Translate(string key)
        {
            return new FrenchTranslateExtension { Text = key }.ProvideValue(null);
        }

        [Fact]
        public void TranslateGivesTheSubclassCultureString()
        {
            Assert.Equal("Bonjour", Translate("Greeting"));
            // The same key under the same culture gives a different string here, so the result
            // depends on GetResourceId.
            Assert.Equal("Hi", new OtherTranslateExtension { Text = "Greeting" }.ProvideValue(null));
        }

        [Fact]
        public void TranslateFallsBackToCurrentCultureThenKeyAndGivesEmptyForNull()
        {
            Assert.Equal("Goodbye", Translate("Farewell"));
            // A key missing from the resources comes back unchanged.
            Assert.Equal("Missing", Translate("Missing"));
            // Null Text yields an empty string, not null.
            Assert.Equal("", Translate(null));
        }

        [Fact]
        public async Task ImageStreamsTheEmbeddedResourceAndNullGivesNull()
        {
            string name = "Rendara.XamarinResources.Tests.logo.png";
            var image = (StreamImageSource)new ImageExtension { Source = name }.ProvideValue(null);
            var streamed = new MemoryStream();
            var embedded = new MemoryStream();
            (await image.Stream(CancellationToken.None)).CopyTo(streamed);
            // Reading the same manifest resource straight from the assembly gives the reference
            // bytes, so equality shows the source streams that resource unchanged.
            typeof(ImageExtension).Assembly.GetManifestResourceStream(name).CopyTo(embedded);
            Assert.Equal(embedded.ToArray(), streamed.ToArray());
            // GetImage is static and returns null for a null name.
            Assert.Null(BaseImageResourceExtension.GetImage(null));
        }
    }
}
