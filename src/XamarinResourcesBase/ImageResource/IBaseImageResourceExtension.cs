/*
 * Base type of the image resource markup extension. It declares no members:
 * BaseImageResourceExtension holds them all.
 */
namespace Rendara.XamarinResourcesBase.ImageResource
{
    public interface IBaseImageResourceExtension
    {
    }
}
