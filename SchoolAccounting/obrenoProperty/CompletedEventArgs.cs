/*
 * Event-argument types for the property service's asynchronous operations, one per operation name.
 * Every class passes its error, cancellation flag and user state straight to
 * AsyncCompletedEventArgs and adds nothing, so all of them expose only Error, Cancelled and
 * UserState. Handlers should check Error and Cancelled before acting on a completion.
 */
namespace SchoolAccounting.obrenoProperty
{
    using System;
    using System.ComponentModel;

    // نتيجه فراخواني هاي ناهمزمان وب سرويس (همراه نماينده هاي فايل DL.cs)
    public class ChangePasswordCompletedEventArgs : AsyncCompletedEventArgs { public ChangePasswordCompletedEventArgs(Exception error, bool cancelled, object userState) : base(error, cancelled, userState) { } }
    /// <summary>
    /// Like every type in this file, it differs from the others only by name; the constructor
    /// forwards its three arguments unchanged.
    /// </summary>
    public class GetAllSchoolPropertiesUrlCompletedEventArgs : AsyncCompletedEventArgs { public GetAllSchoolPropertiesUrlCompletedEventArgs(Exception error, bool cancelled, object userState) : base(error, cancelled, userState) { } }
    public class GetOfficeCertificateCompletedEventArgs : AsyncCompletedEventArgs { public GetOfficeCertificateCompletedEventArgs(Exception error, bool cancelled, object userState) : base(error, cancelled, userState) { } }
    public class GetPropertiesUrlCompletedEventArgs : AsyncCompletedEventArgs { public GetPropertiesUrlCompletedEventArgs(Exception error, bool cancelled, object userState) : base(error, cancelled, userState) { } }
    public class GetPropertyRequestsUrlCompletedEventArgs : AsyncCompletedEventArgs { public GetPropertyRequestsUrlCompletedEventArgs(Exception error, bool cancelled, object userState) : base(error, cancelled, userState) { } }
    public class GetPropertyTypesUrlCompletedEventArgs : AsyncCompletedEventArgs { public GetPropertyTypesUrlCompletedEventArgs(Exception error, bool cancelled, object userState) : base(error, cancelled, userState) { } }
    /// <summary>
    /// Error and Cancelled are fixed in the constructor and have no setters, so the outcome cannot
    /// change after the event is raised.
    /// </summary>
    public class GetSchoolManagerIdCompletedEventArgs : AsyncCompletedEventArgs { public GetSchoolManagerIdCompletedEventArgs(Exception error, bool cancelled, object userState) : base(error, cancelled, userState) { } }
    public class GetSchoolPropertiesUrlCompletedEventArgs : AsyncCompletedEventArgs { public GetSchoolPropertiesUrlCompletedEventArgs(Exception error, bool cancelled, object userState) : base(error, cancelled, userState) { } }
    /// <summary>
    /// A class with this same name exists in SchoolAccounting.obreno; the two are distinct types,
    /// so code that imports both namespaces must qualify the one it means.
    /// </summary>
    public class GetSettingUrlCompletedEventArgs : AsyncCompletedEventArgs { public GetSettingUrlCompletedEventArgs(Exception error, bool cancelled, object userState) : base(error, cancelled, userState) { } }
    public class HasNewPropertyRequestCompletedEventArgs : AsyncCompletedEventArgs { public HasNewPropertyRequestCompletedEventArgs(Exception error, bool cancelled, object userState) : base(error, cancelled, userState) { } }
    public class HasNewPropertyTypeCompletedEventArgs : AsyncCompletedEventArgs { public HasNewPropertyTypeCompletedEventArgs(Exception error, bool cancelled, object userState) : base(error, cancelled, userState) { } }
    /// <summary>
    /// The HasNew types differ only by name, so each handler must be bound to the event whose
    /// operation it expects.
    /// </summary>
    public class HasNewSchoolPropertiesCompletedEventArgs : AsyncCompletedEventArgs { public HasNewSchoolPropertiesCompletedEventArgs(Exception error, bool cancelled, object userState) : base(error, cancelled, userState) { } }
    public class LoginAsOfficeCompletedEventArgs : AsyncCompletedEventArgs { public LoginAsOfficeCompletedEventArgs(Exception error, bool cancelled, object userState) : base(error, cancelled, userState) { } }
    /// <summary>
    /// Also declared under the same name in SchoolAccounting.obreno, which calls for the same
    /// namespace qualification when both are in scope.
    /// </summary>
    public class LoginCompletedEventArgs : AsyncCompletedEventArgs { public LoginCompletedEventArgs(Exception error, bool cancelled, object userState) : base(error, cancelled, userState) { } }
    public class SaveNewPropertyTypeDefineRequestCompletedEventArgs : AsyncCompletedEventArgs { public SaveNewPropertyTypeDefineRequestCompletedEventArgs(Exception error, bool cancelled, object userState) : base(error, cancelled, userState) { } }
    /// <summary>
    /// A handler can call RaiseExceptionIfNecessary to turn a stored Error into a thrown
    /// TargetInvocationException, or a cancellation into an InvalidOperationException.
    /// </summary>
    public class UploadPropertiesCompletedEventArgs : AsyncCompletedEventArgs { public UploadPropertiesCompletedEventArgs(Exception error, bool cancelled, object userState) : base(error, cancelled, userState) { } }
}
