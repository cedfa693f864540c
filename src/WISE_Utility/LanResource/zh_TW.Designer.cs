namespace WISE_Utility.LanResource {
    /// <summary>
    ///   一個強型別資源類別，用於查詢當地語系化字串等等。
    /// </summary>
    // 此類別是自動利用 StronglyTypedResourceBuilder
    // 類別透過如 ResGen 或 Visual Studio 的工具來建立。
    // 若要加入或移除成員，請編輯您的 .ResX 檔，然後重新執行 ResGen
    // (利用 /str 選項)，或重建您的 VS 專案。
    [global::System.CodeDom.Compiler.GeneratedCodeAttribute("System.Resources.Tools.StronglyTypedResourceBuilder", "17.0.0.0")]
    [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
    [global::System.Runtime.CompilerServices.CompilerGeneratedAttribute()]
    internal class zh_TW {
        
        private static global::System.Resources.ResourceManager resourceMan;
        
        private static global::System.Globalization.CultureInfo resourceCulture;

        [global::System.Diagnostics.CodeAnalysis.SuppressMessageAttribute("Microsoft.Performance", "CA1811:AvoidUncalledPrivateCode")]
        internal zh_TW() {
        }
        
        /// <summary>
        ///   傳回這個類別使用的快取的 ResourceManager 執行個體。
        /// </summary>
        [global::System.ComponentModel.EditorBrowsableAttribute(global::System.ComponentModel.EditorBrowsableState.Advanced)]
        internal static global::System.Resources.ResourceManager ResourceManager {
            get {
                if (object.ReferenceEquals(resourceMan, null)) {
                    global::System.Resources.ResourceManager temp = new global::System.Resources.ResourceManager("WISE_Utility.LanResource.zh_TW", typeof(zh_TW).Assembly);
                    resourceMan = temp;
                }
                return resourceMan;
            }
        }
        
        /// <summary>
        ///   覆寫目前執行緒的 CurrentUICulture 屬性，對
        ///   所有利用這個強型別資源類別的資源查閱執行。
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
        
        /// <summary>
        ///   查詢類似 讀取參數列表 的當地語系化資源。
        /// </summary>
        internal static string Button_LoadSettingList {
            get {
                return ResourceManager.GetString("Button_LoadSettingList", resourceCulture);
            }
        }
        
        /// <summary>
        ///   查詢類似 儲存參數列表 的當地語系化資源。
        /// </summary>
        internal static string Button_SaveSettingList {
            get {
                return ResourceManager.GetString("Button_SaveSettingList", resourceCulture);
            }
        }
        
        /// <summary>
        ///   查詢類似 掃描裝置 的當地語系化資源。
        /// </summary>
        internal static string Button_ScanDevice {
            get {
                return ResourceManager.GetString("Button_ScanDevice", resourceCulture);
            }
        }
        
        /// <summary>
        ///   查詢類似 添加 的當地語系化資源。
        /// </summary>
        internal static string DataGridView_Item_Add {
            get {
                return ResourceManager.GetString("DataGridView_Item_Add", resourceCulture);
            }
        }
        
        /// <summary>
        ///   查詢類似 編號 的當地語系化資源。
        /// </summary>
        internal static string DataGridView_Item_Index {
            get {
                return ResourceManager.GetString("DataGridView_Item_Index", resourceCulture);
            }
        }
        
        /// <summary>
        ///   查詢類似 IP位址 的當地語系化資源。
        /// </summary>
        internal static string DataGridView_Item_IP {
            get {
                return ResourceManager.GetString("DataGridView_Item_IP", resourceCulture);
            }
        }
        
        /// <summary>
        ///   查詢類似 型號 的當地語系化資源。
        /// </summary>
        internal static string DataGridView_Item_Model {
            get {
                return ResourceManager.GetString("DataGridView_Item_Model", resourceCulture);
            }
        }
        
        /// <summary>
        ///   查詢類似 裝置別名 的當地語系化資源。
        /// </summary>
        internal static string DataGridView_Item_Nickname {
            get {
                return ResourceManager.GetString("DataGridView_Item_Nickname", resourceCulture);
            }
        }
        
        /// <summary>
        ///   查詢類似 登入密碼 的當地語系化資源。
        /// </summary>
        internal static string DataGridView_Item_Password {
            get {
                return ResourceManager.GetString("DataGridView_Item_Password", resourceCulture);
            }
        }
        
        /// <summary>
        ///   查詢類似 進度 的當地語系化資源。
        /// </summary>
        internal static string DataGridView_Item_Progress {
            get {
                return ResourceManager.GetString("DataGridView_Item_Progress", resourceCulture);
            }
        }
        
        /// <summary>
        ///   查詢類似 移除 的當地語系化資源。
        /// </summary>
        internal static string DataGridView_Item_Remove {
            get {
                return ResourceManager.GetString("DataGridView_Item_Remove", resourceCulture);
            }
        }
        
        /// <summary>
        ///   查詢類似 狀態 的當地語系化資源。
        /// </summary>
        internal static string DataGridView_Item_Status {
            get {
                return ResourceManager.GetString("DataGridView_Item_Status", resourceCulture);
            }
        }
        
        /// <summary>
        ///   查詢類似 版本 的當地語系化資源。
        /// </summary>
        internal static string DataGridView_Item_Version {
            get {
                return ResourceManager.GetString("DataGridView_Item_Version", resourceCulture);
            }
        }
        
        /// <summary>
        ///   查詢類似 啟動設定 的當地語系化資源。
        /// </summary>
        internal static string Form_ImportSetting {
            get {
                return ResourceManager.GetString("Form_ImportSetting", resourceCulture);
            }
        }
        
        /// <summary>
        ///   查詢類似 輸入密碼 的當地語系化資源。
        /// </summary>
        internal static string Form_InputPassword {
            get {
                return ResourceManager.GetString("Form_InputPassword", resourceCulture);
            }
        }
        
        /// <summary>
        ///   查詢類似 設定白名單 的當地語系化資源。
        /// </summary>
        internal static string Form_SourceIPList {
            get {
                return ResourceManager.GetString("Form_SourceIPList", resourceCulture);
            }
        }
        
        /// <summary>
        ///   查詢類似 設定 的當地語系化資源。
        /// </summary>
        internal static string Form_Title {
            get {
                return ResourceManager.GetString("Form_Title", resourceCulture);
            }
        }
        
        /// <summary>
        ///   查詢類似 關於 的當地語系化資源。
        /// </summary>
        internal static string Label_About {
            get {
                return ResourceManager.GetString("Label_About", resourceCulture);
            }
        }
        
        /// <summary>
        ///   查詢類似 設定值備份 的當地語系化資源。
        /// </summary>
        internal static string Label_BackupDebugRule {
            get {
                return ResourceManager.GetString("Label_BackupDebugRule", resourceCulture);
            }
        }
        
        /// <summary>
        ///   查詢類似 檔案位置 的當地語系化資源。
        /// </summary>
        internal static string Label_BackupPath {
            get {
                return ResourceManager.GetString("Label_BackupPath", resourceCulture);
            }
        }
        
        /// <summary>
        ///   查詢類似 參數列表備份 的當地語系化資源。
        /// </summary>
        internal static string Label_BackupRule {
            get {
                return ResourceManager.GetString("Label_BackupRule", resourceCulture);
            }
        }
        
        /// <summary>
        ///   查詢類似 終止 的當地語系化資源。
        /// </summary>
        internal static string Label_Cancel {
            get {
                return ResourceManager.GetString("Label_Cancel", resourceCulture);
            }
        }
        
        /// <summary>
        ///   查詢類似 路徑 的當地語系化資源。
        /// </summary>
        internal static string Label_FilePath {
            get {
                return ResourceManager.GetString("Label_FilePath", resourceCulture);
            }
        }
        
        /// <summary>
        ///   查詢類似 執行功能 的當地語系化資源。
        /// </summary>
        internal static string Label_FunctionMenu {
            get {
                return ResourceManager.GetString("Label_FunctionMenu", resourceCulture);
            }
        }
        
        /// <summary>
        ///   查詢類似 導入認證檔 的當地語系化資源。
        /// </summary>
        internal static string Label_ImportCertificatesFile {
            get {
                return ResourceManager.GetString("Label_ImportCertificatesFile", resourceCulture);
            }
        }
        
        /// <summary>
        ///   查詢類似 導入參數列表資料 的當地語系化資源。
        /// </summary>
        internal static string Label_ImportItem_AccountSetting {
            get {
                return ResourceManager.GetString("Label_ImportItem_AccountSetting", resourceCulture);
            }
        }
        
        /// <summary>
        ///   查詢類似 導入參數列表資料(進階設定) 的當地語系化資源。
        /// </summary>
        internal static string Label_ImportItem_AdvancedSetting {
            get {
                return ResourceManager.GetString("Label_ImportItem_AdvancedSetting", resourceCulture);
            }
        }
        
        /// <summary>
        ///   查詢類似 導入參數列表資料(DDNS設定) 的當地語系化資源。
        /// </summary>
        internal static string Label_ImportItem_DDNSSetting {
            get {
                return ResourceManager.GetString("Label_ImportItem_DDNSSetting", resourceCulture);
            }
        }
        
        /// <summary>
        ///   查詢類似 導入參數列表資料(IoT平台設定) 的當地語系化資源。
        /// </summary>
        internal static string Label_ImportItem_IotPlatformSetting {
            get {
                return ResourceManager.GetString("Label_ImportItem_IotPlatformSetting", resourceCulture);
            }
        }
        
        /// <summary>
        ///   查詢類似 導入參數列表資料(IoTstar設定) 的當地語系化資源。
        /// </summary>
        internal static string Label_ImportItem_IotstarSetting {
            get {
                return ResourceManager.GetString("Label_ImportItem_IotstarSetting", resourceCulture);
            }
        }
        
        /// <summary>
        ///   查詢類似 導入參數列表資料(系統日誌設定) 的當地語系化資源。
        /// </summary>
        internal static string Label_ImportItem_LoggerSetting {
            get {
                return ResourceManager.GetString("Label_ImportItem_LoggerSetting", resourceCulture);
            }
        }
        
        /// <summary>
        ///   查詢類似 導入參數列表資料(模組指定連線位置設定) 的當地語系化資源。
        /// </summary>
        internal static string Label_ImportItem_ModuleSetting {
            get {
                return ResourceManager.GetString("Label_ImportItem_ModuleSetting", resourceCulture);
            }
        }
        
        /// <summary>
        ///   查詢類似 導入參數列表資料(網路設定) 的當地語系化資源。
        /// </summary>
        internal static string Label_ImportItem_NetworkSetting {
            get {
                return ResourceManager.GetString("Label_ImportItem_NetworkSetting", resourceCulture);
            }
        }
        
        /// <summary>
        ///   查詢類似 導入參數列表資料(自定義別名設定) 的當地語系化資源。
        /// </summary>
        internal static string Label_ImportItem_NicknameSetting {
            get {
                return ResourceManager.GetString("Label_ImportItem_NicknameSetting", resourceCulture);
            }
        }
        
        /// <summary>
        ///   查詢類似 導入參數列表資料(I/O執勤設定) 的當地語系化資源。
        /// </summary>
        internal static string Label_ImportItem_RuleSetting {
            get {
                return ResourceManager.GetString("Label_ImportItem_RuleSetting", resourceCulture);
            }
        }
        
        /// <summary>
        ///   查詢類似 導入參數列表資料(安全性設定) 的當地語系化資源。
        /// </summary>
        internal static string Label_ImportItem_SecuritySetting {
            get {
                return ResourceManager.GetString("Label_ImportItem_SecuritySetting", resourceCulture);
            }
        }
        
        /// <summary>
        ///   查詢類似 導入參數列表資料(SNMP設定) 的當地語系化資源。
        /// </summary>
        internal static string Label_ImportItem_SNMPSetting {
            get {
                return ResourceManager.GetString("Label_ImportItem_SNMPSetting", resourceCulture);
            }
        }
        
        /// <summary>
        ///   查詢類似 導入參數列表資料(VPN連線設定) 的當地語系化資源。
        /// </summary>
        internal static string Label_ImportItem_VPNSetting {
            get {
                return ResourceManager.GetString("Label_ImportItem_VPNSetting", resourceCulture);
            }
        }
        
        /// <summary>
        ///   查詢類似 語言設定 的當地語系化資源。
        /// </summary>
        internal static string Label_Language {
            get {
                return ResourceManager.GetString("Label_Language", resourceCulture);
            }
        }
        
        /// <summary>
        ///   查詢類似 Loading... 的當地語系化資源。
        /// </summary>
        internal static string Label_Loading {
            get {
                return ResourceManager.GetString("Label_Loading", resourceCulture);
            }
        }
        
        /// <summary>
        ///   查詢類似 Logo檔案位置 的當地語系化資源。
        /// </summary>
        internal static string Label_LogoPath {
            get {
                return ResourceManager.GetString("Label_LogoPath", resourceCulture);
            }
        }
        
        /// <summary>
        ///   查詢類似 Logo尺寸 的當地語系化資源。
        /// </summary>
        internal static string Label_LogoSize {
            get {
                return ResourceManager.GetString("Label_LogoSize", resourceCulture);
            }
        }
        
        /// <summary>
        ///   查詢類似 完成 的當地語系化資源。
        /// </summary>
        internal static string Label_OK {
            get {
                return ResourceManager.GetString("Label_OK", resourceCulture);
            }
        }
        
        /// <summary>
        ///   查詢類似 可用項目 的當地語系化資源。
        /// </summary>
        internal static string Label_OptionalItems {
            get {
                return ResourceManager.GetString("Label_OptionalItems", resourceCulture);
            }
        }
        
        /// <summary>
        ///   查詢類似 輸入密碼 的當地語系化資源。
        /// </summary>
        internal static string Label_Password {
            get {
                return ResourceManager.GetString("Label_Password", resourceCulture);
            }
        }
        
        /// <summary>
        ///   查詢類似 必要項目 的當地語系化資源。
        /// </summary>
        internal static string Label_RequiredItems {
            get {
                return ResourceManager.GetString("Label_RequiredItems", resourceCulture);
            }
        }
        
        /// <summary>
        ///   查詢類似 重設 的當地語系化資源。
        /// </summary>
        internal static string Label_Reset {
            get {
                return ResourceManager.GetString("Label_Reset", resourceCulture);
            }
        }
        
        /// <summary>
        ///   查詢類似 Scanning... 的當地語系化資源。
        /// </summary>
        internal static string Label_Scanning {
            get {
                return ResourceManager.GetString("Label_Scanning", resourceCulture);
            }
        }
        
        /// <summary>
        ///   查詢類似 全選 的當地語系化資源。
        /// </summary>
        internal static string Label_SelectAll {
            get {
                return ResourceManager.GetString("Label_SelectAll", resourceCulture);
            }
        }
        
        /// <summary>
        ///   查詢類似 請選擇功能 的當地語系化資源。
        /// </summary>
        internal static string Label_SelFunction {
            get {
                return ResourceManager.GetString("Label_SelFunction", resourceCulture);
            }
        }
        
        /// <summary>
        ///   查詢類似 白名單IP設定 的當地語系化資源。
        /// </summary>
        internal static string Label_SourceIP {
            get {
                return ResourceManager.GetString("Label_SourceIP", resourceCulture);
            }
        }
        
        /// <summary>
        ///   查詢類似 開始 的當地語系化資源。
        /// </summary>
        internal static string Label_Start {
            get {
                return ResourceManager.GetString("Label_Start", resourceCulture);
            }
        }
        
        /// <summary>
        ///   查詢類似 1. 掃描裝置 的當地語系化資源。
        /// </summary>
        internal static string Label_Step1Title {
            get {
                return ResourceManager.GetString("Label_Step1Title", resourceCulture);
            }
        }
        
        /// <summary>
        ///   查詢類似 2. 功能項目 的當地語系化資源。
        /// </summary>
        internal static string Label_Step2Title {
            get {
                return ResourceManager.GetString("Label_Step2Title", resourceCulture);
            }
        }
        
        /// <summary>
        ///   查詢類似 3. 執行 的當地語系化資源。
        /// </summary>
        internal static string Label_Step3Title {
            get {
                return ResourceManager.GetString("Label_Step3Title", resourceCulture);
            }
        }
        
        /// <summary>
        ///   查詢類似 停止 的當地語系化資源。
        /// </summary>
        internal static string Label_Stop {
            get {
                return ResourceManager.GetString("Label_Stop", resourceCulture);
            }
        }
        
        /// <summary>
        ///   查詢類似 更新檔案路徑 的當地語系化資源。
        /// </summary>
        internal static string Label_UpdateFromLocal {
            get {
                return ResourceManager.GetString("Label_UpdateFromLocal", resourceCulture);
            }
        }
        
        /// <summary>
        ///   查詢類似 更新檔案名稱 的當地語系化資源。
        /// </summary>
        internal static string Label_UpdateFromPMC {
            get {
                return ResourceManager.GetString("Label_UpdateFromPMC", resourceCulture);
            }
        }
        
        /// <summary>
        ///   查詢類似 網頁標題文字 的當地語系化資源。
        /// </summary>
        internal static string Label_WebTitleText {
            get {
                return ResourceManager.GetString("Label_WebTitleText", resourceCulture);
            }
        }
        
        /// <summary>
        ///   查詢類似 導出設定值備份 的當地語系化資源。
        /// </summary>
        internal static string MSG_BackupDebugFile {
            get {
                return ResourceManager.GetString("MSG_BackupDebugFile", resourceCulture);
            }
        }
        
        /// <summary>
        ///   查詢類似 設定值備份完成 的當地語系化資源。
        /// </summary>
        internal static string MSG_BackupDebugFileSuccessfully {
            get {
                return ResourceManager.GetString("MSG_BackupDebugFileSuccessfully", resourceCulture);
            }
        }
        
        /// <summary>
        ///   查詢類似 導出參數列表備份 的當地語系化資源。
        /// </summary>
        internal static string MSG_BackupRule {
            get {
                return ResourceManager.GetString("MSG_BackupRule", resourceCulture);
            }
        }
        
        /// <summary>
        ///   查詢類似 參數列表備份完成 的當地語系化資源。
        /// </summary>
        internal static string MSG_BackupRuleSuccessfully {
            get {
                return ResourceManager.GetString("MSG_BackupRuleSuccessfully", resourceCulture);
            }
        }
        
        /// <summary>
        ///   查詢類似 終止 的當地語系化資源。
        /// </summary>
        internal static string MSG_Cancel {
            get {
                return ResourceManager.GetString("MSG_Cancel", resourceCulture);
            }
        }
        
        /// <summary>
        ///   查詢類似 導入完成 的當地語系化資源。
        /// </summary>
        internal static string MSG_Done {
            get {
                return ResourceManager.GetString("MSG_Done", resourceCulture);
            }
        }
        
        /// <summary>
        ///   查詢類似 管理員已登入，請使用管理員登入或等待3分鐘後使用訪客帳號登入。 的當地語系化資源。
        /// </summary>
        internal static string MSG_ERROR_AdminAlreadyLogin {
            get {
                return ResourceManager.GetString("MSG_ERROR_AdminAlreadyLogin", resourceCulture);
            }
        }
        
        /// <summary>
        ///   查詢類似 請再次確認輸入的密碼內容是否正確。 的當地語系化資源。
        /// </summary>
        internal static string MSG_ERROR_ConfirmPassword {
            get {
                return ResourceManager.GetString("MSG_ERROR_ConfirmPassword", resourceCulture);
            }
        }
        
        /// <summary>
        ///   查詢類似 網路連線異常。 的當地語系化資源。
        /// </summary>
        internal static string MSG_ERROR_ConnectionError {
            get {
                return ResourceManager.GetString("MSG_ERROR_ConnectionError", resourceCulture);
            }
        }
        
        /// <summary>
        ///   查詢類似 [失敗] 發生不明錯誤，設定值備份中斷。 的當地語系化資源。
        /// </summary>
        internal static string MSG_ERROR_FailedBackupDebugFile {
            get {
                return ResourceManager.GetString("MSG_ERROR_FailedBackupDebugFile", resourceCulture);
            }
        }
        
        /// <summary>
        ///   查詢類似 請再次確認貴設備是否正常。 的當地語系化資源。
        /// </summary>
        internal static string MSG_ERROR_FailedBackupDebugFile_ConfirmSettings {
            get {
                return ResourceManager.GetString("MSG_ERROR_FailedBackupDebugFile_ConfirmSettings", resourceCulture);
            }
        }
        
        /// <summary>
        ///   查詢類似 [失敗] 請再次確認設定值備份的檔案格式是否有誤。 的當地語系化資源。
        /// </summary>
        internal static string MSG_ERROR_FailedBackupDebugFile_FileEmpty {
            get {
                return ResourceManager.GetString("MSG_ERROR_FailedBackupDebugFile_FileEmpty", resourceCulture);
            }
        }
        
        /// <summary>
        ///   查詢類似 [失敗] 發生不明錯誤，參數列表備份中斷。 的當地語系化資源。
        /// </summary>
        internal static string MSG_ERROR_FailedBackupRule {
            get {
                return ResourceManager.GetString("MSG_ERROR_FailedBackupRule", resourceCulture);
            }
        }
        
        /// <summary>
        ///   查詢類似 請再次確認貴設備是否正常。 的當地語系化資源。
        /// </summary>
        internal static string MSG_ERROR_FailedBackupRule_ConfirmSettings {
            get {
                return ResourceManager.GetString("MSG_ERROR_FailedBackupRule_ConfirmSettings", resourceCulture);
            }
        }
        
        /// <summary>
        ///   查詢類似 [失敗] 請再次確認參數列表備份的檔案格式是否有誤。 的當地語系化資源。
        /// </summary>
        internal static string MSG_ERROR_FailedBackupRule_RuleEmpty {
            get {
                return ResourceManager.GetString("MSG_ERROR_FailedBackupRule_RuleEmpty", resourceCulture);
            }
        }
        
        /// <summary>
        ///   查詢類似 [失敗] 發生不明錯誤，讀取參數列表備份中斷。 的當地語系化資源。
        /// </summary>
        internal static string MSG_ERROR_FailedGetSourceDeviceRule {
            get {
                return ResourceManager.GetString("MSG_ERROR_FailedGetSourceDeviceRule", resourceCulture);
            }
        }
        
        /// <summary>
        ///   查詢類似 請再次確認貴設備是否正常。 的當地語系化資源。
        /// </summary>
        internal static string MSG_ERROR_FailedGetSourceDeviceRule_ConfirmSettings {
            get {
                return ResourceManager.GetString("MSG_ERROR_FailedGetSourceDeviceRule_ConfirmSettings", resourceCulture);
            }
        }
        
        /// <summary>
        ///   查詢類似 [失敗] 請再次確認參數列表備份的檔案格式是否有誤。 的當地語系化資源。
        /// </summary>
        internal static string MSG_ERROR_FailedGetSourceDeviceRule_RuleEmpty {
            get {
                return ResourceManager.GetString("MSG_ERROR_FailedGetSourceDeviceRule_RuleEmpty", resourceCulture);
            }
        }
        
        /// <summary>
        ///   查詢類似 Web UI初始化失敗: 的當地語系化資源。
        /// </summary>
        internal static string MSG_ERROR_FailedResetWebUI {
            get {
                return ResourceManager.GetString("MSG_ERROR_FailedResetWebUI", resourceCulture);
            }
        }
        
        /// <summary>
        ///   查詢類似 檔案格式錯誤: 的當地語系化資源。
        /// </summary>
        internal static string MSG_ERROR_FileFormatError {
            get {
                return ResourceManager.GetString("MSG_ERROR_FileFormatError", resourceCulture);
            }
        }
        
        /// <summary>
        ///   查詢類似 檔案上傳失敗！ 可能原因： 的當地語系化資源。
        /// </summary>
        internal static string MSG_ERROR_FileUploadFailed {
            get {
                return ResourceManager.GetString("MSG_ERROR_FileUploadFailed", resourceCulture);
            }
        }
        
        /// <summary>
        ///   查詢類似 1. 請再次確認網路設定，並確認系統磁碟容量是否足夠 的當地語系化資源。
        /// </summary>
        internal static string MSG_ERROR_FileUploadFailed_ConfirmNetworkAndSytemDisk {
            get {
                return ResourceManager.GetString("MSG_ERROR_FileUploadFailed_ConfirmNetworkAndSytemDisk", resourceCulture);
            }
        }
        
        /// <summary>
        ///   查詢類似 2. 需要更新的檔案與設備型號不符合 的當地語系化資源。
        /// </summary>
        internal static string MSG_ERROR_FileUploadFailed_ModelError {
            get {
                return ResourceManager.GetString("MSG_ERROR_FileUploadFailed_ModelError", resourceCulture);
            }
        }
        
        /// <summary>
        ///   查詢類似 3. 解密檔案失敗(或密碼設定錯誤) 的當地語系化資源。
        /// </summary>
        internal static string MSG_ERROR_FileUploadFailed_PasswordIncorrect {
            get {
                return ResourceManager.GetString("MSG_ERROR_FileUploadFailed_PasswordIncorrect", resourceCulture);
            }
        }
        
        /// <summary>
        ///   查詢類似 1. 請選擇要更新的認證檔案 的當地語系化資源。
        /// </summary>
        internal static string MSG_ERROR_FileUploadFailed_selectCertificateFileToUpload {
            get {
                return ResourceManager.GetString("MSG_ERROR_FileUploadFailed_selectCertificateFileToUpload", resourceCulture);
            }
        }
        
        /// <summary>
        ///   查詢類似 4. 需要更新的檔案版本過舊 的當地語系化資源。
        /// </summary>
        internal static string MSG_ERROR_FileUploadFailed_VersionError {
            get {
                return ResourceManager.GetString("MSG_ERROR_FileUploadFailed_VersionError", resourceCulture);
            }
        }
        
        /// <summary>
        ///   查詢類似 產生更新檔案失敗 (請確認稍後是否有出現寫入資料的失敗訊息)。 的當地語系化資源。
        /// </summary>
        internal static string MSG_ERROR_GenerateUploadFileError {
            get {
                return ResourceManager.GetString("MSG_ERROR_GenerateUploadFileError", resourceCulture);
            }
        }
        
        /// <summary>
        ///   查詢類似 密碼錯誤 的當地語系化資源。
        /// </summary>
        internal static string MSG_ERROR_IncorrectPassword {
            get {
                return ResourceManager.GetString("MSG_ERROR_IncorrectPassword", resourceCulture);
            }
        }
        
        /// <summary>
        ///   查詢類似 初始化錯誤 的當地語系化資源。
        /// </summary>
        internal static string MSG_ERROR_InitializeError {
            get {
                return ResourceManager.GetString("MSG_ERROR_InitializeError", resourceCulture);
            }
        }
        
        /// <summary>
        ///   查詢類似 請輸入登入密碼。 的當地語系化資源。
        /// </summary>
        internal static string MSG_ERROR_InputPassword {
            get {
                return ResourceManager.GetString("MSG_ERROR_InputPassword", resourceCulture);
            }
        }
        
        /// <summary>
        ///   查詢類似 韌體檔寫入失敗:  的當地語系化資源。
        /// </summary>
        internal static string MSG_ERROR_InvalidFirmware {
            get {
                return ResourceManager.GetString("MSG_ERROR_InvalidFirmware", resourceCulture);
            }
        }
        
        /// <summary>
        ///   查詢類似 無效的 Web UI 檔案格式: 的當地語系化資源。
        /// </summary>
        internal static string MSG_ERROR_InvalidWebUIFile {
            get {
                return ResourceManager.GetString("MSG_ERROR_InvalidWebUIFile", resourceCulture);
            }
        }
        
        /// <summary>
        ///   查詢類似 {0}重複，請修正後再次嘗試。 的當地語系化資源。
        /// </summary>
        internal static string MSG_ERROR_IPAdressDuplicate {
            get {
                return ResourceManager.GetString("MSG_ERROR_IPAdressDuplicate", resourceCulture);
            }
        }
        
        /// <summary>
        ///   查詢類似 IP地址為空白。 的當地語系化資源。
        /// </summary>
        internal static string MSG_ERROR_IPAdressEmpty {
            get {
                return ResourceManager.GetString("MSG_ERROR_IPAdressEmpty", resourceCulture);
            }
        }
        
        /// <summary>
        ///   查詢類似 設備IP不合法，請修正後再次嘗試。 的當地語系化資源。
        /// </summary>
        internal static string MSG_ERROR_IPAdressIllegal {
            get {
                return ResourceManager.GetString("MSG_ERROR_IPAdressIllegal", resourceCulture);
            }
        }
        
        /// <summary>
        ///   查詢類似 認證已過期 的當地語系化資源。
        /// </summary>
        internal static string MSG_ERROR_LoginExpired {
            get {
                return ResourceManager.GetString("MSG_ERROR_LoginExpired", resourceCulture);
            }
        }
        
        /// <summary>
        ///   查詢類似 尚未添加任何設備。 的當地語系化資源。
        /// </summary>
        internal static string MSG_ERROR_NoDeviceAdded {
            get {
                return ResourceManager.GetString("MSG_ERROR_NoDeviceAdded", resourceCulture);
            }
        }
        
        /// <summary>
        ///   查詢類似 未選擇參數列表的資料。 的當地語系化資源。
        /// </summary>
        internal static string MSG_ERROR_NoSettingListUpdated {
            get {
                return ResourceManager.GetString("MSG_ERROR_NoSettingListUpdated", resourceCulture);
            }
        }
        
        /// <summary>
        ///   查詢類似 本工具僅支援下列產品：  的當地語系化資源。
        /// </summary>
        internal static string MSG_ERROR_OnlySupport {
            get {
                return ResourceManager.GetString("MSG_ERROR_OnlySupport", resourceCulture);
            }
        }
        
        /// <summary>
        ///   查詢類似 檔案儲存失敗！ 的當地語系化資源。
        /// </summary>
        internal static string MSG_ERROR_SaveFileFailed {
            get {
                return ResourceManager.GetString("MSG_ERROR_SaveFileFailed", resourceCulture);
            }
        }
        
        /// <summary>
        ///   查詢類似 請指定設定值備份路徑。 的當地語系化資源。
        /// </summary>
        internal static string MSG_ERROR_SelectBackupPath {
            get {
                return ResourceManager.GetString("MSG_ERROR_SelectBackupPath", resourceCulture);
            }
        }
        
        /// <summary>
        ///   查詢類似 請選擇韌體封包檔案。 的當地語系化資源。
        /// </summary>
        internal static string MSG_ERROR_SelectFirmware {
            get {
                return ResourceManager.GetString("MSG_ERROR_SelectFirmware", resourceCulture);
            }
        }
        
        /// <summary>
        ///   查詢類似 請選擇Logo檔案。 的當地語系化資源。
        /// </summary>
        internal static string MSG_ERROR_SelectLogoFile {
            get {
                return ResourceManager.GetString("MSG_ERROR_SelectLogoFile", resourceCulture);
            }
        }
        
        /// <summary>
        ///   查詢類似 請指定參數列表檔案路徑。 的當地語系化資源。
        /// </summary>
        internal static string MSG_ERROR_SelectRuleFile {
            get {
                return ResourceManager.GetString("MSG_ERROR_SelectRuleFile", resourceCulture);
            }
        }
        
        /// <summary>
        ///   查詢類似 請指定白名單IP設定路徑。 的當地語系化資源。
        /// </summary>
        internal static string MSG_ERROR_SelectSourceIP {
            get {
                return ResourceManager.GetString("MSG_ERROR_SelectSourceIP", resourceCulture);
            }
        }
        
        /// <summary>
        ///   查詢類似 系統磁碟容量不足,請至少保留3MB以便更新韌體。 的當地語系化資源。
        /// </summary>
        internal static string MSG_ERROR_SystemDiskError {
            get {
                return ResourceManager.GetString("MSG_ERROR_SystemDiskError", resourceCulture);
            }
        }
        
        /// <summary>
        ///   查詢類似 系統錯誤 的當地語系化資源。
        /// </summary>
        internal static string MSG_ERROR_SystemError {
            get {
                return ResourceManager.GetString("MSG_ERROR_SystemError", resourceCulture);
            }
        }
        
        /// <summary>
        ///   查詢類似 系統初始化中，請等待一段時間,，並重新登入。 的當地語系化資源。
        /// </summary>
        internal static string MSG_ERROR_SystemInitializing {
            get {
                return ResourceManager.GetString("MSG_ERROR_SystemInitializing", resourceCulture);
            }
        }
        
        /// <summary>
        ///   查詢類似 發生不明錯誤，使用者取消操作。 的當地語系化資源。
        /// </summary>
        internal static string MSG_ERROR_UnknownError {
            get {
                return ResourceManager.GetString("MSG_ERROR_UnknownError", resourceCulture);
            }
        }
        
        /// <summary>
        ///   查詢類似 發生不明錯誤(錯誤代碼： 的當地語系化資源。
        /// </summary>
        internal static string MSG_ERROR_UnknownReturnValue {
            get {
                return ResourceManager.GetString("MSG_ERROR_UnknownReturnValue", resourceCulture);
            }
        }
        
        /// <summary>
        ///   查詢類似 韌體更新失敗(錯誤訊息： 的當地語系化資源。
        /// </summary>
        internal static string MSG_ERROR_UpdateFirmwareFailed {
            get {
                return ResourceManager.GetString("MSG_ERROR_UpdateFirmwareFailed", resourceCulture);
            }
        }
        
        /// <summary>
        ///   查詢類似 參數列表部署失敗（無法成功傳輸或中斷選擇！）。 的當地語系化資源。
        /// </summary>
        internal static string MSG_ERROR_UpdateRuleFailed {
            get {
                return ResourceManager.GetString("MSG_ERROR_UpdateRuleFailed", resourceCulture);
            }
        }
        
        /// <summary>
        ///   查詢類似 Web UI 更新失敗：  的當地語系化資源。
        /// </summary>
        internal static string MSG_ERROR_UpdateWebUIFailed {
            get {
                return ResourceManager.GetString("MSG_ERROR_UpdateWebUIFailed", resourceCulture);
            }
        }
        
        /// <summary>
        ///   查詢類似 操作認證不允許使用user 或 guest帳號進行該功能。 的當地語系化資源。
        /// </summary>
        internal static string MSG_ERROR_UserOrGuestNotAllowed {
            get {
                return ResourceManager.GetString("MSG_ERROR_UserOrGuestNotAllowed", resourceCulture);
            }
        }
        
        /// <summary>
        ///   查詢類似 掃描裝置失敗。 的當地語系化資源。
        /// </summary>
        internal static string MSG_FailedScan {
            get {
                return ResourceManager.GetString("MSG_FailedScan", resourceCulture);
            }
        }
        
        /// <summary>
        ///   查詢類似 導出參數列表備份 的當地語系化資源。
        /// </summary>
        internal static string MSG_GetSourceDeviceRule {
            get {
                return ResourceManager.GetString("MSG_GetSourceDeviceRule", resourceCulture);
            }
        }
        
        /// <summary>
        ///   查詢類似 參數列表備份完成 的當地語系化資源。
        /// </summary>
        internal static string MSG_GetSourceDeviceRuleSuccessfully {
            get {
                return ResourceManager.GetString("MSG_GetSourceDeviceRuleSuccessfully", resourceCulture);
            }
        }
        
        /// <summary>
        ///   查詢類似 編號 的當地語系化資源。
        /// </summary>
        internal static string MSG_Index {
            get {
                return ResourceManager.GetString("MSG_Index", resourceCulture);
            }
        }
        
        /// <summary>
        ///   查詢類似 正在讀取參數列表... 的當地語系化資源。
        /// </summary>
        internal static string MSG_LoadingNewSettingListCheck {
            get {
                return ResourceManager.GetString("MSG_LoadingNewSettingListCheck", resourceCulture);
            }
        }
        
        /// <summary>
        ///   查詢類似 正在確認認證: 的當地語系化資源。
        /// </summary>
        internal static string MSG_LoginProcedure {
            get {
                return ResourceManager.GetString("MSG_LoginProcedure", resourceCulture);
            }
        }
        
        /// <summary>
        ///   查詢類似 認證成功。 的當地語系化資源。
        /// </summary>
        internal static string MSG_LoginSuccessfully {
            get {
                return ResourceManager.GetString("MSG_LoginSuccessfully", resourceCulture);
            }
        }
        
        /// <summary>
        ///   查詢類似 尚未掃描到任何設備。 的當地語系化資源。
        /// </summary>
        internal static string MSG_NoDeviceScanned {
            get {
                return ResourceManager.GetString("MSG_NoDeviceScanned", resourceCulture);
            }
        }
        
        /// <summary>
        ///   查詢類似 目前程序正在執行中。 的當地語系化資源。
        /// </summary>
        internal static string MSG_ProcessStillRunning {
            get {
                return ResourceManager.GetString("MSG_ProcessStillRunning", resourceCulture);
            }
        }
        
        /// <summary>
        ///   查詢類似 目前程序正在執行中，您確定要停止嗎? 的當地語系化資源。
        /// </summary>
        internal static string MSG_ProcessStillRunningWantToStop {
            get {
                return ResourceManager.GetString("MSG_ProcessStillRunningWantToStop", resourceCulture);
            }
        }
        
        /// <summary>
        ///   查詢類似 重設 Web UI成功 的當地語系化資源。
        /// </summary>
        internal static string MSG_ResetWebUISetting {
            get {
                return ResourceManager.GetString("MSG_ResetWebUISetting", resourceCulture);
            }
        }
        
        /// <summary>
        ///   查詢類似 Web UI初始化完成 的當地語系化資源。
        /// </summary>
        internal static string MSG_ResetWebUISuccessfully {
            get {
                return ResourceManager.GetString("MSG_ResetWebUISuccessfully", resourceCulture);
            }
        }
        
        /// <summary>
        ///   查詢類似 請選擇單一設備的啟動設定。 的當地語系化資源。
        /// </summary>
        internal static string MSG_SelectSettingImport {
            get {
                return ResourceManager.GetString("MSG_SelectSettingImport", resourceCulture);
            }
        }
        
        /// <summary>
        ///   查詢類似 WISE設定工具 的當地語系化資源。
        /// </summary>
        internal static string MSG_Title {
            get {
                return ResourceManager.GetString("MSG_Title", resourceCulture);
            }
        }
        
        /// <summary>
        ///   查詢類似 韌體更新完成 的當地語系化資源。
        /// </summary>
        internal static string MSG_UpdateFirmwareSuccessfully {
            get {
                return ResourceManager.GetString("MSG_UpdateFirmwareSuccessfully", resourceCulture);
            }
        }
        
        /// <summary>
        ///   查詢類似 參數列表部署完成 的當地語系化資源。
        /// </summary>
        internal static string MSG_UpdateRuleSuccessfully {
            get {
                return ResourceManager.GetString("MSG_UpdateRuleSuccessfully", resourceCulture);
            }
        }
        
        /// <summary>
        ///   查詢類似 Web UI已更新成功，重設Web UI即可進行操作介面的變更。 的當地語系化資源。
        /// </summary>
        internal static string MSG_UpdateWebUISuccessfully {
            get {
                return ResourceManager.GetString("MSG_UpdateWebUISuccessfully", resourceCulture);
            }
        }
        
        /// <summary>
        ///   查詢類似 更新檔案中，請稍候... 的當地語系化資源。
        /// </summary>
        internal static string MSG_UpdatingFile {
            get {
                return ResourceManager.GetString("MSG_UpdatingFile", resourceCulture);
            }
        }
        
        /// <summary>
        ///   查詢類似 正在更新中，請稍候... 的當地語系化資源。
        /// </summary>
        internal static string MSG_UpdatingProcedure {
            get {
                return ResourceManager.GetString("MSG_UpdatingProcedure", resourceCulture);
            }
        }
        
        /// <summary>
        ///   查詢類似 檔案上傳完成開始更新(請勿關閉裝置電源)... 的當地語系化資源。
        /// </summary>
        internal static string MSG_UploadFileSuccessfully {
            get {
                return ResourceManager.GetString("MSG_UploadFileSuccessfully", resourceCulture);
            }
        }
        
        /// <summary>
        ///   查詢類似 檔案上傳中，請稍候... 的當地語系化資源。
        /// </summary>
        internal static string MSG_UploadingFile {
            get {
                return ResourceManager.GetString("MSG_UploadingFile", resourceCulture);
            }
        }
        
        /// <summary>
        ///   查詢類似 韌體更新 的當地語系化資源。
        /// </summary>
        internal static string Tab_FirmwareUpdate {
            get {
                return ResourceManager.GetString("Tab_FirmwareUpdate", resourceCulture);
            }
        }
        
        /// <summary>
        ///   查詢類似 I/O排程功能 的當地語系化資源。
        /// </summary>
        internal static string Tab_RuleFunction {
            get {
                return ResourceManager.GetString("Tab_RuleFunction", resourceCulture);
            }
        }
        
        /// <summary>
        ///   查詢類似 Web UI 更新 的當地語系化資源。
        /// </summary>
        internal static string Tab_WebUIUpdate {
            get {
                return ResourceManager.GetString("Tab_WebUIUpdate", resourceCulture);
            }
        }
    }
}
