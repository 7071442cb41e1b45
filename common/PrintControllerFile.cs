using System;
using System.Drawing;
using System.Drawing.Drawing2D;
using System.Drawing.Imaging;
using System.Drawing.Printing;
using System.IO;

namespace common
{
    /// <summary>
    /// يک PrintController که هر صفحه را به جاي چاپگر در يک فايل تصوير مي کشد:
    /// prefix + شماره صفحه (سه رقمي) + پسوند قالب. quality ضريب وضوح (1 = 100 نقطه در اينچ) و
    /// compression کيفيت فشرده سازي (براي jpeg) است
    /// </summary>
    public class PrintControllerFile : PrintController
    {
        private ImageFormat format;
        private float quality;
        private long compression;
        private string prefix;
        private int pageNo;
        private Bitmap page;
        private Graphics graphics;

        public PrintControllerFile(ImageFormat format, float quality, long compression, string prefix)
        {
            this.format = format;
            this.quality = quality;
            this.compression = compression;
            this.prefix = prefix;
        }

        public override bool IsPreview
        {
            get { return true; }
        }

        public override void OnStartPrint(PrintDocument document, PrintEventArgs e)
        {
            pageNo = 0;
        }

        public override Graphics OnStartPage(PrintDocument document, PrintPageEventArgs e)
        {
            return StartPage(e.PageSettings.PaperSize.Width, e.PageSettings.PaperSize.Height, e.PageSettings.Landscape);
        }

        public override void OnEndPage(PrintDocument document, PrintPageEventArgs e)
        {
            EndPage();
        }

        /// <summary>
        /// صفحات را بدون چاپگر مي سازد (PrintDocument.Print چاپگر نصب شده مي خواهد): رويداد PrintPage
        /// سند براي هر صفحه با کاغذ paper فراخواني مي شود تا HasMorePages نادرست شود
        /// </summary>
        public void Print(PrintDocument document, PaperTypeClass paper)
        {
            System.Reflection.MethodInfo onPrintPage = typeof(PrintDocument).GetMethod("OnPrintPage",
                System.Reflection.BindingFlags.NonPublic | System.Reflection.BindingFlags.Instance);
            Rectangle bounds = paper.IsLandscape ? new Rectangle(0, 0, paper.Height, paper.Width) : new Rectangle(0, 0, paper.Width, paper.Height);
            OnStartPrint(document, new PrintEventArgs());
            PrintPageEventArgs e;
            do
            {
                e = new PrintPageEventArgs(StartPage(paper.Width, paper.Height, paper.IsLandscape), bounds, bounds, document.DefaultPageSettings);
                try
                {
                    onPrintPage.Invoke(document, new object[] { e });
                }
                catch (System.Reflection.TargetInvocationException ex)
                {
                    graphics.Dispose();
                    page.Dispose();
                    System.Runtime.ExceptionServices.ExceptionDispatchInfo.Capture(ex.InnerException).Throw();
                }
                EndPage();
            } while (e.HasMorePages && !e.Cancel);
        }

        /// <summary>w و h کاغذ به صدم اينچ؛ در حالت افقي جابجا مي شوند</summary>
        private Graphics StartPage(int w, int h, bool landscape)
        {
            if (landscape)
            {
                int t = w; w = h; h = t;
            }
            page = new Bitmap((int)(w * quality), (int)(h * quality));
            page.SetResolution(100 * quality, 100 * quality);
            graphics = Graphics.FromImage(page);
            graphics.Clear(Color.White);
            graphics.PageUnit = GraphicsUnit.Pixel;
            graphics.ScaleTransform(quality, quality);
            graphics.SmoothingMode = SmoothingMode.AntiAlias;
            graphics.TextRenderingHint = System.Drawing.Text.TextRenderingHint.AntiAlias;
            return graphics;
        }

        private void EndPage()
        {
            pageNo++;
            graphics.Dispose();
            ImageCodecInfo codec = PrintControllerFormat.GetImageCodecInfo(format);
            EncoderParameters parameters = new EncoderParameters(1);
            parameters.Param[0] = new EncoderParameter(System.Drawing.Imaging.Encoder.Quality, compression);
            // از راه FileStream، تا مسيرهاي با \ در Mono هم به پوشه درست بروند
            using (FileStream fs = new FileStream(prefix + pageNo.ToString("000") + "." + format.ToString().ToLower(), FileMode.Create))
            {
                if (codec == null)
                    page.Save(fs, format);
                else
                    page.Save(fs, codec, parameters);
            }
            page.Dispose();
        }

        public override void OnEndPrint(PrintDocument document, PrintEventArgs e)
        {
        }
    }
}
