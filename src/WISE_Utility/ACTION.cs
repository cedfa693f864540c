/*
 * Declares a serializable enumeration whose first member, None, is its zero default value.
 */
using System;

namespace WISE_Utility
{
    [Serializable]
    public enum ACTION
    {
        None,
        GetDeviceInfo,
        Firmware_Update,
        UI_Update,
        UI_Reset,
        RuleUpdate_FormDevice,
        RuleUpdate_FormPC,
        RuleBackup,
        RuleDebug
    }
}
