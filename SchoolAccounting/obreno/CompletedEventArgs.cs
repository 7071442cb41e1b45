/*
 * Event-argument types for the accounting service's asynchronous calls, one per operation. Each
 * class only forwards the error, the cancellation flag and the caller's state to
 * AsyncCompletedEventArgs and declares no members of its own. A handler therefore learns the
 * outcome from Error and Cancelled, and recognises its own call by UserState.
 */
namespace SchoolAccounting.obreno
{
    using System;
    using System.ComponentModel;

    // نتيجه فراخواني هاي ناهمزمان وب سرويس (همراه نماينده هاي فايل obrenoDL.cs)
    public class GetSettingUrlCompletedEventArgs : AsyncCompletedEventArgs { public GetSettingUrlCompletedEventArgs(Exception error, bool cancelled, object userState) : base(error, cancelled, userState) { } }
    /// <summary>
    /// Error holds the exception from a failed call; null means the call finished without one.
    /// </summary>
    public class IsLogedInCompletedEventArgs : AsyncCompletedEventArgs { public IsLogedInCompletedEventArgs(Exception error, bool cancelled, object userState) : base(error, cancelled, userState) { } }
    public class Login2CompletedEventArgs : AsyncCompletedEventArgs { public Login2CompletedEventArgs(Exception error, bool cancelled, object userState) : base(error, cancelled, userState) { } }
    /// <summary>
    /// Login and Login2 get separate argument types, so a handler typed for one cannot be attached
    /// to the other's event by mistake.
    /// </summary>
    public class LoginCompletedEventArgs : AsyncCompletedEventArgs { public LoginCompletedEventArgs(Exception error, bool cancelled, object userState) : base(error, cancelled, userState) { } }
    public class SendDocsViaWebServiceCompletedEventArgs : AsyncCompletedEventArgs { public SendDocsViaWebServiceCompletedEventArgs(Exception error, bool cancelled, object userState) : base(error, cancelled, userState) { } }
    /// <summary>
    /// Cancelled is true when the operation was cancelled; RaiseExceptionIfNecessary then throws
    /// InvalidOperationException.
    /// </summary>
    public class UploadAccountsCompletedEventArgs : AsyncCompletedEventArgs { public UploadAccountsCompletedEventArgs(Exception error, bool cancelled, object userState) : base(error, cancelled, userState) { } }
    public class UploadChequeIssueRequestCompletedEventArgs : AsyncCompletedEventArgs { public UploadChequeIssueRequestCompletedEventArgs(Exception error, bool cancelled, object userState) : base(error, cancelled, userState) { } }
    public class UploadDocRowDetailsCompletedEventArgs : AsyncCompletedEventArgs { public UploadDocRowDetailsCompletedEventArgs(Exception error, bool cancelled, object userState) : base(error, cancelled, userState) { } }
    /// <summary>
    /// RaiseExceptionIfNecessary rethrows a non-null Error wrapped in TargetInvocationException, so
    /// a handler can call it first and then read the outcome.
    /// </summary>
    public class UploadDocRowsCompletedEventArgs : AsyncCompletedEventArgs { public UploadDocRowsCompletedEventArgs(Exception error, bool cancelled, object userState) : base(error, cancelled, userState) { } }
    public class UploadDocs2CompletedEventArgs : AsyncCompletedEventArgs { public UploadDocs2CompletedEventArgs(Exception error, bool cancelled, object userState) : base(error, cancelled, userState) { } }
    /// <summary>
    /// Separate from UploadDocs2CompletedEventArgs even though the bodies are identical; only the
    /// type name tells the two apart.
    /// </summary>
    public class UploadDocsCompletedEventArgs : AsyncCompletedEventArgs { public UploadDocsCompletedEventArgs(Exception error, bool cancelled, object userState) : base(error, cancelled, userState) { } }
    public class UploadOrgFiscalYearCompletedEventArgs : AsyncCompletedEventArgs { public UploadOrgFiscalYearCompletedEventArgs(Exception error, bool cancelled, object userState) : base(error, cancelled, userState) { } }
    public class UploadSignersCompletedEventArgs : AsyncCompletedEventArgs { public UploadSignersCompletedEventArgs(Exception error, bool cancelled, object userState) : base(error, cancelled, userState) { } }
    /// <summary>
    /// userState is passed through untouched, which lets one handler distinguish several uploads in
    /// flight at once.
    /// </summary>
    public class UploadTarazCompletedEventArgs : AsyncCompletedEventArgs { public UploadTarazCompletedEventArgs(Exception error, bool cancelled, object userState) : base(error, cancelled, userState) { } }
}
