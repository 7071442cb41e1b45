/*
 * Serializable exit choices and school-selection states, numbered from 1, so zero matches no
 * member.
 */
namespace Common
{
    using System;

    [Serializable]
    public enum ExitStates
    {
        Cancel = 3,
        OkOnly = 1,
        OkWithBackup = 2
    }

    [Serializable]
    public enum SelectedSchoolStates
    {
        Exit = 3,
        NewSchool = 1,
        Selected = 2
    }
}
