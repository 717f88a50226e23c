using Brivitro.Repository.Services.Interfaces;
using Brivitro.SharedExceptions;
using SkiaSharp;

namespace Brivitro.Repository.Services.SqlServer.Services
{
    /// <summary>
    /// Class responsible for image scaling.
    /// </summary>
    public class ImageService : IImageService
    {
        /// <summary>
        /// Takes image in form of base64 string, scales it to maximum dimensions that are passed into the method
        /// (original image sizes are preserved if its dimensions are within the range).
        /// </summary>
        /// <param name="maxHeight">Maximum height of image in pixels</param>
        /// <param name="image">Image in base64 string format</param>
        /// <param name="maxWidth">Maximum width of image in pixels</param>
        /// <param name="canUpdate">Sets whether operation should occur or not. Intended as a determine and as a fallback</param>
        public string? Resize(string? image, int maxWidth, bool canUpdate, int? maxHeight = null)
        {
            if (string.IsNullOrWhiteSpace(image))
            {
                return null;
            }

            if (maxWidth <= 0)
            {
                throw new BrivitroInvalidValueException("Given maximum size of image is not valid");
            }

            // IndexOf returns -1 without a comma, so the start is 0 and the whole string is
            // decoded with an empty prefix.
            int base64StringStart = image.IndexOf(',') + 1;
            string imageDefinition = image.Substring(0, base64StringStart);
            (bool successFormat, byte[] imageBytes) = TryGetBase64FromString(image[base64StringStart..]);

            if (!successFormat)
            {
                throw new BrivitroInvalidValueException("Given input string is not base64");
            }
            // Decoding runs first, so bad base64 throws even when updating is disabled or the type
            // is unsupported.
            if (!canUpdate || !ValidateAcceptedTypes(imageDefinition))
            {
                return image;
            }

            byte[]? scaledBytes = ScaleImage(imageBytes, maxWidth, maxHeight);

            return scaledBytes != null ?
                imageDefinition + Convert.ToBase64String(scaledBytes)
                : null;
        }

        private static byte[]? ScaleImage(byte[] image, int maxWidth, int? maxHeight)
        {
            using SKBitmap imageBitmap = SKBitmap.Decode(image);
            // With no height limit, an image already within maxWidth is returned unchanged.
            if (maxHeight == null && imageBitmap.Width <= maxWidth) return image;
            // Comparing against a null maxHeight is false, so this only returns when both limits
            // are set and met.
            if (imageBitmap.Width <= maxWidth && imageBitmap.Height <= maxHeight) return image;
            SKImageInfo info = GetScaledImageInfo(imageBitmap, maxWidth, maxHeight);

            using SKBitmap resizedImageBitmap = imageBitmap.Resize(info, SKFilterQuality.High);
            // Crops to maxWidth even when the resized image is narrower, as with a tall image
            // shrunk by height; ExtractSubset then decides the result.
            SKRectI rectangle = SKRectI.Create(maxWidth, maxHeight ?? imageBitmap.Height);
            using SKBitmap cutResizedImageBitmap = new SKBitmap();
            // Encode() without arguments writes PNG, whatever the input format was.
            return resizedImageBitmap.ExtractSubset(cutResizedImageBitmap, rectangle) ? SKImage
                .FromBitmap(cutResizedImageBitmap)
                .Encode()
                .ToArray() : null;
        }

        private static SKImageInfo GetScaledImageInfo(SKBitmap imageBitmap, int maxWidth, int? maxHeight)
        {
            // Width over height; for example, 400x200 gives 2.0.
            double ratio = imageBitmap.Width / (double)imageBitmap.Height;
            int resultWidth = imageBitmap.Width;
            int resultHeight = imageBitmap.Height;
            if (imageBitmap.Width > maxWidth)
            {
                // For example, width 1000 with maxWidth 250 gives 4.0, so an unbounded height of
                // 600 becomes 150.
                double widthRatio = resultWidth / (double)maxWidth;
                resultHeight = CalculateHeight(maxHeight, resultHeight, widthRatio, ratio);
                resultWidth = maxWidth;
            }
            else if (resultHeight > maxHeight)
            {
                // Height-bound case: ratio 0.5 with maxHeight 100 gives width 50.
                resultWidth = (int)(ratio * maxHeight.Value);
                resultHeight = maxHeight.Value;
            }

            return new SKImageInfo(resultWidth, resultHeight);
        }

        private static (bool success, byte[] result) TryGetBase64FromString(string base64string)
        {
            // The buffer holds the input length, longer than the decoded data, so only the
            // written bytes are returned.
            Span<byte> byteArray = new Span<byte>(new byte[base64string.Length]);
            bool isSuccessful = Convert.TryFromBase64String(base64string, byteArray, out int bytesWritten);
            return (isSuccessful, byteArray[..bytesWritten].ToArray());
        }

        /// <returns> Maximum height that doesn't exceed given <paramref name="maxHeight"/> without breaking <paramref name="ratio"/>. </returns>
        private static int CalculateHeight(int? maxHeight, int height, double widthRatio, double ratio)
        {
            if (maxHeight == null)
            {
                return (int)(height / widthRatio);
            }
            // With a height limit the height is also scaled by widthRatio, at least 1; the crop in
            // ScaleImage keeps it within maxHeight.
            int value = (int)(height / widthRatio);
            return value != 0 ? value : 1;
        }

        private static bool ValidateAcceptedTypes(string imageDefinition)
        {
            // Expects a "data:image/png;base64," prefix; the part before ';' is split on '/' and
            // the subtype is capitalised, so "png" becomes "Png" to match SKEncodedImageFormat
            // names.
            string imageType = imageDefinition.Split(';')[0];
            if (string.IsNullOrEmpty(imageType))
            {
                return false;
            }
            // A type with no '/' throws IndexOutOfRangeException here.
            string imageExtension = imageType.Split('/')[1];
            string extensionName = char.ToUpper(imageExtension[0]) + imageExtension[1..];

            return Enum.IsDefined(typeof(SKEncodedImageFormat), extensionName);
        }
    }
}
