/*
 * Downloads one file to a local path while a progress bar supplied by the caller shows the
 * transfer, then closes itself. The constructor only builds the source URL and the target path,
 * the Shown event starts the transfer, a timer polls the loader until it finishes, and Finish
 * records the outcome in winState and closes the form.
 */
using System;
using System.Windows.Forms;

namespace common
{
    /// <summary>
    /// دريافت يک فايل از نشاني srcUrlPath/srcFileName در destDir\destFileName با نمايش پيشرفت در نوار داده شده
    /// (InternetManager.DownLoader)؛ پس از پايان بسته مي شود و در صورت موفقيت winState برابر NEXT_STATE است
    /// </summary>
    public class frmDownLoadSingleFile : Form
    {
        public int winState = vars.CANCEL_STATE;
        protected string sourceUrl, destFile;
        protected ProgressBar progressBar;
        private Timer timer;
        private InternetManager.DownLoader loader;

        public frmDownLoadSingleFile(string srcUrlPath, string srcFileName, string destDir, string destFileName, ProgressBar progressBar)
        {
            sourceUrl = srcUrlPath + "/" + srcFileName;
            destFile = destDir + "\\" + destFileName;
            this.progressBar = progressBar;
            this.Text = "دريافت فايل";
            this.ShowInTaskbar = false;
            this.RightToLeft = RightToLeft.Yes;
            // The transfer starts only once the form is on screen; subclasses replace
            // StartDownload but must end by calling Finish.
            this.Shown += delegate { StartDownload(); };
        }

        protected virtual void StartDownload()
        {
            loader = new InternetManager.DownLoader();
            loader.ProgressBar1 = progressBar;
            loader.StartDownload(sourceUrl, destFile);
            timer = new Timer();
            timer.Interval = 50;
            timer.Tick += delegate
            {
                // Polled every 50 ms. A finished transfer counts as a success only with no error
                // and no cancel; otherwise winState keeps the cancel value.
                if (!loader.IsFinished) return;
                timer.Stop();
                Finish(!loader.HasError && !loader.IsCanceled);
            };
            timer.Start();
        }

        protected void Finish(bool succeeded)
        {
            if (succeeded)
                winState = vars.NEXT_STATE;
            this.Close();
        }
    }
}
