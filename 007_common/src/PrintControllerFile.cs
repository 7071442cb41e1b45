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
            // اندازه کاغذ به صدم اينچ؛ در حالت افقي طول و عرض جابجا مي شوند
            int w = e.PageSettings.PaperSize.Width, h = e.PageSettings.PaperSize.Height;
            if (e.PageSettings.Landscape)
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

        public override void OnEndPage(PrintDocument document, PrintPageEventArgs e)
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
