/*
 * Keeps the fonts that printing uses in static fields. They start at Arial defaults and are
 * replaced when LoadFonts reads the saved settings. GetFont builds every font with character set
 * 178. If no settings file exists, LoadFonts first writes one with the default font rows and a
 * paper row, packed through DataPackerPrint at the path from PrintManagment. It then unpacks that
 * file and assigns one static font per matching Position row. Until LoadFonts succeeds, printing
 * uses the initializer defaults below.
 */
using DataPackerPrint = common.DataPacker; // the same packer under the name the printing files use
using System;
using System.Data;
using System.Drawing;
using System.Drawing.Printing;
using System.IO;

namespace common
{
    /// <summary>
    /// Instance fields describe one font setting. The static fields are the fonts currently used
    /// for printing, and LoadFonts replaces them.
    /// </summary>
    public class PrintFontClass
    {
        /// <summary>
        /// Instance defaults, read only by the GetFont(PrintFontClass) overload, give Arial 12
        /// regular.
        /// </summary>
        public string Name = "Arial";
        public int Size = 12;
        public bool IsBold;
        /// <summary>
        /// These initializers match the rows LoadFonts writes for a new file: MainTitle 16, Signer
        /// 10 and the others 12, all regular.
        /// </summary>
        public static Font fontMainTitle = GetFont("Arial", 16, false);
        public static Font fontListTitle = GetFont("Arial", 12, false);
        public static Font fontAllText = GetFont("Arial", 12, false);
        public static Font fontDate = GetFont("Arial", 12, false);
        public static Font fontPrice = GetFont("Arial", 12, false);
        public static Font fontListText = GetFont("Arial", 12, false);
        public static Font fontSigner = GetFont("Arial", 10, false);

        /// <summary>
        /// Character set 178 is the GDI Arabic charset, needed for Persian glyphs. If the first
        /// attempt throws, the font is created again as Bold.
        /// </summary>
        public static Font GetFont(String Name, int Size, bool IsBold)
        {
            // If the Bold retry below also throws, the exception leaves GetFont. Inside LoadFonts,
            // that makes LoadFonts return null.
            try
            {
                if (IsBold)
                    return new Font(Name, Size * 1f, FontStyle.Bold, GraphicsUnit.Point, ((byte)(178)));
                else
                    return new Font(Name, Size * 1f, FontStyle.Regular, GraphicsUnit.Point, ((byte)(178)));
            }
            catch
            {
                // The retry ignores IsBold, so a request for a regular font can come back bold.
                return new Font(Name, Size * 1f, FontStyle.Bold, GraphicsUnit.Point, ((byte)(178)));
            }
        }
        public static Font GetFont(PrintFontClass font)
        {
            // A null argument throws here, because its fields are read directly.
            return GetFont(font.Name, font.Size, font.IsBold);
        }

        /// <summary>
        /// Creates the settings file with default fonts and A4 paper when it does not exist, then
        /// loads every font row into the static fonts. Unknown Position values are ignored.
        /// </summary>
        public static DataTable LoadFonts()
        {
            DataTable dt;
            DataRow dr;
            // An existing file is never rewritten or repaired. A file missing some Position rows
            // leaves those fonts at their current values.
            if (!File.Exists(PrintManagment.GetPrintFontsFileName()))
            {
                // The columns are added without a type, so every value is held as a string and
                // parsed when read back.
                dt = new DataTable("PrintFonts");
                dt.Columns.Add("Position");
                dt.Columns.Add("FontName");
                dt.Columns.Add("FontSize");
                dt.Columns.Add("IsBold");

                dr = dt.NewRow();
                dr["Position"] = "MainTitle";
                dr["FontName"] = "Arial";
                dr["FontSize"] = "16";
                // IsBold is stored as text. Only "1" means bold, and any other value reads as
                // regular.
                dr["IsBold"] = "0";
                dt.Rows.Add(dr);

                dr = dt.NewRow();
                dr["Position"] = "ListTitle";
                dr["FontName"] = "Arial";
                dr["FontSize"] = "12";
                dr["IsBold"] = "0";
                dt.Rows.Add(dr);

                dr = dt.NewRow();
                dr["Position"] = "ListText";
                dr["FontName"] = "Arial";
                dr["FontSize"] = "12";
                dr["IsBold"] = "0";
                dt.Rows.Add(dr);

                dr = dt.NewRow();
                dr["Position"] = "Date";
                dr["FontName"] = "Arial";
                dr["FontSize"] = "12";
                dr["IsBold"] = "0";
                dt.Rows.Add(dr);

                dr = dt.NewRow();
                dr["Position"] = "Price";
                dr["FontName"] = "Arial";
                dr["FontSize"] = "12";
                dr["IsBold"] = "0";
                dt.Rows.Add(dr);

                dr = dt.NewRow();
                dr["Position"] = "Signer";
                dr["FontName"] = "Arial";
                dr["FontSize"] = "10";
                dr["IsBold"] = "0";
                dt.Rows.Add(dr);

                dr = dt.NewRow();
                dr["Position"] = "AllText";
                dr["FontName"] = "Arial";
                dr["FontSize"] = "12";
                dr["IsBold"] = "0";
                dt.Rows.Add(dr);

                // Paper values are written as strings, like the font values.
                DataTable dt2 = new DataTable("PaperSize");
                dt2.Columns.Add("Width");
                dt2.Columns.Add("Height");
                dt2.Columns.Add("IsLandscape");
                dt2.Columns.Add("MarginTop");
                dt2.Columns.Add("MarginBottom");
                dt2.Columns.Add("MarginLeft");
                dt2.Columns.Add("MarginRight");

                dr = dt2.NewRow();
                // Default paper sizes are in hundredths of an inch, so 827x1169 is A4.
                dr["Width"] = "827";
                dr["Height"] = "1169";
                dr["IsLandscape"] = "0";
                dr["MarginTop"] = "50";
                dr["MarginBottom"] = "50";
                dr["MarginLeft"] = "50";
                dr["MarginRight"] = "50";
                dt2.Rows.Add(dr);

                DataSet ds = new DataSet();
                ds.Tables.Add(dt);
                ds.Tables.Add(dt2);
                // The folder is everything before the last backslash. A path with no backslash
                // makes LastIndexOf return -1, and then Substring throws. This block is outside
                // the try, so its errors reach the caller instead of producing null.
                Directory.CreateDirectory(PrintManagment.GetPrintFontsFileName().Substring(0, PrintManagment.GetPrintFontsFileName().LastIndexOf("\\")));
                // The bytes from PackDataSet must be readable by UnpackData below, or every load
                // fails and returns null.
                File.WriteAllBytes(PrintManagment.GetPrintFontsFileName(), DataPackerPrint.PackDataSet(ds));
            }
            try
            {
                // Any failure while reading or parsing returns null. Fonts already replaced before
                // the error stay changed.
                DataSet ds = DataPackerPrint.UnpackData(File.ReadAllBytes(PrintManagment.GetPrintFontsFileName()));
                // If the file has no table named PrintFonts, this lookup gives null, the loop
                // throws, and the method returns null.
                foreach (DataRow r in ds.Tables["PrintFonts"].Rows)
                {
                    // When two rows share a Position, the later row wins because each match
                    // overwrites the field.
                    switch (r["Position"].ToString())
                    {
                        case "MainTitle":
                            PrintFontClass.fontMainTitle = GetFont(r["FontName"].ToString(),
                                Convert.ToInt32(r["FontSize"].ToString()),
                                r["IsBold"].ToString().Equals("1"));
                            break;
                        case "ListTitle":
                            PrintFontClass.fontListTitle = GetFont(r["FontName"].ToString(),
                                Convert.ToInt32(r["FontSize"].ToString()),
                                r["IsBold"].ToString().Equals("1"));
                            break;
                        case "ListText":
                            PrintFontClass.fontListText = GetFont(r["FontName"].ToString(),
                                Convert.ToInt32(r["FontSize"].ToString()),
                                r["IsBold"].ToString().Equals("1"));
                            break;
                        case "Date":
                            PrintFontClass.fontDate = GetFont(r["FontName"].ToString(),
                                Convert.ToInt32(r["FontSize"].ToString()),
                                r["IsBold"].ToString().Equals("1"));
                            break;
                        case "Price":
                            PrintFontClass.fontPrice = GetFont(r["FontName"].ToString(),
                                Convert.ToInt32(r["FontSize"].ToString()),
                                r["IsBold"].ToString().Equals("1"));
                            break;
                        case "Signer":
                            PrintFontClass.fontSigner = GetFont(r["FontName"].ToString(),
                                Convert.ToInt32(r["FontSize"].ToString()),
                                r["IsBold"].ToString().Equals("1"));
                            break;
                        case "AllText":
                            PrintFontClass.fontAllText = GetFont(r["FontName"].ToString(),
                                Convert.ToInt32(r["FontSize"].ToString()),
                                r["IsBold"].ToString().Equals("1"));
                            break;
                    }
                }
                // Only the fonts table is returned. The PaperSize table is written here but not
                // read by this method.
                return ds.Tables[0];
            }
            catch { return null; }
        }
    }
}
