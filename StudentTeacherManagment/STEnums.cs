namespace StudentTeacherManagment
{
    /// <summary>
    /// پايه بندي دانش آموزان آموزشگاه در سال مالي جاري (CF.GetSchoolBase): مقطع و پايه، رشته يا هر دو
    /// </summary>
    public enum SchoolBases
    {
        LevelAndDegree = 1,
        Field = 2,
        Both = 3
    }

    /// <summary>
    /// نوع پرداخت؛ مقادير همان اعدادي است که در ستون PayType ذخيره مي شود (frmEmployeeSalaryPaymentEdit)
    /// </summary>
    public enum PaymentTypes
    {
        Cheque = 1,
        VarizBeHesab = 2,
        NaghdiSandoogh = 3,
        NaghdiTankhah = 4
    }

    /// <summary>
    /// نوع پرداخت قسط وام (ستون VamGhest.GhestPayType)، با همان اعداد PaymentTypes
    /// </summary>
    public enum GhestPayTypes
    {
        KasrAzHoghogh = 1,      // کسر از حقوق ماه (CF.GetEmployeeGhestAmount)
        VarizBeHesab = 2,
        NaghdiSandoogh = 3,
        NaghdiTankhah = 4
    }

    /// <summary>
    /// نوع حکم کارگزيني (EmployeeHokmClass.HokmType)
    /// </summary>
    public enum HokmTypes
    {
        Employment = 1,
        WorkFinish = 2,
        Change = 3
    }

    /// <summary>
    /// نوع استخدام کارمند (EmployeeClass.EmployeeType)
    /// </summary>
    public enum EmployeeTypes
    {
        General = 1
    }

    /// <summary>
    /// نمونه فايلهاي اکسل ورود اطلاعات (frmShowSampleExcelFile)
    /// </summary>
    public enum ExcelFileSamples
    {
        Students = 1
    }
}
