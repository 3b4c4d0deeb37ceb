/*
 * Plays the part of an app and its XAML loader: for each argument it sets Text on a translate
 * extension and Source on an image extension, as XAML does, calls ProvideValue on each and prints
 * the argument, the text that came back and the byte count of the image's stream.
 */
using System;
using System.Globalization;
using System.IO;
using System.Reflection;
using System.Threading;
using Rendara.XamarinResources.ImageResource;
using Rendara.XamarinResources.Translate;
using Xamarin.Forms;

namespace Rendara.XamarinResources.Example
{
    public class TranslateExtension : BaseTranslateExtension
    {
        public override string GetResourceId() => "Rendara.XamarinResources.Example.Strings";
        public override CultureInfo GetCultureInfo() => new CultureInfo("fr");
        public override Assembly GetAssembly() => typeof(TranslateExtension).Assembly;
    }

    public class ImageExtension : BaseImageResourceExtension
    {
        public override Assembly GetAssembly() => typeof(ImageExtension).Assembly;
    }

    public static class Program
    {
        public static void Main(string[] args)
        {
            foreach (string arg in args)
            {
                object text = new TranslateExtension { Text = arg }.ProvideValue(null);
                var image = (StreamImageSource)new ImageExtension { Source = arg }.ProvideValue(null);
                Stream stream = image.Stream(CancellationToken.None).Result;
                string size = stream == null ? "no such image" : stream.Length + " bytes";
                Console.WriteLine("{0}: {1}, image: {2}", arg, text, size);
            }
        }
    }
}
