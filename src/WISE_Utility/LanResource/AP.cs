/*
 * Maps names of places on the main form to keys of the language tables, so code fetches a text
 * through a named constant instead of a raw key. Many names share one key and so show the same
 * text in every language. Because these are const, each value is copied into the code that uses it
 * at compile time, so changing one means rebuilding that code.
 */
namespace WISE_Utility.LanResource
{
    /// <summary>
    /// Keys of the language tables, named for the places the main form shows them.
    /// </summary>
    public static class AP
    {
        public const string MainForm_Header = "MSG_Title";
        public const string Language_Selection = "Label_Language";
        public const string About_Btn = "Label_About";
        /// <summary>
        /// ReleaseThread_Btn and memflush both map to "Label_Stop", just as msg_memflush_withthread
        /// and Close_Form both map to the process-still-running question.
        /// </summary>
        public const string ReleaseThread_Btn = "Label_Stop";
        public const string memflush = "Label_Stop";
        public const string msg_memflush_withthread = "MSG_ProcessStillRunningWantToStop";
        public const string Close_Form = "MSG_ProcessStillRunningWantToStop";
        public const string Close_Form_Header = "MSG_ProcessStillRunning";

        public const string Step1Label = "Label_Step1Title";
        public const string Scanning_Label = "Label_Scanning";
        public const string Step3Label = "Label_Step3Title";
        public const string Step_2_Des = "Label_Step2Title";
        public const string Search_Btn = "Button_ScanDevice";
        /// <summary>
        /// Release_Btn shares "MSG_FailedScan" with Not_Found_Device.
        /// </summary>
        public const string Release_Btn = "MSG_FailedScan";
        public const string All_IN_IP_Use = "MSG_NoDeviceScanned";
        public const string Not_Found_Device = "MSG_FailedScan";
        public const string Refresh_Desc = "Label_Loading";
        public const string import_btn = "Button_LoadSettingList";
        public const string export_btn = "Button_SaveSettingList";
        /// <summary>
        /// Import_Header and import_header differ only in case; C# keeps them as two constants,
        /// both holding the same key as import_btn.
        /// </summary>
        public const string Import_Header = "Button_LoadSettingList";
        public const string import_header = "Button_LoadSettingList";
        public const string Export_Header = "Button_SaveSettingList";
        public const string err_open_filename = "MSG_ERROR_FileFormatError";
        public const string Wrong_Path = "MSG_ERROR_SaveFileFailed";

        /// <summary>
        /// C4–C6 repeat the keys of C0–C2, so each pair reads the same, while C3_Add and C3_Mod
        /// take the add and remove keys.
        /// </summary>
        public const string C0 = "DataGridView_Item_Index";
        public const string C1 = "DataGridView_Item_IP";
        public const string C2 = "DataGridView_Item_Nickname";
        public const string C3_Add = "DataGridView_Item_Add";
        public const string C3_Mod = "DataGridView_Item_Remove";
        public const string C4 = "DataGridView_Item_Index";
        public const string C5 = "DataGridView_Item_IP";
        public const string C6 = "DataGridView_Item_Nickname";
        public const string C7 = "DataGridView_Item_Version";
        public const string C8 = "DataGridView_Item_Password";
        public const string C9 = "DataGridView_Item_Progress";

        public const string Wrong_ip_header = "DataGridView_Item_IP";
        public const string Wrong_ip_ch_empty = "MSG_ERROR_IPAdressEmpty";
        public const string Wrong_ip_format = "MSG_ERROR_IPAdressIllegal";
        public const string Wrong_ip_duplicate = "MSG_ERROR_IPAdressDuplicate";
        /// <summary>
        /// ip_range, ip_range_ipv4, ip_range_noduplicate and please_check_it all map to "MSG_Index"
        /// and so give one text.
        /// </summary>
        public const string ip_range = "MSG_Index";
        public const string ip_range_ipv4 = "MSG_Index";
        public const string ip_range_noduplicate = "MSG_Index";
        public const string Ip_Repeat = "DataGridView_Item_IP";
        public const string selected_repeat_detail = "MSG_ERROR_IPAdressDuplicate";
        public const string please_check_it = "MSG_Index";
        public const string No_ip_msg = "MSG_ERROR_NoDeviceAdded";
        public const string questions = "MSG_Title";
        public const string Open_Browser_Error = "MSG_ERROR_SystemError";
        public const string Open_Browser_Error_Header = "MSG_Title";

        public const string Item_None = "Label_SelFunction";
        public const string Item_DevToPC = "Label_BackupRule";
        public const string Item_PCToDev = "Label_UpdateFromLocal";
        public const string Item_DevToDev = "Label_SourceIP";
        public const string Item_debug = "Label_BackupDebugRule";
        public const string No_Path_Msg = "MSG_ERROR_SelectRuleFile";
        public const string No_Path_Header = "Tab_RuleFunction";
        /// <summary>
        /// Each missing-file message is paired with a header key naming its tab: rule, firmware or
        /// web UI.
        /// </summary>
        public const string err_no_fw_msg = "MSG_ERROR_SelectFirmware";
        public const string err_no_fw_Header = "Tab_FirmwareUpdate";
        public const string Empty_FilePath_message = "MSG_ERROR_SelectLogoFile";
        public const string Empty_FilePath_Header = "Tab_WebUIUpdate";

        /// <summary>
        /// Error_happen shares "MSG_ERROR_SystemError" with Open_Browser_Error. OK_header,
        /// Error_happen_header, questions and Open_Browser_Error_Header all use the title key.
        /// </summary>
        public const string Error_happen = "MSG_ERROR_SystemError";
        public const string Error_happen_header = "MSG_Title";
        public const string action_Finish = "MSG_Done";
        public const string OK_header = "MSG_Title";
    }
}
