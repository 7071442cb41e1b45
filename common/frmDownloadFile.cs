/*
 * Keeps the same dialog contract as its base, but WebClient does the transfer asynchronously. Its
 * progress events drive the shared bar, and its completion event disposes the client and reports
 * success through the base Finish.
 */
using System.Net;
using System.Windows.Forms;

namespace common
{
    /// <summary>
    /// دريافت فايل مانند frmDownLoadSingleFile ولي با WebClient (راه دوم در صورت شکست آن)
    /// </summary>
    public class frmDownloadFile : frmDownLoadSingleFile
    {
        public frmDownloadFile(string srcUrlPath, string srcFileName, string destDir, string destFileName, ProgressBar progressBar)
            : base(srcUrlPath, srcFileName, destDir, destFileName, progressBar)
        {
        }

        protected override void StartDownload()
        {
            WebClient client = new WebClient();
            client.DownloadProgressChanged += delegate(object sender, DownloadProgressChangedEventArgs e)
            {
                if (progressBar != null)
                    progressBar.Value = System.Math.Min(e.ProgressPercentage, progressBar.Maximum);
            };
            client.DownloadFileCompleted += delegate(object sender, System.ComponentModel.AsyncCompletedEventArgs e)
            {
                client.Dispose();
                Finish(e.Error == null && !e.Cancelled);
            };
            client.DownloadFileAsync(new System.Uri(sourceUrl), destFile);
        }
    }
}
