namespace SchoolAccounting.obreno
{
    using System.CodeDom.Compiler;

    [GeneratedCode("System.Web.Services", "4.6.1055.0")]
    public delegate void GetSettingUrlCompletedEventHandler(object sender, GetSettingUrlCompletedEventArgs e);

    [GeneratedCode("System.Web.Services", "4.6.1055.0")]
    public delegate void IsLogedInCompletedEventHandler(object sender, IsLogedInCompletedEventArgs e);

    [GeneratedCode("System.Web.Services", "4.6.1055.0")]
    public delegate void Login2CompletedEventHandler(object sender, Login2CompletedEventArgs e);

    [GeneratedCode("System.Web.Services", "4.6.1055.0")]
    public delegate void LoginCompletedEventHandler(object sender, LoginCompletedEventArgs e);

    [GeneratedCode("System.Web.Services", "4.6.1055.0")]
    public delegate void SendDocsViaWebServiceCompletedEventHandler(object sender, SendDocsViaWebServiceCompletedEventArgs e);

    [GeneratedCode("System.Web.Services", "4.6.1055.0")]
    public delegate void UploadAccountsCompletedEventHandler(object sender, UploadAccountsCompletedEventArgs e);

    [GeneratedCode("System.Web.Services", "4.6.1055.0")]
    public delegate void UploadChequeIssueRequestCompletedEventHandler(object sender, UploadChequeIssueRequestCompletedEventArgs e);

    [GeneratedCode("System.Web.Services", "4.6.1055.0")]
    public delegate void UploadDocRowDetailsCompletedEventHandler(object sender, UploadDocRowDetailsCompletedEventArgs e);

    [GeneratedCode("System.Web.Services", "4.6.1055.0")]
    public delegate void UploadDocRowsCompletedEventHandler(object sender, UploadDocRowsCompletedEventArgs e);

    [GeneratedCode("System.Web.Services", "4.6.1055.0")]
    public delegate void UploadDocs2CompletedEventHandler(object sender, UploadDocs2CompletedEventArgs e);

    [GeneratedCode("System.Web.Services", "4.6.1055.0")]
    public delegate void UploadDocsCompletedEventHandler(object sender, UploadDocsCompletedEventArgs e);

    [GeneratedCode("System.Web.Services", "4.6.1055.0")]
    public delegate void UploadOrgFiscalYearCompletedEventHandler(object sender, UploadOrgFiscalYearCompletedEventArgs e);

    [GeneratedCode("System.Web.Services", "4.6.1055.0")]
    public delegate void UploadSignersCompletedEventHandler(object sender, UploadSignersCompletedEventArgs e);

    [GeneratedCode("System.Web.Services", "4.6.1055.0")]
    public delegate void UploadTarazCompletedEventHandler(object sender, UploadTarazCompletedEventArgs e);
}
