/*
 * Shared helpers for the printing code: measuring text and splitting it into lines, replacing
 * digits and folding characters, saving and loading print options and paper settings, and printing
 * a document to image files that are then opened in frmPrintDocument. Options and paper settings
 * are DataSets packed by DataPacker into .prt files under PrintSetting.InstallPath.
 * GetPrintOptionFileName builds the path that both option methods and GetPaperSetting read. The
 * PaperTypeClass from GetPaperSetting feeds SetDocumntSize and ShowPrintedPages.
 * PrintControllerFormat lists the ImageFormat values with their encoders.
 */
using DataPackerPrint = common.DataPacker; // the same packer under the name the printing files use
using System;
using System.Data;
using System.Collections.Generic;
using System.Drawing;
using System.Drawing.Imaging;
using System.Drawing.Printing;
using System.IO;
using System.Windows.Forms;
namespace common
{
  public class PrintManagment
  {
    /// <summary>
    /// Measures str with a Graphics made from a throwaway Label and rounds to whole pixels.
    /// Math.Round uses banker's rounding here, so 12.5 gives 12 and 13.5 gives 14. If making the
    /// Graphics or measuring throws, the Width of a Label holding the font and text is returned
    /// instead.
    /// </summary>
    public static int GetTextWidth(Font font, string str)
    {
      try
      {
        using (Label lbl = new Label())
        using (Graphics gr = lbl.CreateGraphics())
        {
          int w = (int)Math.Round(gr.MeasureString(str, font).Width, 0);
          return w;
        }
      }
      catch
      {
        Label lbl2 =new Label();
        lbl2.Font = font;
        lbl2.Text = str;
        return lbl2.Width;
      }
   }
    /// <summary>
    /// Works like GetTextWidth but returns the measured height, with the Label's Height as the
    /// fallback.
    /// </summary>
    public static int GetTextHeight(Font font, string str)
    {
      try
      {
        Label lbl = new Label();
        Graphics gr = lbl.CreateGraphics();
        int w = (int)Math.Round(gr.MeasureString(str, font).Height, 0);
        return w;
      }
      catch
      {
        Label lbl2 = new Label();
        lbl2.Font = font;
        lbl2.Text = str;
        return lbl2.Height;
      }
    }
    /// <summary>
    /// Replaces each null item of the row with an empty string in place and returns the same row. i
    /// follows the position in ItemArray, so it matches the column index used by dr[i].
    /// DBNull.Value is not null and is left as it is.
    /// </summary>
    public static DataRow RepairDataRow(DataRow dr)
    {
      int i = 0;
      foreach (Object o in dr.ItemArray)
      {
        if (o == null)
        {
          dr[i] = "";
        }
        i++;
      }
      return dr;
    }
    /// <summary>
    /// Does the same for a grid row. It walks the columns of the row's DataGridView, so the row
    /// must belong to a grid, and sets each null cell value to an empty string.
    /// </summary>
    public static DataGridViewRow RepairDataRow(DataGridViewRow dr)
    {
      foreach (DataGridViewColumn dc in dr.DataGridView.Columns)
      {
        if (dr.Cells[dc.Name].Value == null)
        {
          dr.Cells[dc.Name].Value = "";
        }

      }
      return dr;
    }
    /// <summary>
    /// Splits only on CR LF pairs, so a lone CR or LF stays inside a line. Null or empty input
    /// gives one empty line. Example: a, CR LF, CR LF, b gives a, empty, b. A trailing CR LF adds
    /// no empty last line, because the loop stops once the rest is empty.
    /// </summary>
    public static string[] SpliteText(string str)
    {
      if (str == null)
      {
        string[] ss5 = new string[1];
        ss5[0] = "";
        return ss5;
      }
      if (str.Equals(""))
      {
        string[] ss5 = new string[1];
        ss5[0] = "";
        return ss5;

      }
        string Separator = char.ConvertFromUtf32(13) + char.ConvertFromUtf32(10);
        List<String> l = new List<String>();

        string s = str;
        while (s.Equals("") == false)
        {
          int Position = s.IndexOf(Separator);
          if (Position == -1)
          {
            l.Add(s);
            s = "";

          }
          else
          {
            l.Add(s.Substring(0, Position));

            // Skips both separator characters.
            s = s.Substring(Position + 2);
          }
        }
        return l.ToArray();
    }
      /// <summary>
      /// Splits only at CR LF, through the one-argument overload.
      /// </summary>
      public static string[] SpliteText(Font font,string str,int MaxWidth )
    {
      string[] tmp= SpliteText(str);
      
      return tmp;
    }

    /// <summary>
    /// Word-wraps one line of text against MaxWidth. Each round grows a token one character at a
    /// time until it is at least MaxWidth - 1 wide or the text runs out. The token is then cut back
    /// to its last space or, if there is no space after the first character, its last character is
    /// dropped. The cut piece is added and the rest is measured again. Whatever remains once it
    /// fits is added last.
    /// </summary>
    public static string[] SpliteTextWithoutEnter(Font font, string str, int MaxWidth)
    {
      List<String> l = new List<String>();
      string StrToken = "";

      string s = str;
      int w=GetTextWidth(font,s);
      int index = 0;
      while (w > MaxWidth - 1)
      {
        StrToken = "";
        index = 0;

        int len2 = 0;
        while (len2 < MaxWidth - 1 && index < s.Length)
        {
          StrToken += s[index];
          index += 1;
          len2 = GetTextWidth(font, StrToken);

        }
        // index now points to the character that made the token reach the width limit.
        index -= 1;

        // Walks back to the last space. Position 0 is never tested, so a leading space does not
        // count as a break point.
        for (; index > 0 && !StrToken.Substring(index, 1).Equals(" "); index--)
        {
        }


        // No space was found, so the break goes before the last character: a token abcd gives abc.
        // A one-character token keeps its character, so the loop always moves forward.
        if (index == 0)
        {
          index = StrToken.Length - 1;
          if (index == 0)
          {
            index = 1;
          }
          StrToken = StrToken.Substring(0, index);
        }
        else
        {


          // A space was found at index, so the token ends before it and the space starts the next
          // piece. Example: for ab cd cut at ab c, the token is ab and the rest begins with the
          // space.
          StrToken = StrToken.Substring(0, index);
        }

        
        s = s.Substring(index);

       w = GetTextWidth(font, s);

        l.Add(StrToken);

      }
      l.Add(s);
      return l.ToArray();
    }
      /// <summary>
      /// Replaces each ASCII digit 0 to 9 with the string at that index in nums and copies every
      /// other character unchanged. Example: a12 becomes a followed by nums[1] and nums[2]. Null
      /// gives null and empty gives empty.
      /// </summary>
      public static string GetFarsiText(string instr)
    {
      if (instr == null)
      {
        return null;
      }
      string[] nums = new string[10] { "۰", "۱", "۲", "۳", "۴", "۵", "۶", "۷", "۸", "۹" };
      string tmp="";
      for (int i = 0; i < instr.Length; i++)
      {
        switch (instr.Substring(i, 1))
        {
          case "0" :
            tmp += nums[0];
             break;
          case "1" :
            tmp += nums[1];
            break;
          case "2" :
            tmp += nums[2];
            break;
          case "3" :
            tmp += nums[3];
            break;
          case "4" :
            tmp += nums[4];
            break;
          case "5" :
            tmp += nums[5];
            break;
          case "6" :
            tmp += nums[6];
            break;
          case "7" :
            tmp += nums[7];
            break;
          case "8" :
            tmp += nums[8];
            break;
          case "9" :
            tmp += nums[9];
            break;
          default :
            tmp += instr.Substring(i, 1);
            break;
        }
      }
      return tmp;

    }
    /// <summary>
    /// Folds every code point in the first group onto 1610 and every one in the second group onto
    /// 1705, so each group ends up as a single code point. The replacements run in order over the
    /// whole string. Null text throws.
    /// </summary>
    public static string RepairFarsiText(string text)
    {
      text = text.Replace(char.ConvertFromUtf32(1609), char.ConvertFromUtf32(1610));
      text = text.Replace(char.ConvertFromUtf32(1740), char.ConvertFromUtf32(1610));
      text = text.Replace(char.ConvertFromUtf32(1741), char.ConvertFromUtf32(1610));
      text = text.Replace(char.ConvertFromUtf32(1742), char.ConvertFromUtf32(1610));
      text = text.Replace(char.ConvertFromUtf32(1743), char.ConvertFromUtf32(1610));
      text = text.Replace(char.ConvertFromUtf32(1744), char.ConvertFromUtf32(1610));
      text = text.Replace(char.ConvertFromUtf32(1745), char.ConvertFromUtf32(1610));
      text = text.Replace(char.ConvertFromUtf32(1746), char.ConvertFromUtf32(1610));
      text = text.Replace(char.ConvertFromUtf32(1747), char.ConvertFromUtf32(1610));
      text = text.Replace(char.ConvertFromUtf32(64484), char.ConvertFromUtf32(1610));
      text = text.Replace(char.ConvertFromUtf32(64485), char.ConvertFromUtf32(1610));
      text = text.Replace(char.ConvertFromUtf32(64486), char.ConvertFromUtf32(1610));
      text = text.Replace(char.ConvertFromUtf32(64487), char.ConvertFromUtf32(1610));
      text = text.Replace(char.ConvertFromUtf32(64488), char.ConvertFromUtf32(1610));
      text = text.Replace(char.ConvertFromUtf32(64489), char.ConvertFromUtf32(1610));
      text = text.Replace(char.ConvertFromUtf32(64490), char.ConvertFromUtf32(1610));
      text = text.Replace(char.ConvertFromUtf32(64491), char.ConvertFromUtf32(1610));
      text = text.Replace(char.ConvertFromUtf32(65263), char.ConvertFromUtf32(1610));
      text = text.Replace(char.ConvertFromUtf32(65264), char.ConvertFromUtf32(1610));
      text = text.Replace(char.ConvertFromUtf32(65265), char.ConvertFromUtf32(1610));
      text = text.Replace(char.ConvertFromUtf32(65266), char.ConvertFromUtf32(1610));
      text = text.Replace(char.ConvertFromUtf32(65267), char.ConvertFromUtf32(1610));
      text = text.Replace(char.ConvertFromUtf32(65268), char.ConvertFromUtf32(1610));

      text = text.Replace(char.ConvertFromUtf32(1603), char.ConvertFromUtf32(1705));
      text = text.Replace(char.ConvertFromUtf32(1705), char.ConvertFromUtf32(1705));
      text = text.Replace(char.ConvertFromUtf32(1706), char.ConvertFromUtf32(1705));
      text = text.Replace(char.ConvertFromUtf32(1707), char.ConvertFromUtf32(1705));
      text = text.Replace(char.ConvertFromUtf32(1708), char.ConvertFromUtf32(1705));
      text = text.Replace(char.ConvertFromUtf32(1709), char.ConvertFromUtf32(1705));
      text = text.Replace(char.ConvertFromUtf32(1710), char.ConvertFromUtf32(1705));
      text = text.Replace(char.ConvertFromUtf32(64398), char.ConvertFromUtf32(1705));
      text = text.Replace(char.ConvertFromUtf32(64399), char.ConvertFromUtf32(1705));
      text = text.Replace(char.ConvertFromUtf32(64400), char.ConvertFromUtf32(1705));
      text = text.Replace(char.ConvertFromUtf32(64401), char.ConvertFromUtf32(1705));
      text = text.Replace(char.ConvertFromUtf32(65241), char.ConvertFromUtf32(1705));
      text = text.Replace(char.ConvertFromUtf32(65242), char.ConvertFromUtf32(1705));
      text = text.Replace(char.ConvertFromUtf32(65243), char.ConvertFromUtf32(1705));
      text = text.Replace(char.ConvertFromUtf32(65244), char.ConvertFromUtf32(1705));
      return text;
    }
    /// <summary>
    /// Passes -1 as the paper index, which leaves the paper choice in the preview form open.
    /// </summary>
    public static void ShowPrintedPages(PrintDocument pd, String fileNamePrifix, PaperTypeClass paper)
    {
      ShowPrintedPages(pd,fileNamePrifix,-1,paper);
    }
    /// <summary>
    /// Prints pd to image files in a fresh folder and shows them in frmPrintDocument. The folder is
    /// PrintedFiles\N under InstallPath, with N starting at 1. A missing folder is created; an
    /// existing one is deleted and made again, and if that fails, for instance while its files are
    /// still in use, the next N is tried. A PaperIndex of 0 or more preselects that paper in the
    /// form's combo box and locks it.
    /// </summary>
    public static void ShowPrintedPages(PrintDocument pd, String fileNamePrifix,int PaperIndex,PaperTypeClass paper)
    {
      int pageIndex = 1;
      string PrintedFilesDir = PrintSetting.InstallPath + "\\PrintedFiles";
      string PrintedFilDir = PrintedFilesDir + "\\" + pageIndex;
      bool exitFlag = true;
      while (exitFlag)
      {
        if (!Directory.Exists(PrintedFilDir))
        {
          Directory.CreateDirectory(PrintedFilDir);
          exitFlag = false;
        }
        else
        {
          try
          {
            Directory.Delete(PrintedFilDir, true);
            Directory.CreateDirectory(PrintedFilDir);
            exitFlag = false;
          }
          catch
          {
            pageIndex += 1;
            PrintedFilDir = PrintedFilesDir + "\\" + pageIndex;

          }
      }
      }
      float PrintQuality = 2f;
      long jpgcompress2 = 100L;
      // With a fixed seed, rnd.Next(1,1000) returns the same suffix on every call.
      Random rnd = new Random(23);

      string PrintedPageFileName =PrintedFilDir + "\\" + fileNamePrifix+ rnd.Next(1,1000);
    
      ImageFormat fileType = System.Drawing.Imaging.ImageFormat.Png;
      // The file controller gets PNG as the format plus the quality and compression values. The
      // status dialog wraps it and shows the given message while the pages are made.
      PrintController printCon = new PrintControllerFile(fileType, PrintQuality, jpgcompress2, PrintedPageFileName);
      pd.PrintController = new PrintControllerWithStatusDialog(printCon, "...کمي صبر کنيد:در حال ايجاد صفحات چاپي");
      // Print runs synchronously, so all page files exist before the preview form opens. Without
      // an installed printer the page files are made by the file controller itself.
      if (pd.PrinterSettings.IsValid)
        pd.Print();
      else
        ((PrintControllerFile)printCon).Print(pd, paper);
     
      frmPrintDocument frm = new frmPrintDocument(PrintedFilDir,paper);
      if (PaperIndex >= 0)
      {
        frm.cmbPaper.SelectedIndex = PaperIndex;
        frm.cmbPaper.Enabled = false;
      }
      frm.ShowDialog();

   }

    private static void PrintWithStimulsoft(string path)
    { 
    }

    /// <summary>
    /// Loads a .prt file written by SavePrintedOptions and returns null if the file is missing.
    /// Each GridRows row becomes one PrintedListOption, and row 0 of Titles fills the four titles.
    /// Column names, ReaportFooter included, must match SavePrintedOptions. A file with no grid
    /// rows gives listOptions null, not an empty array. A missing table, or a colIndex or colWidth
    /// that is not a number, throws.
    /// </summary>
    public static PrintedOption GetPrintedOptions(String fileName)
    {
      if (!File.Exists(fileName))
      {
        return null;
      }
      byte[] bs = File.ReadAllBytes(fileName);
      DataSet ds=DataPackerPrint.UnpackData(bs);
      PrintedOption option = new PrintedOption();
      List<PrintedListOption> l = new List<PrintedListOption>();
      foreach (DataRow dr in ds.Tables["GridRows"].Rows)
      {
        PrintedListOption o = new PrintedListOption();
        o.colIndex = Convert.ToInt32(dr["colIndex"].ToString());
        o.title = dr["colTitle"].ToString();
        o.colName = dr["colName"].ToString();
        o.width = Convert.ToInt32(dr["colWidth"].ToString());
        try
        {
          // Older files have no HasSum column. The lookup throws in that case and HasSum becomes
          // false.
          o.HasSum = dr["HasSum"].ToString().Equals("1");
        }
        catch
        {
          o.HasSum = false;
        }
        l.Add(o);
      }
      option.reprotTitle = ds.Tables["Titles"].Rows[0]["ReportHeader"].ToString();
      option.pageTitle = ds.Tables["Titles"].Rows[0]["PageHeader"].ToString();
      option.reportFooter = ds.Tables["Titles"].Rows[0]["ReaportFooter"].ToString();
      option.pageFooter = ds.Tables["Titles"].Rows[0]["PageFooter"].ToString();
      option.listOptions = null;
      if (l.Count > 0)
      {
        option.listOptions = l.ToArray();
      }
      return option;
    }

    /// <summary>
    /// Writes the options as a packed DataSet and replaces any existing file. GridRows gets one row
    /// of string columns per list option, and Titles gets a single row. The folder is the text
    /// before the last backslash and is created if needed, so fileName must contain a backslash.
    /// </summary>
    public static void SavePrintedOptions(String fileName,PrintedOption option)
    {
      if (!Directory.Exists(fileName.Substring(0,fileName.LastIndexOf("\\"))))
      {
        Directory.CreateDirectory(fileName.Substring(0,fileName.LastIndexOf("\\")));
      }
      DataTable dt = new DataTable("GridRows");
      dt.Columns.Add("isPrintedCheck");
      dt.Columns.Add("colWidth");
      dt.Columns.Add("colTitle");
      dt.Columns.Add("colName");
      dt.Columns.Add("colIndex");
      dt.Columns.Add("HasSum");
      if (option.listOptions != null)
      {
        foreach (PrintedListOption o in option.listOptions)
        {
          DataRow newRow = dt.NewRow();
          newRow["isPrintedCheck"] = "1";
          newRow["colWidth"] = o.width.ToString();
          newRow["colTitle"] = o.title;
          newRow["colName"] = o.colName;
          newRow["colIndex"] = o.colIndex.ToString();
          newRow["HasSum"] = o.HasSum ? "1" : "0";
          dt.Rows.Add(newRow);
        }
      }
      DataSet ds = new DataSet();
      ds.Tables.Add(dt);
      DataTable tt = new DataTable("Titles");
      tt.Columns.Add("ReportHeader");
      tt.Columns.Add("PageHeader");
      tt.Columns.Add("PageFooter");
      tt.Columns.Add("ReaportFooter");
      DataRow r = tt.NewRow();
      r["ReportHeader"] = option.reprotTitle;
      r["PageHeader"] = option.pageTitle;
      r["PageFooter"] = option.pageFooter;
      r["ReaportFooter"] = option.reportFooter;
      tt.Rows.Add(r);
      ds.Tables.Add(tt);
      File.WriteAllBytes(fileName,DataPackerPrint.PackDataSet(ds));
    }

    /// <summary>
    /// Builds the options file path from the form name and the grid name; the DataGridView wins
    /// when both grids are given. Example: form frmA with GridEX grid1 gives
    /// InstallPath\printedOptions\frmADgvEXgrid1.prt, and with no grid the name is frmADSet.prt.
    /// </summary>
    public static String GetPrintOptionFileName(Form callerForm,DataGridView dgv,Janus.Windows.GridEX.GridEX dgvEx)
    {
      string FileName = callerForm.Name;
      if (dgv != null)
      {
        FileName += "DGridView" + dgv.Name;
      }
      else if (dgvEx != null)
      {
        FileName += "DgvEX" + dgvEx.Name;

        
      }
      else
      {
        FileName += "DSet";
      }
      FileName += ".prt";
      FileName = PrintSetting.InstallPath + "\\printedOptions\\" + FileName;

      return FileName;
    }

    /// <summary>
    /// Fixed path of the print font file, in the same printedOptions folder.
    /// </summary>
    public static String GetPrintFontsFileName()
    {
      string FileName = "PrintFont.prt";
      
      FileName = PrintSetting.InstallPath + "\\printedOptions\\" + FileName;

      return FileName;
    }

    /// <summary>
    /// Sets the paper size from PaperType's Width and Height, in hundredths of an inch as PaperSize
    /// expects, along with zero margins and the landscape flag. PaperType's own margins are not
    /// applied here.
    /// </summary>
    public static void SetDocumntSize(PrintDocument pd, PaperTypeClass PaperType)
    {
      PaperSize size = new PaperSize("custom", PaperType.Width, PaperType.Height);
      
      pd.DefaultPageSettings.Margins = new Margins(0,0, 0, 0);    
      pd.DefaultPageSettings.Landscape = PaperType.IsLandscape;    
      pd.DefaultPageSettings.PaperSize = size;
    }
    /// <summary>
    /// Returns the paper settings stored in the file's PaperSize table. An empty name, a missing
    /// file or a file without that table gives the default: A4, 827 by 1169, portrait. Otherwise
    /// row 0 supplies size, margins and IsLandscape stored as 1 or 0. The size kind comes from
    /// width and height only: 1169 by 1654 is A3, 827 by 1169 is A4, 583 by 827 is A5, and anything
    /// else, including a swapped 1169 by 827, is Custom. A file written only by SavePrintedOptions
    /// has no PaperSize table and gives the default.
    /// </summary>
    public static PaperTypeClass GetPaperSetting(string filename)
    {
      PaperTypeClass PaperType = new PaperTypeClass(PageSizes.A4, 827, 1169, false, 60, 50, 50, 50);
      if (filename.Equals(""))
      {
        return PaperType;
      }
      if (File.Exists(filename) )
      {
        byte[] bs = File.ReadAllBytes(filename);
        DataSet ds = DataPackerPrint.UnpackData(bs);
        DataTable dt = ds.Tables["PaperSize"];
        if (dt == null)
        {
          return PaperType;
        }
        DataRow dr = dt.Rows[0];
        PaperType.Width = Convert.ToInt32(dr["Width"].ToString());
        PaperType.Height = Convert.ToInt32(dr["Height"].ToString());
        PaperType.MarginTop = Convert.ToInt32(dr["MarginTop"].ToString());
        PaperType.MarginBottom = Convert.ToInt32(dr["MarginBottom"].ToString());
        PaperType.MarginLeft = Convert.ToInt32(dr["MarginLeft"].ToString());
        PaperType.MarginRight = Convert.ToInt32(dr["MarginRight"].ToString());
        PaperType.IsLandscape = dr["IsLandscape"].ToString().Equals("1");
        if (Convert.ToInt32(dr["Width"].ToString()) == 1169 && Convert.ToInt32(dr["Height"].ToString()) == 1654)
        {
          PaperType.size = PageSizes.A3;
        }
        else if (Convert.ToInt32(dr["Width"].ToString()) == 827 && Convert.ToInt32(dr["Height"].ToString()) == 1169)
        {
          PaperType.size = PageSizes.A4;

        }
        else if (Convert.ToInt32(dr["Width"].ToString()) == 583 && Convert.ToInt32(dr["Height"].ToString()) == 827)
        {
          PaperType.size = PageSizes.A5;

        }
        else
        {
          PaperType.size = PageSizes.Custom;

        }
        
      }
      return PaperType;
    }
}


  /// <summary>
  /// Pairs each ImageFormat with its name and encoder. The constructor is private, so instances
  /// come only from Formats.
  /// </summary>
  public class PrintControllerFormat
  {
    #region" Property "

    public string Name
    {
      get
      {
        return this._Name;
      }
    }
    public System.Drawing.Imaging.ImageFormat Format
    {
      get
      {
        return this._Format;
      }
    }
    public System.Drawing.Imaging.ImageCodecInfo Codec
    {
      get
      {
        return this._Codec;
      }
    }


    #endregion
    #region" Instance Field "

    private string               _Name = String.Empty;
    private System.Drawing.Imaging.ImageFormat      _Format;
    private System.Drawing.Imaging.ImageCodecInfo   _Codec;


    #endregion
    #region" Instance Constructor "

    private PrintControllerFormat()
    {
    }


    #endregion


    #region" Static Field"

    /// <summary>
    /// Built anew on each read. Reflection finds every public static property of ImageFormat whose
    /// type is ImageFormat, such as Png, and each becomes one entry with its name, value and
    /// encoder.
    /// </summary>
    public static PrintControllerFormat[] Formats
    {
      get
      {
        System.Collections.ArrayList ListInstance=new System.Collections.ArrayList();

        System.Type  ref_type = typeof(System.Drawing.Imaging.ImageFormat);

        System.Reflection.PropertyInfo[] pinfo_list = ref_type.GetProperties(System.Reflection.BindingFlags.Static
          | System.Reflection.BindingFlags.Public);

        foreach(System.Reflection.PropertyInfo pinfo in pinfo_list)
        {
          if(pinfo.PropertyType == ref_type)
          {
            PrintControllerFormat  pformat_instance = new PrintControllerFormat();

            pformat_instance._Name = pinfo.Name;
            pformat_instance._Format = (System.Drawing.Imaging.ImageFormat) pinfo.GetValue(null,null);
            pformat_instance._Codec = GetImageCodecInfo(pformat_instance._Format);

            ListInstance.Add(pformat_instance);
          }
        }

        PrintControllerFormat[] pformat_list = new PrintControllerFormat[ListInstance.Count];

        ListInstance.CopyTo(pformat_list);

        return pformat_list;
      }
    }


    #endregion
    #region" Static Method"

    /// <summary>
    /// Returns the installed encoder whose FormatID equals the format's Guid, or null if none
    /// matches, so an entry in Formats can have a null Codec.
    /// </summary>
    public static  System.Drawing.Imaging.ImageCodecInfo GetImageCodecInfo(System.Drawing.Imaging.ImageFormat format)
    {
      System.Drawing.Imaging.ImageCodecInfo[] codecInfoList = System.Drawing.Imaging.ImageCodecInfo.GetImageEncoders();

      foreach(System.Drawing.Imaging.ImageCodecInfo codecInfo in codecInfoList)
      {
        if(codecInfo.FormatID == format.Guid)
          return codecInfo;
      }

      return null;
    }


    #endregion


  }
}
