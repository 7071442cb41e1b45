/*
 * Prints the rows of a Janus GridEX to page image files and then opens them in a preview form.
 * print takes the column and title options from a dialog or from the caller, sets the printer and
 * paper, and passes the document to PrintManagment.ShowPrintedPages. The PrintPage handler then
 * has one rptDataGridEX, kept across pages, draw each page's header, content and footer.
 */
using System;
using System.Windows.Forms;
using Janus.Windows.GridEX;
using System.Drawing.Printing;
using System.Drawing.Drawing2D;

namespace common
{
  #region rptDataGridex
  #region PrintDataGridex
  public class PrintDataGridEX
  {
    #region variable

    /// <summary>
    /// True until the first page of a run is drawn, which tells the handler to build a new report
    /// object.
    /// </summary>
    bool isFirstTime = true;
    private GridEX dgv1;
    private rptDataGridEX rptList1;
    
    private PrintedOption option;
    private string OptionFileName = "";

    #endregion


    #region functions


    public void print(GridEX dgv1, Form callerForm, PrintedOption printOption, bool showOtionForm)
    {
      this.dgv1 = dgv1;
      // An empty grid prints nothing and shows no dialog.
      if (dgv1.RowCount == 0)
      {
        return;
      }
      
      if (printOption == null || showOtionForm)
      {
        frmGetPrintOption printOptionFrm = new frmGetPrintOption(callerForm, dgv1);
        printOptionFrm.ShowDialog();
        if (printOptionFrm.winState == frmGetPrintOption.WindowsState.Canceled)
        {
          return;
        }
        option = printOptionFrm.getPrintedOptions();
      }
      else
      {
        option = printOption;
        
      }
      try
      {
        isFirstTime = true;
        PrintDocument pd = new PrintDocument();
        pd.DefaultPageSettings.PrinterSettings.PrinterName = PrintSetting.PrinterName;

        OptionFileName = PrintManagment.GetPrintOptionFileName(callerForm, null, dgv1);
        PaperTypeClass PaperType = PrintManagment.GetPaperSetting(OptionFileName);

        PrintManagment.SetDocumntSize(pd, PaperType);
        
        pd.PrintPage += new PrintPageEventHandler(pd_PrintList);
        PrintManagment.ShowPrintedPages(pd, "doc", PaperType);
      }
      catch (Exception ex)
      {
        MessageBox.Show(ex.Message);
      }
    }

    private void pd_PrintList(object sender, PrintPageEventArgs ev)
    {
      // The report object is made once per run and keeps the paging position between PrintPage
      // calls.
      if (isFirstTime)
      {
        isFirstTime = false;
        rptList1 = new rptDataGridEX(ev, dgv1, option, PrintManagment.GetPaperSetting(OptionFileName));
     }
      PrintManager pMagnager = rptList1;
      pMagnager.setDocument(ev);
      pMagnager.printHeader();
      pMagnager.printContent();
      pMagnager.printFooter();
      ev.HasMorePages = pMagnager.hasNextPage();
      // Resetting after the last page lets a later run of the same document start with a new
      // report.
      if (!pMagnager.hasNextPage())
      {
        isFirstTime = true;
      }
    }
    #endregion
  }
  #endregion
  #endregion
}
