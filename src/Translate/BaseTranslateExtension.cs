/*
 * Supplies localized strings to XAML through a markup extension whose Text is a resource key.
 * Subclasses provide the resource base name, culture and assembly, which the constructor reads
 * into fields. Each instance also sets up its own lazily built ResourceManager from them.
 * ProvideValue tries the subclass culture, then the current culture, and otherwise returns the
 * key.
 */
using System;
using System.Reflection;
using System.Globalization;
using Xamarin.Forms;
using Xamarin.Forms.Xaml;
using System.Resources;

namespace Rendara.XamarinResources.Translate
{
    [ContentProperty("Text")]
    public abstract class BaseTranslateExtension : IMarkupExtension, Rendara.XamarinResourcesBase.Translate.IBaseTranslateExtension
    {
        /// <summary>
        /// Built from this instance's resource id and assembly on the first Value access in
        /// ProvideValue.
        /// </summary>
        private Lazy<ResourceManager> resmgr;
        private string _resourceId;
        private CultureInfo _cultureInfo;
        private Assembly _assembly;

        public abstract string GetResourceId();
        public abstract CultureInfo GetCultureInfo();
        public abstract Assembly GetAssembly();

        public String Text { get; set; }

        public BaseTranslateExtension()
        {
            _resourceId = GetResourceId();
            _cultureInfo = GetCultureInfo();
            _assembly = GetAssembly();
            if (resmgr == null)
            {
                resmgr = new Lazy<ResourceManager>(() =>
                {
                    return new ResourceManager(_resourceId, _assembly);
                });
            }
        }

        public object ProvideValue(IServiceProvider serviceProvider)
        {
            string result = string.Empty;
            // A null key yields the empty string.
            if (Text != null)
            {
                try
                {
                    result = resmgr.Value.GetString(Text, _cultureInfo);
                    // An empty or whitespace value counts as missing. Throwing here sends control
                    // to the catch fallback, as any exception from GetString also does.
                    if (string.IsNullOrWhiteSpace(result))
                    {
                        string message = string.Format("Key '{0}' was not found in resources '{1}' for culture '{2}'.", Text, _resourceId, _cultureInfo.Name);
                        throw new System.ArgumentException(message, "Text");
                    }
                }
                catch (Exception)
                {
                    try
                    {
                        // The fallback builds a new manager from this instance's own id and
                        // assembly and looks the key up in the current culture.
                        ResourceManager resmgr = new ResourceManager(_resourceId, _assembly);
                        result = resmgr.GetString(Text, CultureInfo.CurrentCulture);
                        if (string.IsNullOrWhiteSpace(result))
                        {
                            string message = string.Format("Key '{0}' was not found in resources '{1}' for culture '{2}'.", Text, _resourceId, CultureInfo.CurrentCulture.Name);
                            throw new System.ArgumentException(message, "Text");
                        }
                    }
                    catch (Exception)
                    {
                        // If both lookups fail, the key itself is shown. For example, a Text of
                        // "Greeting" that is absent everywhere renders as "Greeting".
                        result = Text;
                    }
                }
            }
            return result;
        }
    }
}
