/*
 * Vehicle pictures: thumbnails for the grid, and the image pack of the vehicle being posted,
 * downloaded as a zip and unpacked into the temp images folder, from where its files are uploaded.
 */
using System;
using System.Drawing;
using System.Drawing.Drawing2D;
using System.IO;
using System.IO.Compression;
using System.Linq;

namespace ZentaNor.App_Code
{
    static class ImageProcessing
    {
        static readonly string[] imageExtensions = { ".jpg", ".jpeg", ".png", ".gif", ".bmp" };

        /// <summary>
        /// Stretches the image to exactly the given size.
        /// </summary>
        public static Image ResizeImage(Image image, Size size)
        {
            Bitmap result = new Bitmap(size.Width, size.Height);
            using (Graphics graphics = Graphics.FromImage(result))
            {
                graphics.InterpolationMode = InterpolationMode.HighQualityBicubic;
                graphics.DrawImage(image, 0, 0, size.Width, size.Height);
            }
            return result;
        }

        /// <summary>
        /// Replaces the pictures of the temp images folder by those of the pack at url.
        /// </summary>
        public static void DownloadImagePack(string url)
        {
            string packFile = ApplicationSettings.Application_Image_Pack_File;
            string folder = ApplicationSettings.Application_Temp_Image_Files;
            using (WebClientEx webClient = new WebClientEx())
            {
                webClient.DownloadFile(url, packFile);
            }
            foreach (string file in GetImagesToUpload())
            {
                File.Delete(file);
            }
            using (ZipArchive archive = ZipFile.OpenRead(packFile))
            {
                foreach (ZipArchiveEntry entry in archive.Entries.Where(e => e.Name != ""))
                {
                    entry.ExtractToFile(folder + entry.Name, true);
                }
            }
        }

        /// <summary>
        /// Picture files of the temp images folder, in name order ("2.jpg" before "10.jpg").
        /// </summary>
        public static string[] GetImagesToUpload()
        {
            return Directory.GetFiles(ApplicationSettings.Application_Temp_Image_Files)
                .Where(f => imageExtensions.Contains(Path.GetExtension(f).ToLowerInvariant()))
                .OrderBy(f => Path.GetFileName(f).Length)
                .ThenBy(f => Path.GetFileName(f), StringComparer.OrdinalIgnoreCase)
                .ToArray();
        }

        /// <summary>
        /// Null when there is no picture at that index.
        /// </summary>
        public static string GetImageToUpload(int index)
        {
            string[] images = GetImagesToUpload();
            return index >= 0 && index < images.Length ? images[index] : null;
        }
    }
}
