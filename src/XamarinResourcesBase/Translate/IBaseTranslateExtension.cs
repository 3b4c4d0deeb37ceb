/*
 * Base type of the translate markup extension. It declares no members: BaseTranslateExtension
 * holds them all.
 */
namespace Rendara.XamarinResourcesBase.Translate
{
    public interface IBaseTranslateExtension
    {
    }
}
