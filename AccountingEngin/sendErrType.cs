/*
 * Named integer codes, one per empty field plus NotErr and unKnownErr, covering 1 through 18 once
 * each.
 */
namespace AccountingEngin
{
    public enum sendErrType
    {
        EmptyAccountantMobile = 0x12,
        EmptyLevelID = 8,
        EmptyLevelName = 9,
        EmptyManager = 15,
        EmptyManagerId = 0x10,
        EmptyManagerMoblie = 0x11,
        EmptyOrgGender = 12,
        EmptyOrgID = 2,
        EmptyOrgInfo = 1,
        EmptyOrgName = 3,
        EmptyRegionID = 4,
        EmptyRegionName = 5,
        EmptySchoolTypeID = 10,
        EmptySchoolTypeName = 11,
        EmptyStateID = 6,
        EmptyStateName = 7,
        /// <summary>
        /// Zero has no member, so a default-initialized value is not NotErr.
        /// </summary>
        NotErr = 13,
        unKnownErr = 14
    }
}
