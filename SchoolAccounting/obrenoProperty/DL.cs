namespace SchoolAccounting.obrenoProperty
{
    using System.CodeDom.Compiler;
    using System.ComponentModel;

    [GeneratedCode("System.Web.Services", "4.0.30319.1")]
    public delegate void ChangePasswordCompletedEventHandler(object sender, ChangePasswordCompletedEventArgs e);

    [GeneratedCode("System.Web.Services", "4.0.30319.1")]
    public delegate void GetAllSchoolPropertiesUrlCompletedEventHandler(object sender, GetAllSchoolPropertiesUrlCompletedEventArgs e);

    [GeneratedCode("System.Web.Services", "4.0.30319.1")]
    public delegate void GetOfficeCertificateCompletedEventHandler(object sender, GetOfficeCertificateCompletedEventArgs e);

    [GeneratedCode("System.Web.Services", "4.0.30319.1")]
    public delegate void GetPropertiesUrlCompletedEventHandler(object sender, GetPropertiesUrlCompletedEventArgs e);

    [GeneratedCode("System.Web.Services", "4.0.30319.1")]
    public delegate void GetPropertyRequestsUrlCompletedEventHandler(object sender, GetPropertyRequestsUrlCompletedEventArgs e);

    [GeneratedCode("System.Web.Services", "4.0.30319.1")]
    public delegate void GetPropertyTypesUrlCompletedEventHandler(object sender, GetPropertyTypesUrlCompletedEventArgs e);

    [GeneratedCode("System.Web.Services", "4.0.30319.1")]
    public delegate void GetSchoolManagerIdCompletedEventHandler(object sender, GetSchoolManagerIdCompletedEventArgs e);

    [GeneratedCode("System.Web.Services", "4.0.30319.1")]
    public delegate void GetSchoolPropertiesUrlCompletedEventHandler(object sender, GetSchoolPropertiesUrlCompletedEventArgs e);

    [GeneratedCode("System.Web.Services", "4.0.30319.1")]
    public delegate void GetSettingUrlCompletedEventHandler(object sender, GetSettingUrlCompletedEventArgs e);

    [GeneratedCode("System.Web.Services", "4.0.30319.1")]
    public delegate void HasNewPropertyRequestCompletedEventHandler(object sender, HasNewPropertyRequestCompletedEventArgs e);

    [GeneratedCode("System.Web.Services", "4.0.30319.1")]
    public delegate void HasNewPropertyTypeCompletedEventHandler(object sender, HasNewPropertyTypeCompletedEventArgs e);

    [GeneratedCode("System.Web.Services", "4.0.30319.1")]
    public delegate void HasNewSchoolPropertiesCompletedEventHandler(object sender, HasNewSchoolPropertiesCompletedEventArgs e);

    [GeneratedCode("System.Web.Services", "4.0.30319.1")]
    public delegate void LoginAsOfficeCompletedEventHandler(object sender, LoginAsOfficeCompletedEventArgs e);

    [GeneratedCode("System.Web.Services", "4.0.30319.1")]
    public delegate void LoginCompletedEventHandler(object sender, LoginCompletedEventArgs e);

    [GeneratedCode("System.Web.Services", "4.0.30319.1")]
    public delegate void SaveNewPropertyTypeDefineRequestCompletedEventHandler(object sender, SaveNewPropertyTypeDefineRequestCompletedEventArgs e);

    [GeneratedCode("System.Web.Services", "4.0.30319.1")]
    public delegate void SetPropertyRequestsAsDownLoadedCompletedEventHandler(object sender, AsyncCompletedEventArgs e);

    [GeneratedCode("System.Web.Services", "4.0.30319.1")]
    public delegate void SetSchoolPropertiesAsDownLoadedCompletedEventHandler(object sender, AsyncCompletedEventArgs e);

    [GeneratedCode("System.Web.Services", "4.0.30319.1")]
    public delegate void UploadPropertiesCompletedEventHandler(object sender, UploadPropertiesCompletedEventArgs e);
}
