/*
 * Downloads a vehicle's thumbnail over HTTP and raises OnLoaded with the decoded bitmap. A shared
 * semaphore allows at most four downloads at once. The calling thread blocks while it waits for a
 * slot and for the response.
 */
using System;
using System.Drawing;
using System.IO;
using System.Net;
using System.Threading;
using ZentaNor.App_Code;

namespace ZentaNor
{
    public static class ThumbnailsDownloader
    {
        static Semaphore _semaphore = new Semaphore(4, 4);
        public static EventHandler<VehicleThumbnailDownloadedEventArgs> OnLoaded { get; set; }

        public static void DownloadThumbnail(Vehicle vehicle)
        {
            HttpWebResponse response = null;
            try
            {
                _semaphore.WaitOne();
                var httpWebRequest = (HttpWebRequest) WebRequest.Create(vehicle.thumbnail);
                httpWebRequest.Method = "GET";
                response = (HttpWebResponse) httpWebRequest.GetResponse();
                // The bitmap keeps its stream for its lifetime, so it gets a copy that outlives the response.
                var image = new MemoryStream();
                response.GetResponseStream().CopyTo(image);
                var bitmap = new Bitmap(image);
                // OnLoaded is raised with the vehicle as sender; on failure the error is logged
                // and no event is raised.
                if (OnLoaded != null) OnLoaded(vehicle, new VehicleThumbnailDownloadedEventArgs() {Vehicle = vehicle, Bitmap = bitmap});
                else bitmap.Dispose();
            }
            catch (Exception exception)
            {
                LogController.AddError(exception);
                Console.WriteLine(exception.Message);
            }
            finally
            {
                if (response != null)
                    response.Close();
                // Runs in finally, so the slot is released on success and on failure alike.
                _semaphore.Release();
            }
        }
    }

    public class VehicleThumbnailDownloadedEventArgs : EventArgs
    {
        public Vehicle Vehicle { set; get; }
        public Bitmap Bitmap { set; get; }
    }
}
