using System;
using System.Drawing;
using System.Drawing.Imaging;
using System.IO;

namespace EvviLin
{
    public static class ImageHelper
    {
        /// <summary>
        /// Saves a JPEG copy of the source image at most maxWidth wide, keeping its proportions.
        /// </summary>
        public static void SaveThumbnail(string source, string target, int maxWidth)
        {
            using (FileStream input = File.OpenRead(source))
            using (Image image = Image.FromStream(input))
            {
                int width = Math.Min(image.Width, maxWidth);
                int height = Math.Max(1, image.Height * width / image.Width);
                using (Bitmap thumb = new Bitmap(image, width, height))
                using (FileStream output = File.Create(target))
                {
                    thumb.Save(output, ImageFormat.Jpeg);
                }
            }
        }
    }
}
