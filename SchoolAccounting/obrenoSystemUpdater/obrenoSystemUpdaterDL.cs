namespace SchoolAccounting.obrenoSystemUpdater
{
    using System.CodeDom.Compiler;

    [GeneratedCode("System.Web.Services", "4.0.30319.1")]
    public delegate void ExistUpdateCompletedEventHandler(object sender, ExistUpdateCompletedEventArgs e);

    [GeneratedCode("System.Web.Services", "4.0.30319.1")]
    public delegate void GetFileCreateDateCompletedEventHandler(object sender, GetFileCreateDateCompletedEventArgs e);

    [GeneratedCode("System.Web.Services", "4.0.30319.1")]
    public delegate void GetLastPublishDateCompletedEventHandler(object sender, GetLastPublishDateCompletedEventArgs e);

    [GeneratedCode("System.Web.Services", "4.0.30319.1")]
    public delegate void GetLastVersionCompletedEventHandler(object sender, GetLastVersionCompletedEventArgs e);

    [GeneratedCode("System.Web.Services", "4.0.30319.1")]
    public delegate void GetSettingLastPublishDateCompletedEventHandler(object sender, GetSettingLastPublishDateCompletedEventArgs e);

    [GeneratedCode("System.Web.Services", "4.0.30319.1")]
    public delegate void GetSettingLastVersionCompletedEventHandler(object sender, GetSettingLastVersionCompletedEventArgs e);

    [GeneratedCode("System.Web.Services", "4.0.30319.1")]
    public delegate void GetUpdatedFilesURLCompletedEventHandler(object sender, GetUpdatedFilesURLCompletedEventArgs e);
}
