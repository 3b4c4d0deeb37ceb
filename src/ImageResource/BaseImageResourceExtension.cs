/*
 * Supplies images embedded in an assembly to XAML through a markup extension whose Source is the
 * resource name. The constructor stores the subclass's assembly in a static field, which the
 * static GetImage then resolves against.
 */
using System;
using System.Reflection;
using Xamarin.Forms;
using Xamarin.Forms.Xaml;

namespace Rendara.XamarinResources.ImageResource
{
    [ContentProperty("Source")]
    public abstract class BaseImageResourceExtension : IMarkupExtension, Rendara.XamarinResourcesBase.ImageResource.IBaseImageResourceExtension
    {
        private static Assembly _assembly;

        public abstract Assembly GetAssembly();

        public string Source { get; set; }

        public BaseImageResourceExtension()
        {
            _assembly = GetAssembly();
        }

        public Object ProvideValue(IServiceProvider serviceProvider)
        {
            return GetImage(Source);
        }

        /// <summary>
        /// Returns null for a null name. It uses the assembly stored by the most recently
        /// constructed instance.
        /// </summary>
        public static ImageSource GetImage(string source)
        {
            if (source == null)
            {
                return null;
            }

            return ImageSource.FromResource(source, _assembly);
        }
    }
}
