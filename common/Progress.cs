namespace common
{
    /// <summary>
    /// نمايش پيام "در حال انجام" براي کارهاي طولاني بدون گام مشخص (فرم frmProgress)
    /// </summary>
    public class Progress
    {
        private frmProgress form;

        public static Progress Display(string caption)
        {
            Progress p = new Progress();
            p.form = frmProgress.ShowProgress(caption, 100);
            p.form.progressBar1.Style = System.Windows.Forms.ProgressBarStyle.Marquee;
            return p;
        }

        public void Close()
        {
            form.Close();
        }
    }
}
