namespace WISE_Utility.LanResource {
    /// <summary>
    ///   A strongly-typed resource class, for looking up localized strings, etc.
    /// </summary>
    [global::System.CodeDom.Compiler.GeneratedCodeAttribute("System.Resources.Tools.StronglyTypedResourceBuilder", "17.0.0.0")]
    [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
    internal class en_US {
        
        private static global::System.Resources.ResourceManager resourceMan;
        
        private static global::System.Globalization.CultureInfo resourceCulture;
        
        [global::System.Diagnostics.CodeAnalysis.SuppressMessageAttribute("Microsoft.Performance", "CA1811:AvoidUncalledPrivateCode")]
        internal en_US() {
        }
        
        /// <summary>
        ///   Returns the cached ResourceManager instance used by this class.
        /// </summary>
        [global::System.ComponentModel.EditorBrowsableAttribute(global::System.ComponentModel.EditorBrowsableState.Advanced)]
        internal static global::System.Resources.ResourceManager ResourceManager {
            get {
                if (object.ReferenceEquals(resourceMan, null)) {
                    global::System.Resources.ResourceManager temp = new global::System.Resources.ResourceManager("WISE_Utility.LanResource.en_US", typeof(en_US).Assembly);
                    resourceMan = temp;
                }
                return resourceMan;
            }
        }
        
        /// <summary>
        ///   Overrides the current thread's CurrentUICulture property for all
        ///   resource lookups using this strongly typed resource class.
        /// </summary>
        [global::System.ComponentModel.EditorBrowsableAttribute(global::System.ComponentModel.EditorBrowsableState.Advanced)]
        internal static global::System.Globalization.CultureInfo Culture {
            get {
                return resourceCulture;
            }
            set {
                resourceCulture = value;
            }
        }
        
        internal static string Button_LoadSettingList {
            get {
                return ResourceManager.GetString("Button_LoadSettingList", resourceCulture);
            }
        }
        
        internal static string Button_SaveSettingList {
            get {
                return ResourceManager.GetString("Button_SaveSettingList", resourceCulture);
            }
        }
        
        internal static string Button_ScanDevice {
            get {
                return ResourceManager.GetString("Button_ScanDevice", resourceCulture);
            }
        }
        
        internal static string DataGridView_Item_Add {
            get {
                return ResourceManager.GetString("DataGridView_Item_Add", resourceCulture);
            }
        }
        
        internal static string DataGridView_Item_Index {
            get {
                return ResourceManager.GetString("DataGridView_Item_Index", resourceCulture);
            }
        }
        
        internal static string DataGridView_Item_IP {
            get {
                return ResourceManager.GetString("DataGridView_Item_IP", resourceCulture);
            }
        }
        
        internal static string DataGridView_Item_Model {
            get {
                return ResourceManager.GetString("DataGridView_Item_Model", resourceCulture);
            }
        }
        
        internal static string DataGridView_Item_Nickname {
            get {
                return ResourceManager.GetString("DataGridView_Item_Nickname", resourceCulture);
            }
        }
        
        internal static string DataGridView_Item_Password {
            get {
                return ResourceManager.GetString("DataGridView_Item_Password", resourceCulture);
            }
        }
        
        internal static string DataGridView_Item_Progress {
            get {
                return ResourceManager.GetString("DataGridView_Item_Progress", resourceCulture);
            }
        }
        
        internal static string DataGridView_Item_Remove {
            get {
                return ResourceManager.GetString("DataGridView_Item_Remove", resourceCulture);
            }
        }
        
        internal static string DataGridView_Item_Status {
            get {
                return ResourceManager.GetString("DataGridView_Item_Status", resourceCulture);
            }
        }
        
        internal static string DataGridView_Item_Version {
            get {
                return ResourceManager.GetString("DataGridView_Item_Version", resourceCulture);
            }
        }
        
        internal static string Form_ImportSetting {
            get {
                return ResourceManager.GetString("Form_ImportSetting", resourceCulture);
            }
        }
        
        internal static string Form_InputPassword {
            get {
                return ResourceManager.GetString("Form_InputPassword", resourceCulture);
            }
        }
        
        internal static string Form_SourceIPList {
            get {
                return ResourceManager.GetString("Form_SourceIPList", resourceCulture);
            }
        }
        
        internal static string Form_Title {
            get {
                return ResourceManager.GetString("Form_Title", resourceCulture);
            }
        }
        
        internal static string Label_About {
            get {
                return ResourceManager.GetString("Label_About", resourceCulture);
            }
        }
        
        internal static string Label_BackupDebugRule {
            get {
                return ResourceManager.GetString("Label_BackupDebugRule", resourceCulture);
            }
        }
        
        internal static string Label_BackupPath {
            get {
                return ResourceManager.GetString("Label_BackupPath", resourceCulture);
            }
        }
        
        internal static string Label_BackupRule {
            get {
                return ResourceManager.GetString("Label_BackupRule", resourceCulture);
            }
        }
        
        internal static string Label_Cancel {
            get {
                return ResourceManager.GetString("Label_Cancel", resourceCulture);
            }
        }
        
        internal static string Label_FilePath {
            get {
                return ResourceManager.GetString("Label_FilePath", resourceCulture);
            }
        }
        
        internal static string Label_FunctionMenu {
            get {
                return ResourceManager.GetString("Label_FunctionMenu", resourceCulture);
            }
        }
        
        internal static string Label_ImportCertificatesFile {
            get {
                return ResourceManager.GetString("Label_ImportCertificatesFile", resourceCulture);
            }
        }
        
        internal static string Label_ImportItem_AccountSetting {
            get {
                return ResourceManager.GetString("Label_ImportItem_AccountSetting", resourceCulture);
            }
        }
        
        internal static string Label_ImportItem_AdvancedSetting {
            get {
                return ResourceManager.GetString("Label_ImportItem_AdvancedSetting", resourceCulture);
            }
        }
        
        internal static string Label_ImportItem_DDNSSetting {
            get {
                return ResourceManager.GetString("Label_ImportItem_DDNSSetting", resourceCulture);
            }
        }
        
        internal static string Label_ImportItem_IotPlatformSetting {
            get {
                return ResourceManager.GetString("Label_ImportItem_IotPlatformSetting", resourceCulture);
            }
        }
        
        internal static string Label_ImportItem_IotstarSetting {
            get {
                return ResourceManager.GetString("Label_ImportItem_IotstarSetting", resourceCulture);
            }
        }
        
        internal static string Label_ImportItem_LoggerSetting {
            get {
                return ResourceManager.GetString("Label_ImportItem_LoggerSetting", resourceCulture);
            }
        }
        
        internal static string Label_ImportItem_ModuleSetting {
            get {
                return ResourceManager.GetString("Label_ImportItem_ModuleSetting", resourceCulture);
            }
        }
        
        internal static string Label_ImportItem_NetworkSetting {
            get {
                return ResourceManager.GetString("Label_ImportItem_NetworkSetting", resourceCulture);
            }
        }
        
        internal static string Label_ImportItem_NicknameSetting {
            get {
                return ResourceManager.GetString("Label_ImportItem_NicknameSetting", resourceCulture);
            }
        }
        
        internal static string Label_ImportItem_RuleSetting {
            get {
                return ResourceManager.GetString("Label_ImportItem_RuleSetting", resourceCulture);
            }
        }
        
        internal static string Label_ImportItem_SecuritySetting {
            get {
                return ResourceManager.GetString("Label_ImportItem_SecuritySetting", resourceCulture);
            }
        }
        
        internal static string Label_ImportItem_SNMPSetting {
            get {
                return ResourceManager.GetString("Label_ImportItem_SNMPSetting", resourceCulture);
            }
        }
        
        internal static string Label_ImportItem_VPNSetting {
            get {
                return ResourceManager.GetString("Label_ImportItem_VPNSetting", resourceCulture);
            }
        }
        
        internal static string Label_Language {
            get {
                return ResourceManager.GetString("Label_Language", resourceCulture);
            }
        }
        
        internal static string Label_Loading {
            get {
                return ResourceManager.GetString("Label_Loading", resourceCulture);
            }
        }
        
        internal static string Label_LogoPath {
            get {
                return ResourceManager.GetString("Label_LogoPath", resourceCulture);
            }
        }
        
        internal static string Label_LogoSize {
            get {
                return ResourceManager.GetString("Label_LogoSize", resourceCulture);
            }
        }
        
        internal static string Label_OK {
            get {
                return ResourceManager.GetString("Label_OK", resourceCulture);
            }
        }
        
        internal static string Label_OptionalItems {
            get {
                return ResourceManager.GetString("Label_OptionalItems", resourceCulture);
            }
        }
        
        internal static string Label_Password {
            get {
                return ResourceManager.GetString("Label_Password", resourceCulture);
            }
        }
        
        internal static string Label_RequiredItems {
            get {
                return ResourceManager.GetString("Label_RequiredItems", resourceCulture);
            }
        }
        
        internal static string Label_Reset {
            get {
                return ResourceManager.GetString("Label_Reset", resourceCulture);
            }
        }
        
        internal static string Label_Scanning {
            get {
                return ResourceManager.GetString("Label_Scanning", resourceCulture);
            }
        }
        
        internal static string Label_SelectAll {
            get {
                return ResourceManager.GetString("Label_SelectAll", resourceCulture);
            }
        }
        
        internal static string Label_SelFunction {
            get {
                return ResourceManager.GetString("Label_SelFunction", resourceCulture);
            }
        }
        
        internal static string Label_SourceIP {
            get {
                return ResourceManager.GetString("Label_SourceIP", resourceCulture);
            }
        }
        
        internal static string Label_Start {
            get {
                return ResourceManager.GetString("Label_Start", resourceCulture);
            }
        }
        
        internal static string Label_Step1Title {
            get {
                return ResourceManager.GetString("Label_Step1Title", resourceCulture);
            }
        }
        
        internal static string Label_Step2Title {
            get {
                return ResourceManager.GetString("Label_Step2Title", resourceCulture);
            }
        }
        
        internal static string Label_Step3Title {
            get {
                return ResourceManager.GetString("Label_Step3Title", resourceCulture);
            }
        }
        
        internal static string Label_Stop {
            get {
                return ResourceManager.GetString("Label_Stop", resourceCulture);
            }
        }
        
        internal static string Label_UpdateFromLocal {
            get {
                return ResourceManager.GetString("Label_UpdateFromLocal", resourceCulture);
            }
        }
        
        internal static string Label_UpdateFromPMC {
            get {
                return ResourceManager.GetString("Label_UpdateFromPMC", resourceCulture);
            }
        }
        
        internal static string Label_WebTitleText {
            get {
                return ResourceManager.GetString("Label_WebTitleText", resourceCulture);
            }
        }
        
        internal static string MSG_BackupDebugFile {
            get {
                return ResourceManager.GetString("MSG_BackupDebugFile", resourceCulture);
            }
        }
        
        internal static string MSG_BackupDebugFileSuccessfully {
            get {
                return ResourceManager.GetString("MSG_BackupDebugFileSuccessfully", resourceCulture);
            }
        }
        
        internal static string MSG_BackupRule {
            get {
                return ResourceManager.GetString("MSG_BackupRule", resourceCulture);
            }
        }
        
        internal static string MSG_BackupRuleSuccessfully {
            get {
                return ResourceManager.GetString("MSG_BackupRuleSuccessfully", resourceCulture);
            }
        }
        
        internal static string MSG_Cancel {
            get {
                return ResourceManager.GetString("MSG_Cancel", resourceCulture);
            }
        }
        
        internal static string MSG_Done {
            get {
                return ResourceManager.GetString("MSG_Done", resourceCulture);
            }
        }
        
        internal static string MSG_ERROR_AdminAlreadyLogin {
            get {
                return ResourceManager.GetString("MSG_ERROR_AdminAlreadyLogin", resourceCulture);
            }
        }
        
        internal static string MSG_ERROR_ConfirmPassword {
            get {
                return ResourceManager.GetString("MSG_ERROR_ConfirmPassword", resourceCulture);
            }
        }
        
        internal static string MSG_ERROR_ConnectionError {
            get {
                return ResourceManager.GetString("MSG_ERROR_ConnectionError", resourceCulture);
            }
        }
        
        internal static string MSG_ERROR_FailedBackupDebugFile {
            get {
                return ResourceManager.GetString("MSG_ERROR_FailedBackupDebugFile", resourceCulture);
            }
        }
        
        internal static string MSG_ERROR_FailedBackupDebugFile_ConfirmSettings {
            get {
                return ResourceManager.GetString("MSG_ERROR_FailedBackupDebugFile_ConfirmSettings", resourceCulture);
            }
        }
        
        internal static string MSG_ERROR_FailedBackupDebugFile_FileEmpty {
            get {
                return ResourceManager.GetString("MSG_ERROR_FailedBackupDebugFile_FileEmpty", resourceCulture);
            }
        }
        
        internal static string MSG_ERROR_FailedBackupRule {
            get {
                return ResourceManager.GetString("MSG_ERROR_FailedBackupRule", resourceCulture);
            }
        }
        
        internal static string MSG_ERROR_FailedBackupRule_ConfirmSettings {
            get {
                return ResourceManager.GetString("MSG_ERROR_FailedBackupRule_ConfirmSettings", resourceCulture);
            }
        }
        
        internal static string MSG_ERROR_FailedBackupRule_RuleEmpty {
            get {
                return ResourceManager.GetString("MSG_ERROR_FailedBackupRule_RuleEmpty", resourceCulture);
            }
        }
        
        internal static string MSG_ERROR_FailedGetSourceDeviceRule {
            get {
                return ResourceManager.GetString("MSG_ERROR_FailedGetSourceDeviceRule", resourceCulture);
            }
        }
        
        internal static string MSG_ERROR_FailedGetSourceDeviceRule_ConfirmSettings {
            get {
                return ResourceManager.GetString("MSG_ERROR_FailedGetSourceDeviceRule_ConfirmSettings", resourceCulture);
            }
        }
        
        internal static string MSG_ERROR_FailedGetSourceDeviceRule_RuleEmpty {
            get {
                return ResourceManager.GetString("MSG_ERROR_FailedGetSourceDeviceRule_RuleEmpty", resourceCulture);
            }
        }
        
        internal static string MSG_ERROR_FailedResetWebUI {
            get {
                return ResourceManager.GetString("MSG_ERROR_FailedResetWebUI", resourceCulture);
            }
        }
        
        internal static string MSG_ERROR_FileFormatError {
            get {
                return ResourceManager.GetString("MSG_ERROR_FileFormatError", resourceCulture);
            }
        }
        
        internal static string MSG_ERROR_FileUploadFailed {
            get {
                return ResourceManager.GetString("MSG_ERROR_FileUploadFailed", resourceCulture);
            }
        }
        
        internal static string MSG_ERROR_FileUploadFailed_ConfirmNetworkAndSytemDisk {
            get {
                return ResourceManager.GetString("MSG_ERROR_FileUploadFailed_ConfirmNetworkAndSytemDisk", resourceCulture);
            }
        }
        
        internal static string MSG_ERROR_FileUploadFailed_ModelError {
            get {
                return ResourceManager.GetString("MSG_ERROR_FileUploadFailed_ModelError", resourceCulture);
            }
        }
        
        internal static string MSG_ERROR_FileUploadFailed_PasswordIncorrect {
            get {
                return ResourceManager.GetString("MSG_ERROR_FileUploadFailed_PasswordIncorrect", resourceCulture);
            }
        }
        
        internal static string MSG_ERROR_FileUploadFailed_selectCertificateFileToUpload {
            get {
                return ResourceManager.GetString("MSG_ERROR_FileUploadFailed_selectCertificateFileToUpload", resourceCulture);
            }
        }
        
        internal static string MSG_ERROR_FileUploadFailed_VersionError {
            get {
                return ResourceManager.GetString("MSG_ERROR_FileUploadFailed_VersionError", resourceCulture);
            }
        }
        
        internal static string MSG_ERROR_GenerateUploadFileError {
            get {
                return ResourceManager.GetString("MSG_ERROR_GenerateUploadFileError", resourceCulture);
            }
        }
        
        internal static string MSG_ERROR_IncorrectPassword {
            get {
                return ResourceManager.GetString("MSG_ERROR_IncorrectPassword", resourceCulture);
            }
        }
        
        internal static string MSG_ERROR_InitializeError {
            get {
                return ResourceManager.GetString("MSG_ERROR_InitializeError", resourceCulture);
            }
        }
        
        internal static string MSG_ERROR_InputPassword {
            get {
                return ResourceManager.GetString("MSG_ERROR_InputPassword", resourceCulture);
            }
        }
        
        internal static string MSG_ERROR_InvalidFirmware {
            get {
                return ResourceManager.GetString("MSG_ERROR_InvalidFirmware", resourceCulture);
            }
        }
        
        internal static string MSG_ERROR_InvalidWebUIFile {
            get {
                return ResourceManager.GetString("MSG_ERROR_InvalidWebUIFile", resourceCulture);
            }
        }
        
        internal static string MSG_ERROR_IPAdressDuplicate {
            get {
                return ResourceManager.GetString("MSG_ERROR_IPAdressDuplicate", resourceCulture);
            }
        }
        
        internal static string MSG_ERROR_IPAdressEmpty {
            get {
                return ResourceManager.GetString("MSG_ERROR_IPAdressEmpty", resourceCulture);
            }
        }
        
        internal static string MSG_ERROR_IPAdressIllegal {
            get {
                return ResourceManager.GetString("MSG_ERROR_IPAdressIllegal", resourceCulture);
            }
        }
        
        internal static string MSG_ERROR_LoginExpired {
            get {
                return ResourceManager.GetString("MSG_ERROR_LoginExpired", resourceCulture);
            }
        }
        
        internal static string MSG_ERROR_NoDeviceAdded {
            get {
                return ResourceManager.GetString("MSG_ERROR_NoDeviceAdded", resourceCulture);
            }
        }
        
        internal static string MSG_ERROR_NoSettingListUpdated {
            get {
                return ResourceManager.GetString("MSG_ERROR_NoSettingListUpdated", resourceCulture);
            }
        }
        
        internal static string MSG_ERROR_OnlySupport {
            get {
                return ResourceManager.GetString("MSG_ERROR_OnlySupport", resourceCulture);
            }
        }
        
        internal static string MSG_ERROR_SaveFileFailed {
            get {
                return ResourceManager.GetString("MSG_ERROR_SaveFileFailed", resourceCulture);
            }
        }
        
        internal static string MSG_ERROR_SelectBackupPath {
            get {
                return ResourceManager.GetString("MSG_ERROR_SelectBackupPath", resourceCulture);
            }
        }
        
        internal static string MSG_ERROR_SelectFirmware {
            get {
                return ResourceManager.GetString("MSG_ERROR_SelectFirmware", resourceCulture);
            }
        }
        
        internal static string MSG_ERROR_SelectLogoFile {
            get {
                return ResourceManager.GetString("MSG_ERROR_SelectLogoFile", resourceCulture);
            }
        }
        
        internal static string MSG_ERROR_SelectRuleFile {
            get {
                return ResourceManager.GetString("MSG_ERROR_SelectRuleFile", resourceCulture);
            }
        }
        
        internal static string MSG_ERROR_SelectSourceIP {
            get {
                return ResourceManager.GetString("MSG_ERROR_SelectSourceIP", resourceCulture);
            }
        }
        
        internal static string MSG_ERROR_SystemDiskError {
            get {
                return ResourceManager.GetString("MSG_ERROR_SystemDiskError", resourceCulture);
            }
        }
        
        internal static string MSG_ERROR_SystemError {
            get {
                return ResourceManager.GetString("MSG_ERROR_SystemError", resourceCulture);
            }
        }
        
        internal static string MSG_ERROR_SystemInitializing {
            get {
                return ResourceManager.GetString("MSG_ERROR_SystemInitializing", resourceCulture);
            }
        }
        
        internal static string MSG_ERROR_UnknownError {
            get {
                return ResourceManager.GetString("MSG_ERROR_UnknownError", resourceCulture);
            }
        }
        
        internal static string MSG_ERROR_UnknownReturnValue {
            get {
                return ResourceManager.GetString("MSG_ERROR_UnknownReturnValue", resourceCulture);
            }
        }
        
        internal static string MSG_ERROR_UpdateFirmwareFailed {
            get {
                return ResourceManager.GetString("MSG_ERROR_UpdateFirmwareFailed", resourceCulture);
            }
        }
        
        internal static string MSG_ERROR_UpdateRuleFailed {
            get {
                return ResourceManager.GetString("MSG_ERROR_UpdateRuleFailed", resourceCulture);
            }
        }
        
        internal static string MSG_ERROR_UpdateWebUIFailed {
            get {
                return ResourceManager.GetString("MSG_ERROR_UpdateWebUIFailed", resourceCulture);
            }
        }
        
        internal static string MSG_ERROR_UserOrGuestNotAllowed {
            get {
                return ResourceManager.GetString("MSG_ERROR_UserOrGuestNotAllowed", resourceCulture);
            }
        }
        
        internal static string MSG_FailedScan {
            get {
                return ResourceManager.GetString("MSG_FailedScan", resourceCulture);
            }
        }
        
        internal static string MSG_GetSourceDeviceRule {
            get {
                return ResourceManager.GetString("MSG_GetSourceDeviceRule", resourceCulture);
            }
        }
        
        internal static string MSG_GetSourceDeviceRuleSuccessfully {
            get {
                return ResourceManager.GetString("MSG_GetSourceDeviceRuleSuccessfully", resourceCulture);
            }
        }
        
        internal static string MSG_Index {
            get {
                return ResourceManager.GetString("MSG_Index", resourceCulture);
            }
        }
        
        internal static string MSG_LoadingNewSettingListCheck {
            get {
                return ResourceManager.GetString("MSG_LoadingNewSettingListCheck", resourceCulture);
            }
        }
        
        internal static string MSG_LoginProcedure {
            get {
                return ResourceManager.GetString("MSG_LoginProcedure", resourceCulture);
            }
        }
        
        internal static string MSG_LoginSuccessfully {
            get {
                return ResourceManager.GetString("MSG_LoginSuccessfully", resourceCulture);
            }
        }
        
        internal static string MSG_NoDeviceScanned {
            get {
                return ResourceManager.GetString("MSG_NoDeviceScanned", resourceCulture);
            }
        }
        
        internal static string MSG_ProcessStillRunning {
            get {
                return ResourceManager.GetString("MSG_ProcessStillRunning", resourceCulture);
            }
        }
        
        internal static string MSG_ProcessStillRunningWantToStop {
            get {
                return ResourceManager.GetString("MSG_ProcessStillRunningWantToStop", resourceCulture);
            }
        }
        
        internal static string MSG_ResetWebUISetting {
            get {
                return ResourceManager.GetString("MSG_ResetWebUISetting", resourceCulture);
            }
        }
        
        internal static string MSG_ResetWebUISuccessfully {
            get {
                return ResourceManager.GetString("MSG_ResetWebUISuccessfully", resourceCulture);
            }
        }
        
        internal static string MSG_SelectSettingImport {
            get {
                return ResourceManager.GetString("MSG_SelectSettingImport", resourceCulture);
            }
        }
        
        internal static string MSG_Title {
            get {
                return ResourceManager.GetString("MSG_Title", resourceCulture);
            }
        }
        
        internal static string MSG_UpdateFirmwareSuccessfully {
            get {
                return ResourceManager.GetString("MSG_UpdateFirmwareSuccessfully", resourceCulture);
            }
        }
        
        internal static string MSG_UpdateRuleSuccessfully {
            get {
                return ResourceManager.GetString("MSG_UpdateRuleSuccessfully", resourceCulture);
            }
        }
        
        internal static string MSG_UpdateWebUISuccessfully {
            get {
                return ResourceManager.GetString("MSG_UpdateWebUISuccessfully", resourceCulture);
            }
        }
        
        internal static string MSG_UpdatingFile {
            get {
                return ResourceManager.GetString("MSG_UpdatingFile", resourceCulture);
            }
        }
        
        internal static string MSG_UpdatingProcedure {
            get {
                return ResourceManager.GetString("MSG_UpdatingProcedure", resourceCulture);
            }
        }
        
        internal static string MSG_UploadFileSuccessfully {
            get {
                return ResourceManager.GetString("MSG_UploadFileSuccessfully", resourceCulture);
            }
        }
        
        internal static string MSG_UploadingFile {
            get {
                return ResourceManager.GetString("MSG_UploadingFile", resourceCulture);
            }
        }
        
        internal static string Tab_FirmwareUpdate {
            get {
                return ResourceManager.GetString("Tab_FirmwareUpdate", resourceCulture);
            }
        }
        
        internal static string Tab_RuleFunction {
            get {
                return ResourceManager.GetString("Tab_RuleFunction", resourceCulture);
            }
        }
        
        internal static string Tab_WebUIUpdate {
            get {
                return ResourceManager.GetString("Tab_WebUIUpdate", resourceCulture);
            }
        }
    }
}
