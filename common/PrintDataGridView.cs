/*
 * Prints a DataGridView's rows, taking print options from a dialog or from the caller. print sets
 * the printer and paper size on a PrintDocument and passes it to PrintManagment.ShowPrintedPages.
 * Each PrintPage event runs pd_PrintList, which builds one rptDataGrid on the first page, reuses
 * it for later pages and resets the first-page flag once no pages remain.
 */
#region using
using System;
using System.Windows.Forms;
using System.Drawing.Printing;
#endregion
namespace common
{
	public class PrintDataGridView
	{
		
		/// <summary>
		/// When true, the next page event builds a new report; print and the last page both set it
		/// back so a later print starts over.
		/// </summary>
		private bool isFirstTime = true;
		private System.Windows.Forms.DataGridView dgv1;
		rptDataGrid rptList1;
		private PrintedOption option;
		private string OptionFileName = "";
		#region Print
		public void print(DataGridView dgv1, System.Windows.Forms.Form callerForm, PrintedOption printOption, bool showOtionForm)
		{
			this.dgv1 = dgv1;
			// An empty grid returns before any dialog or document is created.
			if (dgv1.Rows.Count == 0)
			{
				return;
			}

			// A null option or showOtionForm opens the dialog; cancelling it ends printing.
			if (printOption == null || showOtionForm)
			{
				frmGetPrintOption frm = new frmGetPrintOption(callerForm, this.dgv1);
				frm.ShowDialog();
				if (frm.winState == frmGetPrintOption.WindowsState.Canceled)
					return;

				option = frm.getPrintedOptions();

			}
			else
				option = printOption;
			try
			{
				isFirstTime = true;
				PrintDocument doc = new PrintDocument();
				doc.DefaultPageSettings.PrinterSettings.PrinterName = PrintSetting.PrinterName;
				OptionFileName = PrintManagment.GetPrintOptionFileName(callerForm, dgv1, null);
				PaperTypeClass osz = PrintManagment.GetPaperSetting(OptionFileName);
				PrintManagment.SetDocumntSize(doc, osz);
				doc.PrintPage += new PrintPageEventHandler(pd_PrintList);
				PrintManagment.ShowPrintedPages(doc, "doc", osz);
			}
			catch (Exception ex)
			{
				System.Windows.Forms.MessageBox.Show(ex.Message);
			}
		}

		#endregion
		#region PrintPage
		void pd_PrintList(object sender, PrintPageEventArgs ev)
		{
			if (isFirstTime)
			{
				isFirstTime = false;

				// Paper settings are read again from the file name that print stored.
				rptList1 = new rptDataGrid(ev, this.dgv1, option, PrintManagment.GetPaperSetting(OptionFileName));
			}
			PrintManager rptList = rptList1;
			rptList.setDocument(ev);
			rptList.printHeader();
			rptList.printContent();
			rptList.printFooter();

			// The document keeps asking for pages while the report reports a next page.
			ev.HasMorePages = rptList.hasNextPage();
			if (!rptList.hasNextPage())
			{
				isFirstTime = true;
			}
		}
		#endregion
	} }
