using System.Drawing;

namespace dordaFen
{
    /// <summary>
    /// A renderer of the slideshow: ScreensaverForm hands it the ImagesProvider and each new image
    /// with the screen size the image was loaded for.
    /// </summary>
    public interface IImageSliderWpfControl
    {
        ImagesProvider ImagesProvider { get; set; }

        void SetImage(ImagesProvider.ImageInfo nextImage, Size res);
    }
}
