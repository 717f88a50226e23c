/*
 * Declares a synchronous resize of an image string to a maximum width, with an optional maximum
 * height and a canUpdate flag.
 */
namespace Brivitro.Repository.Services.Interfaces;

public interface IImageService
{
    string Resize(string image, int maxWidth, bool canUpdate, int? maxHeight = null);
}
