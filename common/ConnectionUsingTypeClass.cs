/*
 * Carries an override connection: when vars.ConnectionUsingType has UseFileConnectionSetting
 * false, GetConnectionString returns its ConnectionStr instead.
 */
using System.Windows.Forms;
using FaDateControl;

namespace common
{
    public abstract class ConnectionUsingTypeClass
    {
        public bool UseFileConnectionSetting = true;
        public string ConnectionStr = "";

        public abstract void SetUsingType(bool UseFileConnectionSetting, string ConnectionStr);
    }
}
