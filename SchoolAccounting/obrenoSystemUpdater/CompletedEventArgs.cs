/*
 * Event-argument types for the updater service's asynchronous calls. Each forwards error,
 * cancellation and user state to AsyncCompletedEventArgs and declares nothing else, so completion
 * handlers see only those three values.
 */
namespace SchoolAccounting.obrenoSystemUpdater
{
    using System;
    using System.ComponentModel;

    // نتيجه فراخواني هاي ناهمزمان وب سرويس (همراه نماينده هاي فايل obrenoSystemUpdaterDL.cs)
    public class ExistUpdateCompletedEventArgs : AsyncCompletedEventArgs { public ExistUpdateCompletedEventArgs(Exception error, bool cancelled, object userState) : base(error, cancelled, userState) { } }
    /// <summary>
    /// Check Error before trusting the completion; a non-null Error means the call failed.
    /// </summary>
    public class GetFileCreateDateCompletedEventArgs : AsyncCompletedEventArgs { public GetFileCreateDateCompletedEventArgs(Exception error, bool cancelled, object userState) : base(error, cancelled, userState) { } }
    public class GetLastPublishDateCompletedEventArgs : AsyncCompletedEventArgs { public GetLastPublishDateCompletedEventArgs(Exception error, bool cancelled, object userState) : base(error, cancelled, userState) { } }
    public class GetLastVersionCompletedEventArgs : AsyncCompletedEventArgs { public GetLastVersionCompletedEventArgs(Exception error, bool cancelled, object userState) : base(error, cancelled, userState) { } }
    /// <summary>
    /// The GetSetting types have the same body as their non-setting counterparts and differ only by
    /// name.
    /// </summary>
    public class GetSettingLastPublishDateCompletedEventArgs : AsyncCompletedEventArgs { public GetSettingLastPublishDateCompletedEventArgs(Exception error, bool cancelled, object userState) : base(error, cancelled, userState) { } }
    public class GetSettingLastVersionCompletedEventArgs : AsyncCompletedEventArgs { public GetSettingLastVersionCompletedEventArgs(Exception error, bool cancelled, object userState) : base(error, cancelled, userState) { } }
    /// <summary>
    /// userState returns unchanged to the handler, so callers can tag each request.
    /// </summary>
    public class GetUpdatedFilesURLCompletedEventArgs : AsyncCompletedEventArgs { public GetUpdatedFilesURLCompletedEventArgs(Exception error, bool cancelled, object userState) : base(error, cancelled, userState) { } }
}
