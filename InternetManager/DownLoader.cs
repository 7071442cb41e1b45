/*
 * Downloads a file over HTTP on a BackgroundWorker thread and writes it to a local path in
 * 4096-byte chunks, raising progress events and updating optional WinForms labels and a progress
 * bar. StartDownload stores the URL and target path, resets the error state, creates the worker
 * and hooks ChangeTexts onto the progress event. The worker body opens the response, creates the
 * file, and loops until the stream ends, a read fails, or CancelDownload makes a cancellation
 * pending. The outcome is published through public flags and the DownloadCompleted or
 * DownloadCanceled events, which are raised on the worker thread. The Set* helpers move control
 * updates onto the UI thread.
 */
using System;
using System.Windows.Forms;
using System.IO;
using System.ComponentModel;
using System.Net;

namespace InternetManager
{

    /// <summary>
    /// Carries the byte total, the bytes read so far, a 0–100 percent (0 when the total is unknown)
    /// and a speed value that stays -1 until the first measurement.
    /// </summary>
    public class DownloadingProgressChangedEventArgs : EventArgs
    {
        public long length;
        public long position;
        public int percent;
        public double speed;

        public DownloadingProgressChangedEventArgs()
        {
        }
    }
    public class DownLoader
    {
        string remoteFileName;
        string whereToSave;

        /// <summary>
        /// 10 means the initial request failed, 20 a read from the response failed, 30 the target
        /// file could not be created, and 0 no error.
        /// </summary>
        public int errorNumber;
        public string errorText = "";
        /// <summary>
        /// Starts true and becomes false only on a successful finish or in CancelDownload, so
        /// callers should read it only after IsFinished is set.
        /// </summary>
        public bool HasError = true;
        public bool IsFinished = false;
        public bool IsCanceled = false;
        public long FileSize = 0;
        public long ReadedSize = 0;

        /// <summary>
        /// Every UI field is optional; StartDownload and ChangeTexts skip the label and progress
        /// bar fields that are null.
        /// </summary>
        public System.Windows.Forms.Label lblState;
        public System.Windows.Forms.Label lblSpeed;
        public System.Windows.Forms.Label lblFileSize;
        public System.Windows.Forms.Label lblSaveTo;
        public System.Windows.Forms.Label lblDownLoadFileName;
        public ProgressBar ProgressBar1;
        public BackgroundWorker backgroundWorker1;


        public delegate void DownloadCompletedEventHandler(object sender, EventArgs e);
        public event DownloadCompletedEventHandler DownloadCompleted;
        public delegate void DownloadCanceledEventHandler(object sender, EventArgs e);
        public event DownloadCanceledEventHandler DownloadCanceled;
        public delegate void DownloadingProgressChangedEventHandler(object sender, DownloadingProgressChangedEventArgs e);
        public event DownloadingProgressChangedEventHandler DownloadingProgressChanged;


        /// <summary>
        /// Sets the progress maximum to 100 to match the percent values. Error fields are reset
        /// here, but IsFinished, HasError and IsCanceled are not.
        /// </summary>
        public void StartDownload(string remoteFileName, string whereToSave)
        {
            errorNumber = 0;
            errorText = "";
            this.remoteFileName = remoteFileName;
            this.whereToSave = whereToSave;
            if (ProgressBar1 != null)
            {
                SetProgress(ProgressBar1, 0);
                SetProgressMaximum(ProgressBar1, 100);
            }
            if (lblSaveTo != null)
            {
                SetText(lblSaveTo, "محل ذخيره : " + this.whereToSave);
            }
            backgroundWorker1 = new BackgroundWorker();
            backgroundWorker1.WorkerReportsProgress = true;
            backgroundWorker1.WorkerSupportsCancellation = true;
            backgroundWorker1.DoWork += new DoWorkEventHandler(BackgroundWorker1_DoWork);
            // Subscribing ChangeTexts here is what makes the labels and progress bar follow the
            // progress events.
            DownloadingProgressChanged += new DownloadingProgressChangedEventHandler(ChangeTexts);
            // Returns immediately; the download runs on the worker thread.
            backgroundWorker1.RunWorkerAsync();
        }

        /// <summary>
        /// Runs on the worker thread, so every UI update from here goes through the marshalling
        /// helpers.
        /// </summary>
        public void BackgroundWorker1_DoWork(object sender, DoWorkEventArgs e)
        {
            HttpWebResponse fileRes;
            HttpWebRequest request;

            
            // A connection failure or an error status throws here, which leads to error 10 and a
            // return before any file is created.
            try
            {
                request = (HttpWebRequest)WebRequest.Create(remoteFileName);
                fileRes = (HttpWebResponse)request.GetResponse();
            }
            catch
            {
                IsFinished = true;
                errorNumber = 10;
                errorText = "خطا در برقراري ارتباط اوليه با سرور";
                try
                {
                    // Invoking an event with no subscribers throws a NullReferenceException, which
                    // the empty catch absorbs.
                    DownloadCanceled.Invoke(sender, e);
                }
                catch { }
                return;
            }

            // ContentLength is -1 when the server sends no length; the percent then stays 0 for
            // the whole download.
            long fileSize = fileRes.ContentLength;
            FileSize = fileSize;
            try
            {
                DownloadingProgressChangedEventArgs ev = new DownloadingProgressChangedEventArgs();
                ev.length = fileSize;
                ev.percent = 0;
                ev.position = 0;
                ev.speed = 0;
                // Sends an initial event at position 0 so the size is shown before the first chunk
                // arrives.
                DownloadingProgressChanged.Invoke(sender, ev);
            }
            catch
            { }
            FileStream destStream;
            try
            {
                // FileMode.Create overwrites any existing file at the target path.
                destStream = new FileStream(whereToSave, FileMode.Create, FileAccess.Write, FileShare.None);
            }
            catch (Exception ex)
            {
                IsFinished = true;
                errorNumber = 30;
                errorText = "خطا در دسترسي به نوشتن بر روي ديسک\n" + ex.Message;
                try
                {
                    DownloadCanceled.Invoke(sender, e);
                }
                catch { }
                return;
            }

            long totalBytesDownloaded = 0;
            System.Diagnostics.Stopwatch watch = new System.Diagnostics.Stopwatch();
            // -1 tells ChangeTexts that no speed sample exists yet.
            double bytesPerMilliSec = -1;
            int countToMeasure = 0;

            while (true)
            {
                // Cancellation is checked once per chunk, so it takes effect only after the
                // current read returns.
                if (backgroundWorker1.CancellationPending == true)
                {
                    break;
                }
                watch.Start();

                byte[] buffer = new byte[4096];
                int bytesRead = 0;
                // A failed read leaves bytesRead at 0 and records error 20, so the loop breaks
                // below and the error branch runs.
                try
                {
                    bytesRead = fileRes.GetResponseStream().Read(buffer, 0, 4096);
                }
                catch
                {
                    errorNumber = 20;
                    errorText = "خطا در خواندن اطلاعات از سرور";
                }

                totalBytesDownloaded += bytesRead;
                // For example, 8192 of 20000 bytes gives 819200 / 20000 = 40 percent.
                int percentComplete = fileSize > 0 ? (int)((totalBytesDownloaded * 100) / fileSize) : 0;
                try
                {
                    DownloadingProgressChangedEventArgs ev = new DownloadingProgressChangedEventArgs();
                    ev.length = fileSize;
                    ev.percent = percentComplete;
                    ev.position = totalBytesDownloaded;
                    ev.speed = bytesPerMilliSec;
                    // The event is raised before the zero-length check, so the last event reports
                    // the final total.
                    DownloadingProgressChanged.Invoke(sender, ev);
                }
                catch
                { }

                // A read returning 0 marks the end of the response stream.
                if (bytesRead == 0)
                    break;
                destStream.Write(buffer, 0, bytesRead);
                watch.Stop();

                countToMeasure++;
                // The stopwatch accumulates over five chunks and is then reset; 20480 is five full
                // 4096-byte buffers.
                if (countToMeasure >= 5)
                {
                    try
                    {
                        bytesPerMilliSec = 20480 / (watch.ElapsedMilliseconds / 1000);
                    }
                    catch { bytesPerMilliSec = 0; };
                    watch.Reset();
                    countToMeasure = 0;
                }

                // Updated only after the chunk is written, so callers polling this value see bytes
                // already on disk.
                this.ReadedSize = totalBytesDownloaded;

            }//while

            // Both streams are closed before the outcome is decided, which lets a cancelled
            // partial file be deleted.
            fileRes.GetResponseStream().Close();
            destStream.Close();
            if (backgroundWorker1.CancellationPending == true)
            {
                // On cancellation, the partial file is removed; IsFinished and IsCanceled were
                // already set by CancelDownload.
                File.Delete(whereToSave);
                DownloadCanceled.Invoke(sender, e);
                return;
            }
            else if (errorNumber != 0)
            {
                // After a read error, the partial file is kept and the failure is reported through
                // DownloadCanceled with errorNumber 20.
                IsFinished = true;
                try
                {
                    DownloadCanceled.Invoke(sender, e);
                }
                catch { }
                return;
            }
            else
            {
                // This is the only path that raises DownloadCompleted.
                IsFinished = true;
                HasError = false;
                try
                {
                    DownloadCompleted.Invoke(sender, e);
                }
                catch (Exception)
                { }
                return;
            }
        }

        /// <summary>
        /// The flags change at once, before the worker actually stops. Requires StartDownload to
        /// have run first, because backgroundWorker1 is created there.
        /// </summary>
        public void CancelDownload()
        {
            IsFinished = true;
            HasError = false;
            IsCanceled = true;
            backgroundWorker1.CancelAsync();
        }



        //Thread invoking code start
        private delegate void SetProgressCallback(ProgressBar p, int val);
        /// <summary>
        /// Each Set* helper re-dispatches itself through the parent control's Invoke when it is
        /// called off the UI thread, and Invoke blocks until the UI thread runs it.
        /// </summary>
        public void SetEnabled(Control c, bool val)
        {
            if (c.InvokeRequired)
            {
                SetEnabledCallback d = new SetEnabledCallback(SetEnabled);
                c.Parent.Invoke(d, new object[] { c, val });
            }
            else
            {
                c.Enabled = val;
            }
        }

        private delegate void SetEnabledCallback(Control c, bool val);
        public void CloseForm(Form f)
        {
            if (f.InvokeRequired)
            {
                SetCloseFormCallback d = new SetCloseFormCallback(CloseForm);
                f.Parent.Invoke(d, new object[] { f });
            }
            else
            {
                f.Close();
            }
        }

        private delegate void SetCloseFormCallback(Form f);
        public void SetText(Label l, string val)
        {
            if (l.InvokeRequired)
            {
                SetTextCallback d = new SetTextCallback(SetText);
                l.Parent.Invoke(d, new object[] { l, val });
            }
            else
            {
                l.Text = val;
            }
        }

        private delegate void SetTextCallback(Label l, string val);
        public void SetProgress(ProgressBar p, int val)
        {
            if (p.InvokeRequired)
            {
                SetProgressCallback d = new SetProgressCallback(SetProgress);
                p.Parent.Invoke(d, new object[] { p, val });
            }
            else
            {
                p.Value = val;
            }
        }

        private delegate void SetProgressMaximumCallback(ProgressBar p, int val);
        public void SetProgressMaximum(ProgressBar p, int val)
        {
            if (p.InvokeRequired)
            {
                SetProgressMaximumCallback d = new SetProgressMaximumCallback(SetProgressMaximum);
                p.Parent.Invoke(d, new object[] { p, val });
            }
            else
            {
                p.Maximum = val;
            }
        }

        public void SetVisible(Control c, bool val)
        {
            if (c.InvokeRequired)
            {
                SetVisibleCallback d = new SetVisibleCallback(SetVisible);
                c.Parent.Invoke(d, new object[] { c, val });
            }
            else
            {
                c.Visible = val;
            }
        }

        private delegate void SetVisibleCallback(Control c, bool val);


        //Thread invoking code stop
        private void ChangeTexts(object sender, DownloadingProgressChangedEventArgs e)
        {
            if (lblFileSize != null)
            {
                // e.length / 1024 is long division, so the size is truncated to whole KB before
                // rounding; for example, 1536000 bytes shows as 1500 KB.
                SetText(lblFileSize, "اندازه فايل :" + Math.Round((decimal)(e.length / 1024), 2) + " KB");
            }
            if (lblDownLoadFileName != null)
            {
                SetText(lblDownLoadFileName, "در حال دريافت :" + whereToSave);
            }
            if (lblState != null)
            {
                SetText(lblState, "دريافت :" + Math.Round((decimal)(e.position / 1024), 2) + " KB" + "  از " + Math.Round((decimal)(e.length / 1024), 2) + "KB  [" + ProgressBar1.Value + "%]");
            }
            if (lblSpeed != null)
            {
                // -1 means no speed sample has been taken yet.
                if (e.speed == -1)
                {
                    SetText(lblSpeed, "سرعت : در حال محاسبه...");
                }
                else
                {
                    // The raw speed value is divided by 1024 to display it as KB/s.
                    SetText(lblSpeed, "سرعت : " + Math.Round(e.speed / 1024, 2) + " KB/s");
                }
            }
            if (ProgressBar1 != null)
            {
                // The percent is already scaled to 0–100 to match the maximum set in
                // StartDownload.
                SetProgress(ProgressBar1, e.percent);
            }
        }


    }
}
