/*
 * Discovers devices with a UDP scan, collects chosen devices into a second grid, and runs one
 * background worker per listed device for firmware update, web UI update or reset, rule transfer,
 * rule backup and debug export. The step 1 grid holds scan results; adding a row asks for a
 * password, appends the device to the step 2 grid and starts a single ActCheckInfo worker watched
 * by Monitor_ACTION. Batch actions first call step(), which validates the step 2 rows into
 * IP_Table and PW_Table keyed by row index. DO_Action then starts a worker thread per entry, and
 * Monitor_OtherFunction waits for them all, deletes temporary files and unlocks the window.
 * Workers write results back through the public grid update methods, which marshal to the UI
 * thread; the language choice is kept in Setting.xml in the current directory.
 */
using System;
using System.Collections;
using System.ComponentModel;
using System.Drawing;
using System.Diagnostics;
using System.IO;
using System.Threading;
using System.Windows.Forms;
using System.Xml;
using System.Text.RegularExpressions;

using lib;
using Ionic.Zip;
using App.Resources;

namespace WISE_Utility
{
    /// <summary>
    /// The window runs a busy/idle cycle: enable_control(false) locks it before any worker starts,
    /// and the monitor thread or scan callback calls enable_control(true) when the work ends. The
    /// thread fields double as busy markers for the close prompt.
    /// </summary>
    public class Form1 : Form
    {
        /// <summary>
        /// Delegate types used with Invoke so that worker and monitor threads can run these methods
        /// on the UI thread; each matches the signature of the method it wraps.
        /// </summary>
        private delegate void ShowMessageDelegate(string msg, string title);
        private delegate void ScanResultDelegate();
        private delegate void SetBusyStateDelegate(bool enable);
        private delegate void SetScanningPanelDelegate(bool status);
        private delegate void SetUpdatingPanelDelegate(bool status);
        private delegate void UpdateRowsColorDelegate(int rowIndex, string column, Color text_color, bool showToolTipText);
        private delegate void UpdateRowsValueDelegate(int rowIndex, string column, string text, Color text_color, bool showToolTipText);

        /// <summary>
        /// Passed to workers: batch worker i gets BlockMutex[i % mutexCount]. With 7 targets and 5
        /// mutexes, workers 0 to 6 get mutexes 0, 1, 2, 3, 4, 0, 1, so workers 0 and 5 share one.
        /// </summary>
        public Mutex[] BlockMutex;
        /// <summary>
        /// Length of BlockMutex and the divisor for picking a worker's mutex; changing it changes
        /// how many workers share each mutex.
        /// </summary>
        int mutexCount = 5;

        ///////////////////////
        public Hashtable IP_Table;
        /// <summary>
        /// Keyed by step 2 row index, holding the Passin value of the same row as IP_Table holds
        /// its Address. step() rebuilds both; get_ip_list rebuilds only IP_Table.
        /// </summary>
        public Hashtable PW_Table;

        /// <summary>
        /// Set by change_listview_column and enableRows; the click handlers check these flags
        /// before adding or removing devices.
        /// </summary>
        public bool step1DataGridViewLocked;
        public bool step2DataGridViewLocked;

        /// <summary>
        /// Set together by select_fw_Click and handed to each ActFirmware worker as file path and
        /// file name.
        /// </summary>
        private string fw_name;
        private string fw_fullpath;
        /// <summary>
        /// Name and full path of the package that Pack_Web writes into the current directory;
        /// remove_uiFile_client deletes it after an update run or a failed pack.
        /// </summary>
        private string Web_zip_name;
        private string Web_fullpath;
        /// <summary>
        /// The zip the user picked; Pack_Web copies UI_fullpath into its package.
        /// </summary>
        private string UI_zip_name;
        private string UI_fullpath;
        /// <summary>
        /// Step 2 row index of the device-to-device source; export_rule removes this key from both
        /// tables, so the source is not also a target.
        /// </summary>
        private int RU_index;
        /// <summary>
        /// Downloads the source device's rules; built with a null mutex and run on the UI thread by
        /// export_rule.
        /// </summary>
        private ActGetRule ruleExportTask;
        /// <summary>
        /// Name part returned by download_src_rule, or null when the download failed; the temp rule
        /// and certificate paths are built from it.
        /// </summary>
        private string remote_RuleFile;
        /// <summary>
        /// Password of the source device, passed to every RuleUpdate_FormDevice worker so they can
        /// open the downloaded rules.
        /// </summary>
        private string source_password;
        /// <summary>
        /// Set with bin_fullpath by btn_SelectRuleFile_Click and passed to RuleUpdate_FormPC
        /// workers.
        /// </summary>
        private string Flash_RuleFile;
        private string bin_fullpath;

        ///////////////////////

        private static readonly string UI_Compress_Password = "<UI_PACKAGE_PASSWORD>";
        /// <summary>
        /// Both names begin with a backslash, so they are appended directly to a directory path
        /// without a separator.
        /// </summary>
        private static readonly string UI_Zip_FileName = @"\ThisisATest.zip";
        private static readonly string Password_FileName = @"\password.txt";

        /// <summary>
        /// The dialogs are created once and reused for every ShowDialog; change_language_listview
        /// refreshes their texts through LocaleRefresh.
        /// </summary>
        private AboutForm aboutFrm = new AboutForm();
        public InputPasswordForm InputPasswordForm = new InputPasswordForm();
        public ImportForm ImportForm = new ImportForm();

        private SelectIPForm selectIPFrm = new SelectIPForm();

        /// <summary>
        /// The action DO_Action last started; Monitor_OtherFunction reads it after the workers end
        /// to choose the cleanup.
        /// </summary>
        private ACTION DO_type;
        /// <summary>
        /// Parallel arrays with one entry per IP_Table entry: ACTION_thread[i] runs
        /// ACTION_class[i].start.
        /// </summary>
        private action_base[] ACTION_class;
        private Thread[] ACTION_thread;
        private Thread monitor_ACTION_thread;

        ///
        action_base set_class;
        /// <summary>
        /// Single-device check started from a grid edit or a step 1 add; Monitor_ACTION watches
        /// set_thread, and its own thread field stays non-null until that worker ends.
        /// </summary>
        Thread set_thread;
        Thread monitor_set_thread;

        /////////////////
        Thread scan_UdpDevice;
        /////////////////

        private IContainer components;
        private MenuStrip menuStrip1;
        private ToolStripMenuItem languageToolStripMenuItem;
        private ToolStripMenuItem english_ToolStripMenuItem;
        private ToolStripMenuItem traditionalChinese_ToolStripMenuItem;
        private ToolStripMenuItem simplifiedChinese_ToolStripMenuItem;
        private ToolStripMenuItem aboutToolStripMenuItem;
        private Panel step2Panel;
        public DataGridView step2DataGridView;
        private TabControl functionTabControl;
        private TabPage firmwareTabPage;
        private Button select_fw;
        private TextBox fw_path;
        private Label fwPathLabel;
        private Button upgradeBtn;
        private TabPage ruleTabPage;
        private ComboBox cB_AdvRuleFunction;
        private Label ruleFunctionLabel;
        private Button Start_rUpdateFormPC;
        private TabPage webUiTabPage;
        private TextBox tb_Web_Password;
        private TextBox tB_Web1Path;
        private Label webPasswordLabel;
        private Button BtnReset_Web2;
        private Button BtnUpgrade_Web1;
        private Label webNoteLabel;
        private Button BtnSelect_Web1;
        private Label webPathLabel;
        private TabPage devToDevTabPage;
        private Panel devToDevPanel;
        private PictureBox devToDevPictureBox;
        private Button btn_SelectIP;
        private TextBox tB_SourceIP;
        private Label sourceIPLabel;
        private TabPage pcToDevTabPage;
        private Panel pcToDevPanel;
        private PictureBox pcToDevPictureBox;
        private Label ruleSectionNameLabel;
        private TextBox tB_UploadRuleSectionName;
        private Button btn_SelectRuleFile;
        private TextBox tB_UploadRuleFilePath;
        private Label ruleFileLabel;
        private TabPage backupTabPage;
        private Panel backupPanel;
        private PictureBox backupPictureBox;
        private Button btn_SaveFlashPath;
        private TextBox tB_SaveFlashPath;
        private TabPage debugTabPage;
        private Panel debugPanel;
        private PictureBox debugPictureBox;
        private Button btn_SaveDebugPath;
        private TextBox tB_SaveDebugPath;
        private Label debugPathLabel;
        private Panel mainPanel;
        private Panel step1Panel;
        private Label step1TitleLabel;
        public DataGridView step1DataGridView;
        private Label step2ListViewLabel;
        private Panel step3Panel;
        private Label step3TitleLabel;
        private Label step1ErrorLabel;
        private Panel topRightpanel;
        private PictureBox scanningPictureBox;
        private Label scanningLabel;
        private Panel botRightpanel;
        private PictureBox updatingPictureBox;
        private Label updatingLabel;
        private Label backupPathLabel;
        private Button BtnScanDevice;
        private DataGridViewButtonColumn Stauts;
        private DataGridViewTextBoxColumn Index;
        private DataGridViewTextBoxColumn Address;
        private DataGridViewTextBoxColumn Account;
        private DataGridViewTextBoxColumn Password;
        private DataGridViewTextBoxColumn Passin;
        private DataGridViewTextBoxColumn Message;
        private DataGridViewTextBoxColumn Detail;
        private Button S2btnImport;
        private Button S2btnExport;
        private ToolTip toolTip1;
        private ToolTip toolTip2;
        private ToolTip toolTip3;
        private DataGridViewButtonColumn cl1_step1_select;
        private DataGridViewTextBoxColumn cl0_step1_index;
        private DataGridViewTextBoxColumn cl1_step1_ip;
        private DataGridViewTextBoxColumn cl2_step1_alias;
        private DataGridViewTextBoxColumn cl3_step1_mac;
        private ToolStripMenuItem menu_releaseToMemoryToolStripMenuItem;

        /// <summary>
        /// The stored language is read and applied before InitializeComponent, so controls are
        /// created under the chosen locale. Handlers are attached, the mutexes made and the combo
        /// box primed before the first scan starts.
        /// </summary>
        public Form1()
        {
            initLanguageSetting();
            change_gui_language();
            InitializeComponent();
            this.FormClosing += new FormClosingEventHandler(Form1_FormClosing);
            menuStrip1.Click += new System.EventHandler(menuStrip1_Click);
            this.step1DataGridView.DoubleClick += new System.EventHandler(this.step1DataGridView_DoubleClick);
            this.step2DataGridView.DoubleClick += new System.EventHandler(this.step2DataGridView_DoubleClick);
            this.step2DataGridView.CellFormatting += new System.Windows.Forms.DataGridViewCellFormattingEventHandler(this.step2DataGridView_CellFormatting);
            this.step2DataGridView.CellValueChanged += new System.Windows.Forms.DataGridViewCellEventHandler(this.step2DataGridView_CellValueChanged);
            this.step2DataGridView.RowsAdded += new DataGridViewRowsAddedEventHandler(step2DataGridView_RowsAdded);
            this.step2DataGridView.RowsRemoved += new DataGridViewRowsRemovedEventHandler(step2DataGridView_RowsRemoved);
            this.step2DataGridView.UserAddedRow += new DataGridViewRowEventHandler(step2DataGridView_UserAddedRow);
            // Addresses are left-aligned, unlike the grid's centred default cell style.
            step2DataGridView.Columns["Address"].DefaultCellStyle.Alignment = DataGridViewContentAlignment.MiddleLeft;
            BlockMutex = new Mutex[mutexCount];
            for (int i = 0; i < mutexCount; i++)
            {
                BlockMutex[i] = new System.Threading.Mutex();
            }
            // The handler is attached before SelectedIndex is set, so index 0 runs it once: every
            // rule panel is taken off the rule tab and the start button is disabled.
            cB_AdvRuleFunction.SelectedIndexChanged += new System.EventHandler(cB_AdvRuleFunction_SelectedIndexChanged);
            cB_AdvRuleFunction.SelectedIndex = 0;
            Start_rUpdateFormPC.Enabled = false;
            // Clearing Parent takes these tab pages out of functionTabControl; their panels still
            // exist and cB_AdvRuleFunction_SelectedIndexChanged moves one of them into ruleTabPage
            // as needed.
            devToDevTabPage.Parent = null;
            pcToDevTabPage.Parent = null;
            backupTabPage.Parent = null;
            debugTabPage.Parent = null;
            // Fills in all localised texts, including the combo items, now that the controls
            // exist.
            change_language_listview();
            enable_control(true);
            step1ErrorLabel.Visible = false;
            // Locks the window again and starts the first scan; updateStep1DataGridView unlocks it
            // when the scan thread finishes.
            Open_ScanDevice();
            // The web UI tab page is detached as well, leaving the firmware and rule tabs in the
            // tab control.
            webUiTabPage.Parent = null;
        }

        /// <summary>
        /// Applies the language that initLanguageSetting put into Current_Lan.
        /// </summary>
        private void change_gui_language()
        {
            WISE_Utility.LanResource.Locale.change_Locale(WISE_Utility.LanResource.Locale.Current_Lan);
        }

        /// <summary>
        /// Called through Invoke by Monitor_OtherFunction so the finish message appears on the UI
        /// thread.
        /// </summary>
        private void showPostMsg(string msg, string title)
        {
            MessageBox.Show(msg, title);
        }

        /// <summary>
        /// With false, menus, scan, import, export and the function tabs are disabled, step 1 add
        /// buttons and step 2 cells become read-only, step 2 rows can no longer be added or
        /// deleted, and the release-thread menu item appears. With true all of that is reversed and
        /// both busy panels are hidden; with false the caller shows the panel it needs.
        /// </summary>
        private void enable_control(bool enable)
        {
            // Worker and monitor threads call this; Invoke reruns it on the UI thread and the
            // worker's own call returns without touching controls.
            if (this.InvokeRequired)
            {
                this.Invoke(new SetBusyStateDelegate(enable_control), new object[] { enable });
                return;
            }

            languageToolStripMenuItem.Enabled = enable;
            aboutToolStripMenuItem.Enabled = enable;
            // Only shown while busy, so the user can abort stuck workers through
            // release_mem_Click.
            menu_releaseToMemoryToolStripMenuItem.Visible = !enable;
            BtnScanDevice.Enabled = enable;
            change_listview_column(!enable);
            S2btnImport.Enabled = enable;
            S2btnExport.Enabled = enable;
            enableRows(!enable);
            functionTabControl.Enabled = enable;
            // Showing the scanning or updating panel is left to the caller, since only it knows
            // which one applies.
            if (enable)
            {
                change_Top_panel(!enable);
                change_Mid_panel(!enable);
            }
        }

        /// <summary>
        /// Shows or hides the scanning indicator; callable from any thread.
        /// </summary>
        private void change_Top_panel(bool status)
        {
            if (this.InvokeRequired)
            {
                this.Invoke(new SetScanningPanelDelegate(change_Top_panel), new object[] { status });
                return;
            }
            topRightpanel.Visible = status;
        }

        /// <summary>
        /// Shows or hides the updating indicator; callable from any thread.
        /// </summary>
        private void change_Mid_panel(bool status)
        {
            if (this.InvokeRequired)
            {
                this.Invoke(new SetUpdatingPanelDelegate(change_Mid_panel), new object[] { status });
                return;
            }
            botRightpanel.Visible = status;
        }

        /// <summary>
        /// Aborts the batch workers, both monitors, the single-device worker and the scan thread,
        /// and clears each field so the close prompt sees nothing running. Exceptions from Abort
        /// are swallowed for each group separately.
        /// </summary>
        private void release_thread()
        {
            if (ACTION_thread != null)
            {
                try
                {
                    foreach (Thread item in ACTION_thread)
                    {
                        item.Abort();
                    }
                    ACTION_thread = null;
                }
                catch (Exception)
                {
                }
            }
            if (monitor_ACTION_thread != null)
            {
                try
                {
                    monitor_ACTION_thread.Abort();
                    monitor_ACTION_thread = null;
                }
                catch (Exception)
                {

                }
            }
            if (set_thread != null)
            {
                try
                {
                    set_thread.Abort();
                    set_thread = null;
                }
                catch (Exception)
                {

                }
            }
            if (monitor_set_thread != null)
            {
                try
                {
                    monitor_set_thread.Abort();
                    monitor_set_thread = null;
                }
                catch (Exception)
                {

                }
            }
            if (scan_UdpDevice != null)
            {
                try
                {
                    scan_UdpDevice.Abort();
                    scan_UdpDevice = null;
                }
                catch (Exception)
                {

                }
            }
        }

        private void Form1_FormClosing(object sender, FormClosingEventArgs e)
        {
            // The thread fields are non-null only while work is running, as each finishing path
            // sets its field to null; only then is the user asked to confirm.
            if (scan_UdpDevice != null || monitor_ACTION_thread != null || monitor_set_thread != null)
            {
                DialogResult result = MessageBox.Show(LanResource.Locale.GetString(LanResource.AP.Close_Form), LanResource.Locale.GetString(LanResource.AP.Close_Form_Header), MessageBoxButtons.OKCancel);
                //根据返回值确认是否关闭窗体

                if (result == DialogResult.OK)
                {
                    // Running workers are aborted before the window closes.
                    release_thread();
                }
                else if (result == DialogResult.Cancel)//点击"取消"按钮，不退出程序
                {
                    e.Cancel = true;
                }

            }    
            // The language setting is written on every close attempt, cancelled ones included.
            Save_Setting();
        }

        /// <summary>
        /// Commits a pending cell edit when the menu is clicked, so CellValueChanged runs on the
        /// edited address before the menu acts.
        /// </summary>
        private void menuStrip1_Click(object sender, System.EventArgs e)
        {
            step2DataGridView.EndEdit();
        }

        /// <summary>
        /// Returns true only when Setting.xml loads and has a Language node with a STATUS
        /// attribute. An unknown STATUS value gives English but still returns true; a missing node
        /// gives English without looking at the system culture; a load failure or missing attribute
        /// falls back to the culture.
        /// </summary>
        private bool initLanguageSetting()
        {
            try
            {
                XmlDocument xml = new XmlDocument();
                // With no resolver, the XML load does not fetch external DTDs or entities.
                xml.XmlResolver = null;
                xml.Load(Directory.GetCurrentDirectory() + @"\Setting.xml");

                XmlNode node = xml.SelectSingleNode(@"/Setting/Language");
                if (node == null)
                {
                    WISE_Utility.LanResource.Locale.Current_Lan = LanResource.Locale.Language.en_US;
                    return false;
                }

                XmlElement xn = (XmlElement)node;
                // The accepted values match the enum names that Save_Setting writes through
                // Convert.ToString, so a saved choice reads back as the same language.
                String language = xn.GetAttributeNode("STATUS").Value;
                switch (language)
                {
                    case "zh_TW":
                        WISE_Utility.LanResource.Locale.Current_Lan = LanResource.Locale.Language.zh_TW;
                        break;
                    case "zh_SC":
                        WISE_Utility.LanResource.Locale.Current_Lan = LanResource.Locale.Language.zh_SC;
                        break;

                    default:
                        WISE_Utility.LanResource.Locale.Current_Lan = LanResource.Locale.Language.en_US;
                        break;
                }
            }
            catch (System.Exception)
            {
                // Fallback by culture tag: zh-TW or zh-HK gives traditional Chinese, zh-Hans or
                // zh-CN simplified Chinese, and any other tag English.
                String Culture_name = System.Globalization.CultureInfo.CurrentCulture.IetfLanguageTag;

                switch (Culture_name)
                {
                    case "zh-TW":
                    case "zh-HK":
                        WISE_Utility.LanResource.Locale.Current_Lan = LanResource.Locale.Language.zh_TW;
                        break;

                    case "zh-Hans":
                    case "zh-CN":
                        WISE_Utility.LanResource.Locale.Current_Lan = LanResource.Locale.Language.zh_SC;
                        break;

                    default:
                        WISE_Utility.LanResource.Locale.Current_Lan = LanResource.Locale.Language.en_US;
                        break;
                }

                return false;
            }

            return true;
        }

        /// <summary>
        /// Overwrites Setting.xml with a single Setting/Language element carrying STATUS; any
        /// failure returns false, which the close handler ignores.
        /// </summary>
        private bool Save_Setting()
        {
            try
            {
                string Path = Directory.GetCurrentDirectory() + @"\Setting.xml";

                XmlDocument xml = new XmlDocument();

                XmlElement elem = xml.CreateElement("", "Setting", "");
                XmlElement lanX = xml.CreateElement("", "Language", "");
                lanX.SetAttribute("STATUS", Convert.ToString(WISE_Utility.LanResource.Locale.Current_Lan));
                elem.AppendChild(lanX);

                xml.AppendChild(elem);

                xml.Save(Path);
            }
            catch (System.Exception)
            {
                return false;
            }

            return true;
        }
        private void aboutToolStripMenuItem_Click(object sender, System.EventArgs e)
        {
            aboutFrm.ShowDialog();
        }

        private void english_ToolStripMenuItem_Click(object sender, System.EventArgs e)
        {
            // Each language item switches the locale and then reapplies every text and the check
            // mark.
            WISE_Utility.LanResource.Locale.change_Locale(WISE_Utility.LanResource.Locale.Language.en_US);
            change_language_listview();
        }
        private void traditionalChinese_ToolStripMenuItem_Click(object sender, System.EventArgs e)
        {
            WISE_Utility.LanResource.Locale.change_Locale(WISE_Utility.LanResource.Locale.Language.zh_TW);
            change_language_listview();
        }

        private void simplifiedChinese_ToolStripMenuItem_Click(object sender, System.EventArgs e)
        {
            WISE_Utility.LanResource.Locale.change_Locale(WISE_Utility.LanResource.Locale.Language.zh_SC);
            change_language_listview();
        }


        /// <summary>
        /// Offered only while busy; after confirmation every worker is aborted and the window is
        /// unlocked, whatever the workers had finished.
        /// </summary>
        private void release_mem_Click(object sender, System.EventArgs e)
        {
            DialogResult result = MessageBox.Show(LanResource.Locale.GetString(LanResource.AP.msg_memflush_withthread), LanResource.Locale.GetString(LanResource.AP.memflush), MessageBoxButtons.OKCancel);
            //根据返回值确认是否关闭窗体

            if (result == DialogResult.OK)
            {
                release_thread();
                enable_control(true);
            }
        }
        //////////////////////////////////////////////////////////////
        ////// funtions: 
        //////////////////////////////////////////////////////////////
        private void change_language_listview()
        {
            // All three items are unchecked first, so exactly one ends checked, English for any
            // language value not matched.
            english_ToolStripMenuItem.Checked = false;
            traditionalChinese_ToolStripMenuItem.Checked = false;
            simplifiedChinese_ToolStripMenuItem.Checked = false;

            switch (WISE_Utility.LanResource.Locale.Current_Lan)
            {
                case LanResource.Locale.Language.zh_TW:
                    traditionalChinese_ToolStripMenuItem.Checked = true;
                    break;
                case LanResource.Locale.Language.zh_SC:
                    simplifiedChinese_ToolStripMenuItem.Checked = true;
                    break;

                default:
                    english_ToolStripMenuItem.Checked = true;
                    break;
            }
            this.Text = LanResource.Locale.GetString(LanResource.AP.MainForm_Header);
            languageToolStripMenuItem.Text = LanResource.Locale.GetString(LanResource.AP.Language_Selection);
            aboutToolStripMenuItem.Text = LanResource.Locale.GetString(LanResource.AP.About_Btn);
            menu_releaseToMemoryToolStripMenuItem.Text = LanResource.Locale.GetString(LanResource.AP.ReleaseThread_Btn);
            step1TitleLabel.Text = LanResource.Locale.GetString(LanResource.AP.Step1Label);
            scanningLabel.Text = LanResource.Locale.GetString(LanResource.AP.Scanning_Label);
            toolTip1.SetToolTip(BtnScanDevice, LanResource.Locale.GetString(LanResource.AP.Search_Btn));
            step1ErrorLabel.Text = LanResource.Locale.GetString(LanResource.AP.Release_Btn);
            foreach (DataGridViewRow item in step1DataGridView.Rows)
            {
                // Step 1 buttons are relabelled row by row, as the button text is a cell value and
                // not a column header.
                item.Cells["cl1_step1_select"].Value = LanResource.Locale.GetString(LanResource.AP.C3_Add);
            }
            cl0_step1_index.HeaderText = LanResource.Locale.GetString(LanResource.AP.C0);
            cl1_step1_ip.HeaderText = LanResource.Locale.GetString(LanResource.AP.C1);
            cl2_step1_alias.HeaderText = LanResource.Locale.GetString(LanResource.AP.C2);

            step2ListViewLabel.Text = LanResource.Locale.GetString(LanResource.AP.Step_2_Des);
            updatingLabel.Text = LanResource.Locale.GetString(LanResource.AP.Refresh_Desc);
            toolTip2.SetToolTip(S2btnImport, LanResource.Locale.GetString(LanResource.AP.import_btn));
            toolTip3.SetToolTip(S2btnExport, LanResource.Locale.GetString(LanResource.AP.export_btn));

            foreach (DataGridViewRow item in step2DataGridView.Rows)
            {
                // The last step 2 row is skipped; while rows can be added it is the empty new row,
                // which carries no button text.
                if (step2DataGridView.Rows.Count - 1 != item.Index)
                {
                    item.Cells["Stauts"].Value = LanResource.Locale.GetString(LanResource.AP.C3_Mod);
                }
            }
            Index.HeaderText = LanResource.Locale.GetString(LanResource.AP.C4);
            Address.HeaderText = LanResource.Locale.GetString(LanResource.AP.C5);
            Account.HeaderText = LanResource.Locale.GetString(LanResource.AP.C6);
            Password.HeaderText = LanResource.Locale.GetString(LanResource.AP.C7);
            Passin.HeaderText = LanResource.Locale.GetString(LanResource.AP.C8);
            Message.HeaderText = LanResource.Locale.GetString(LanResource.AP.C9);
            Detail.HeaderText = LanResource.Locale.GetString(StringDecoder.DecryptString(24900));
            step3TitleLabel.Text = LanResource.Locale.GetString(LanResource.AP.Step3Label);
            firmwareTabPage.Text = LanResource.Locale.GetString(StringDecoder.DecryptString(24988));
            fwPathLabel.Text = LanResource.Locale.GetString(StringDecoder.DecryptString(25028));
            upgradeBtn.Text = LanResource.Locale.GetString(StringDecoder.DecryptString(25060));
            ruleTabPage.Text = LanResource.Locale.GetString(StringDecoder.DecryptString(25086));
            ruleFunctionLabel.Text = LanResource.Locale.GetString(StringDecoder.DecryptString(25122));
            // Clearing the items loses the selection, so the index is saved first; the items must
            // stay in the order the switches in cB_AdvRuleFunction_SelectedIndexChanged and
            // Start_rUpdateFormPC_Click expect: none, backup, PC to device, device to device,
            // debug.
            int selectedIndex = cB_AdvRuleFunction.SelectedIndex;
            cB_AdvRuleFunction.Items.Clear();
            cB_AdvRuleFunction.Items.Insert(0, LanResource.Locale.GetString(LanResource.AP.Item_None));
            cB_AdvRuleFunction.Items.Insert(1, LanResource.Locale.GetString(LanResource.AP.Item_DevToPC));
            cB_AdvRuleFunction.Items.Insert(2, LanResource.Locale.GetString(LanResource.AP.Item_PCToDev));
            cB_AdvRuleFunction.Items.Insert(3, LanResource.Locale.GetString(LanResource.AP.Item_DevToDev));
            cB_AdvRuleFunction.Items.Insert(4, LanResource.Locale.GetString(LanResource.AP.Item_debug));

            // Reassigning the saved index runs cB_AdvRuleFunction_SelectedIndexChanged, which
            // restores the matching panel and start button state.
            cB_AdvRuleFunction.SelectedIndex = selectedIndex;
            sourceIPLabel.Text = LanResource.Locale.GetString(StringDecoder.DecryptString(25370));
            ruleFileLabel.Text = LanResource.Locale.GetString(StringDecoder.DecryptString(25402));
            ruleSectionNameLabel.Text = LanResource.Locale.GetString(StringDecoder.DecryptString(25434));
            backupPathLabel.Text = LanResource.Locale.GetString(StringDecoder.DecryptString(25466));
            debugPathLabel.Text = LanResource.Locale.GetString(StringDecoder.DecryptString(25502));
            Start_rUpdateFormPC.Text = LanResource.Locale.GetString(StringDecoder.DecryptString(25538));
            webUiTabPage.Text = LanResource.Locale.GetString(StringDecoder.DecryptString(25564));
            webPathLabel.Text = LanResource.Locale.GetString(StringDecoder.DecryptString(25598));
            webNoteLabel.Text = LanResource.Locale.GetString(StringDecoder.DecryptString(25630));
            webPasswordLabel.Text = LanResource.Locale.GetString(StringDecoder.DecryptString(25662));
            BtnUpgrade_Web1.Text = LanResource.Locale.GetString(StringDecoder.DecryptString(25702));
            BtnReset_Web2.Text = LanResource.Locale.GetString(StringDecoder.DecryptString(25728));

            // The child dialogs keep their own texts and are refreshed here so they follow the
            // language switch.
            aboutFrm.LocaleRefresh();
            InputPasswordForm.LocaleRefresh();
            ImportForm.LocaleRefresh();
            selectIPFrm.LocaleRefresh();
        }
        private void step1DataGridView_DoubleClick(object sender, EventArgs e)
        {
        }

        private void step2DataGridView_DoubleClick(object sender, EventArgs e)
        {
            // Double-clicking a step 2 row opens that device's address in the browser.
            check_ip_data_format(step2DataGridView);
        }

        private void check_ip_data_format(DataGridView myDataGridView)
        {
            try
            {
                string column_name = null;
                if (myDataGridView.Name == "step2DataGridView")
                {
                    column_name = "Address";
                }
                else if (myDataGridView.Name == "step3DataGridView")
                {
                    column_name = "S3DataGridView_ip";
                }
                int currentRow = myDataGridView.CurrentCell.RowIndex;
                string inputString = null;

                if (myDataGridView.Name == "step2DataGridView" && currentRow == myDataGridView.Rows.Count - 1) //if the row is last row.
                {
                    return;
                }
                if (myDataGridView.Rows[currentRow].Cells[column_name].Value == null ||
                    myDataGridView.Rows[currentRow].Cells[column_name].Value.ToString() == "")
                {
                    MessageBox.Show(string.Format(StringDecoder.DecryptString(25908),
                        LanResource.Locale.GetString(LanResource.AP.Wrong_ip_ch_empty),
                        LanResource.Locale.GetString(LanResource.AP.ip_range),
                        currentRow), LanResource.Locale.GetString(LanResource.AP.Wrong_ip_header));

                    return;
                }
                Regex regex = new Regex(@"^(?:(?:1?\d?\d|2(?:[0-4]\d|5[0-5]))\.){3}(?:1?\d?\d|2(?:[0-4]\d|5[0-5]))$");
                if (!regex.IsMatch(myDataGridView.Rows[currentRow].Cells[column_name].Value.ToString()))
                {
                    MessageBox.Show(string.Format(StringDecoder.DecryptString(26254),
                        LanResource.Locale.GetString(LanResource.AP.Wrong_ip_format),
                        LanResource.Locale.GetString(LanResource.AP.ip_range_ipv4),
                        currentRow), LanResource.Locale.GetString(LanResource.AP.Wrong_ip_header));
                    return;
                }
                inputString = myDataGridView.Rows[currentRow].Cells[column_name].Value.ToString();

                Process.Start("http://" + inputString);
            }
            catch (System.Exception ex)
            {
                MessageBox.Show(LanResource.Locale.GetString(LanResource.AP.Open_Browser_Error) + ex.Message, LanResource.Locale.GetString(LanResource.AP.Open_Browser_Error_Header));
            }
        }
        /// <summary>
        /// Only the displayed value changes here, so Passin keeps the real password while the grid
        /// shows a mask.
        /// </summary>
        private void step2DataGridView_CellFormatting(object sender, System.Windows.Forms.DataGridViewCellFormattingEventArgs e)
        {
            if (e.ColumnIndex != -1 &&
                    step2DataGridView.Columns[e.ColumnIndex].Name == "Passin")
            {
                if (e.Value != null && Convert.ToString(e.Value) != "") //has password;
                {
                    // A fixed ten asterisks is shown whatever the length, so the display does not
                    // reveal it.
                    e.Value = new string('*', 10);
                    e.CellStyle.BackColor = Color.White;
                }
                else
                {
                    // An empty Passin with a non-empty Account strips "admin" from the account
                    // text and marks the cell pink.
                    if (Convert.ToString(step2DataGridView.Rows[e.RowIndex].Cells["Account"].Value) != "") // when user only input password
                    {
                        // This runs on formatting, which repeats on repaints; the write goes to
                        // the Account cell and so raises CellValueChanged for Account, which the
                        // address check ignores.
                        step2DataGridView.Rows[e.RowIndex].Cells["Account"].Value = (Convert.ToString(step2DataGridView.Rows[e.RowIndex].Cells["Account"].Value)).Replace("admin", "");
                        step2DataGridView.Rows[e.RowIndex].Cells["Account"].Style.BackColor = Color.LightPink;
                    }
                }
            }
        }

        /// <summary>
        /// Checks an edited address in a real row, colouring it pink with a message when empty,
        /// malformed or duplicate and white when valid. A valid address locks the window, asks for
        /// a password into Passin and starts an ActCheckInfo worker for that row, watched by
        /// Monitor_ACTION.
        /// </summary>
        private void step2DataGridView_CellValueChanged(object sender, System.Windows.Forms.DataGridViewCellEventArgs e)
        {
            // check ip is valid or not
            if (e.RowIndex != -1 && e.RowIndex != step2DataGridView.Rows.Count - 1) // -1 : cell index can't less 0
            {
                if (e.ColumnIndex != -1 && step2DataGridView.Columns[e.ColumnIndex].Name == "Address")
                {
                    // Mono commits an edit while it is still moving the current cell: Enter moves
                    // it down to the new row, which the check's lock drops. The check runs once
                    // the move is over, after CancelEdit has ended Mono's editing of that new row
                    // (as in UserAddedRow).
                    if (step2DataGridView.IsCurrentCellInEditMode)
                    {
                        // The edit is cancelled and the whole handler is rerun after the pending
                        // move through BeginInvoke, with the same row and column.
                        this.BeginInvoke(new Action(() => { step2DataGridView.CancelEdit(); step2DataGridView_CellValueChanged(sender, e); }));
                        return;
                    }
                    // double check: value is invalid (empty, ipv4, duplicate)
                    if (step2DataGridView.Rows[e.RowIndex].Cells["Address"].Value == null ||
                        step2DataGridView.Rows[e.RowIndex].Cells["Address"].Value.ToString() == "")
                    {
                        // value is empty				
                        step2DataGridView.Rows[e.RowIndex].Cells["Address"].Style.BackColor = Color.LightPink;

                        MessageBox.Show(string.Format(StringDecoder.DecryptString(26678),
                            LanResource.Locale.GetString(LanResource.AP.Wrong_ip_ch_empty),
                            LanResource.Locale.GetString(LanResource.AP.ip_range),
                            (e.RowIndex + 1)), LanResource.Locale.GetString(LanResource.AP.Wrong_ip_header));
                        return;
                    }

                    Regex regex = new Regex(@"^(?:(?:1?\d?\d|2(?:[0-4]\d|5[0-5]))\.){3}(?:1?\d?\d|2(?:[0-4]\d|5[0-5]))$");
                    if (!regex.IsMatch(step2DataGridView.Rows[e.RowIndex].Cells["Address"].Value.ToString()))
                    {
                        // value is invalid
                        step2DataGridView.Rows[e.RowIndex].Cells["Address"].Style.BackColor = Color.LightPink;

                        MessageBox.Show(string.Format(StringDecoder.DecryptString(27064),
                            LanResource.Locale.GetString(LanResource.AP.Wrong_ip_format),
                            LanResource.Locale.GetString(LanResource.AP.ip_range_ipv4),
                            (e.RowIndex + 1)), LanResource.Locale.GetString(LanResource.AP.Wrong_ip_header));
                        return;
                    }

                    // value is duplicate
                    foreach (DataGridViewRow row in step2DataGridView.Rows)
                    {
                        // The comparison skips the new row and the edited row itself, and is not
                        // made when the grid holds exactly one real row besides the new row, as
                        // there is then nothing to compare.
                        if (step2DataGridView.Rows.Count - 1 != 1 && row.Index != step2DataGridView.Rows.Count - 1 && row.Index != e.RowIndex && row.Cells["Address"].Value.ToString() == step2DataGridView.Rows[e.RowIndex].Cells["Address"].Value.ToString())
                        {
                            step2DataGridView.Rows[e.RowIndex].Cells["Address"].Style.BackColor = Color.LightPink;
                            MessageBox.Show(string.Format(StringDecoder.DecryptString(27252),
                            LanResource.Locale.GetString(LanResource.AP.Wrong_ip_duplicate),
                            LanResource.Locale.GetString(LanResource.AP.ip_range_noduplicate),
                            (e.RowIndex + 1)), LanResource.Locale.GetString(LanResource.AP.Wrong_ip_header));
                            return;
                        }
                    }

                    // input OK
                    step2DataGridView.Rows[e.RowIndex].Cells["Address"].Style.BackColor = Color.White;

                    // Locking comes before the dialog; Monitor_ACTION unlocks the window once the
                    // started worker ends.
                    enable_control(false);
                    change_Mid_panel(true);
                    this.InputPasswordForm.ShowDialog();
                    if (this.InputPasswordForm.isInputPasswordOK)
                    {
                        // The worker is started whether or not a password was entered; the
                        // password only goes into the Passin cell, and the worker is given an
                        // empty password argument.
                        step2DataGridViewUpdateRowsValue(e.RowIndex, "Passin", this.InputPasswordForm.password, Color.Black, false);
                    }

                    // Single-device workers always share mutex 0 with worker 0 of a batch run.
                    set_class = new ActCheckInfo(BlockMutex[0],
                        this,
                        e.RowIndex,
                        step2DataGridView.Rows[e.RowIndex].Cells["Address"].Value.ToString(),
                        ""
                        );

                    set_thread = new Thread(new ThreadStart(set_class.start));
                    set_thread.Start();

                    monitor_set_thread = new Thread(new ThreadStart(Monitor_ACTION));
                    monitor_set_thread.Start();

                    // Re-marks step 1 rows so the edited address shows as already listed.
                    change_bg_color();
                }
            }
        }

        /// <summary>
        /// Numbers the rows and gives the newest real row its default cells; the event arguments
        /// are not read, which lets UserAddedRow call it with null.
        /// </summary>
        private void step2DataGridView_RowsAdded(Object sender, DataGridViewRowsAddedEventArgs e)
        {
            int new_row;

            // give step2DataGridView number
            for (int i = 0; i < step2DataGridView.RowCount - 1; i++)
            {
                // The loop stops before the final row, which is the empty new row while adding is
                // allowed.
                step2DataGridView.Rows[i].Cells["Index"].Value = (i + 1);
            }

            // With 3 real rows and the new row, RowCount is 4 and new_row becomes 2, the third
            // real row; when adding is off there is no new row and RowCount - 1 is already the
            // last real row.
            new_row = step2DataGridView.RowCount - 1;
            if (step2DataGridView.AllowUserToAddRows)
            {
                new_row--;
            }

            // An empty grid leaves new_row at -1, so no defaults are written.
            if (new_row < 0)
            {
                return;
            }

            step2DataGridView.Rows[new_row].Cells["Stauts"].Value = LanResource.Locale.GetString(LanResource.AP.C3_Mod);
            step2DataGridView.Rows[new_row].Cells["Address"].Value = "";
            step2DataGridView.Rows[new_row].Cells["Account"].Value = "admin";
            step2DataGridView.Rows[new_row].Cells["Password"].Value = "";
            step2DataGridView.Rows[new_row].Cells["Passin"].Value = "";
        }

        /// <summary>
        /// Mono makes a row typed into the new row a real row only after its CellValueChanged and
        /// raises no RowsAdded for it; it raises UserAddedRow then. A row without an index is that
        /// row: it gets the defaults, keeps its address and has it checked once the grid has moved
        /// on, as the check locks the grid. CancelEdit ends Mono's editing of the new row, without
        /// which locking the grid drops the new row for good.
        /// </summary>
        private void step2DataGridView_UserAddedRow(object sender, DataGridViewRowEventArgs e)
        {
            // e.Row is the fresh new row, so the committed row is just above it; a null Index
            // means RowsAdded never numbered it.
            int row = e.Row.Index - 1;
            if (row < 0 || step2DataGridView.Rows[row].Cells["Index"].Value != null)
            {
                return;
            }
            object address = step2DataGridView.Rows[row].Cells["Address"].Value;
            // Detached while the defaults are written, because RowsAdded sets Address to "" and
            // the check would otherwise report an empty address.
            step2DataGridView.CellValueChanged -= step2DataGridView_CellValueChanged;
            step2DataGridView_RowsAdded(sender, null);
            step2DataGridView.CellValueChanged += step2DataGridView_CellValueChanged;
            step2DataGridView.CancelEdit();
            // Putting the address back later raises CellValueChanged with the handler attached
            // again, so the normal check, password prompt and worker start follow.
            this.BeginInvoke(new Action(() => step2DataGridView.Rows[row].Cells["Address"].Value = address));
        }

        /// <summary>
        /// Renumbers after a removal so numbers stay 1, 2, 3 in row order; unlike RowsAdded this
        /// loop also numbers the final row.
        /// </summary>
        private void step2DataGridView_RowsRemoved(Object sender, DataGridViewRowsRemovedEventArgs e)
        {
            // give step2DataGridView number
            for (var i = 0; i < step2DataGridView.RowCount; i++)
            {
                step2DataGridView.Rows[i].Cells["Index"].Value = (i + 1);
            }
        }
        /// <summary>
        /// Locks or unlocks the step 1 add buttons; the click handler also checks
        /// step1DataGridViewLocked before acting.
        /// </summary>
        private void change_listview_column(bool st)
        {
            foreach (DataGridViewRow row in step1DataGridView.Rows)
            {
                step1DataGridView.Rows[row.Index].Cells["cl1_step1_select"].ReadOnly = st;
            }

            step1DataGridViewLocked = st;
            step1DataGridView.ClearSelection();
        }

        private void enableRows(bool st)
        {
            // Changing AllowUserToAddRows adds or removes the new row, which would raise RowsAdded
            // or RowsRemoved; detaching both keeps that from renumbering rows or writing defaults.
            step2DataGridView.RowsAdded -= step2DataGridView_RowsAdded;
            step2DataGridView.RowsRemoved -= step2DataGridView_RowsRemoved;
            foreach (DataGridViewRow row in step2DataGridView.Rows)
            {
                // Address, Account and Password follow the lock; Passin, Message and Detail keep
                // their own settings.
                row.Cells["Address"].ReadOnly = st;
                row.Cells["Account"].ReadOnly = st;
                row.Cells["Password"].ReadOnly = st;
            }

            step2DataGridViewLocked = st;
            step2DataGridView.AllowUserToAddRows = !st;
            step2DataGridView.AllowUserToDeleteRows = !st;
            step2DataGridView.RowsAdded += step2DataGridView_RowsAdded;
            step2DataGridView.RowsRemoved += step2DataGridView_RowsRemoved;
            step2DataGridView.ClearSelection();
        }

        /// <summary>
        /// The workers name the target grid's columns by what they show.
        /// </summary>
        private static readonly System.Collections.Generic.Dictionary<string, string> workerColumns = new System.Collections.Generic.Dictionary<string, string>
        {
            { "step2_status", "Detail" }, { "step2_progress", "Message" }, { "step2_nickname", "Account" }, { "step2_version", "Password" }
        };

        /// <summary>
        /// Names not in the table pass through unchanged, so workers may also use real column
        /// names: "step2_progress" becomes "Message", while "Passin" stays "Passin".
        /// </summary>
        private static string gridColumn(string column)
        {
            string name;
            return workerColumns.TryGetValue(column, out name) ? name : column;
        }

        /// <summary>
        /// Called by workers through the form reference, and marshals itself to the UI thread. A
        /// bad row index or column name is ignored. A write from a worker pumps no messages on the
        /// UI thread, as DoEvents on the worker's own thread pumped none: under Mono, DoEvents
        /// there can take the message that closing the window posts to end Application.Run.
        /// </summary>
        public void step2DataGridViewUpdateRowsColor(int rowIndex, string column, Color text_color, bool showToolTipText)
        {
            if (this.InvokeRequired)
            {
                this.Invoke(new UpdateRowsColorDelegate(setStep2RowsColor), new object[] { rowIndex, column, text_color, showToolTipText });
                return;
            }
            setStep2RowsColor(rowIndex, column, text_color, showToolTipText);
            // Only a caller already on the UI thread gets here; it lets the grid repaint before
            // that caller goes on, as when the address check writes Passin.
            Application.DoEvents();
        }

        private void setStep2RowsColor(int rowIndex, string column, Color text_color, bool showToolTipText)
        {
            // Mapping is done here so that both the invoked and the direct path write to the real
            // column.
            column = gridColumn(column);
            try
            {
                step2DataGridView.Rows[rowIndex].Cells[column].Style.ForeColor = text_color;
            }
            catch
            {
            }
        }


        /// <summary>
        /// Same marshalling as step2DataGridViewUpdateRowsColor, but sets the text too.
        /// </summary>
        public void step2DataGridViewUpdateRowsValue(int rowIndex, string column, string text, Color text_color, bool showToolTipText)
        {
            if (this.InvokeRequired)
            {
                this.Invoke(new UpdateRowsValueDelegate(setStep2RowsValue), new object[] { rowIndex, column, text, text_color, showToolTipText });
                return;
            }
            setStep2RowsValue(rowIndex, column, text, text_color, showToolTipText);
            Application.DoEvents();
        }

        private void setStep2RowsValue(int rowIndex, string column, string text, Color text_color, bool showToolTipText)
        {
            column = gridColumn(column);
            try
            {
                step2DataGridView.Rows[rowIndex].Cells[column].Value = text;

                // The tool tip is set only on request, so a short status can be written without
                // replacing an earlier tool tip.
                if (showToolTipText)
                {
                    step2DataGridView.Rows[rowIndex].Cells[column].ToolTipText = text;
                }

                step2DataGridView.Rows[rowIndex].Cells[column].Style.ForeColor = text_color;
            }
            catch
            {
            }
        }


        /// <summary>
        /// Acts only on the button column of a real row while step 1 is unlocked; the window is
        /// locked before the password dialog.
        /// </summary>
        private void step1DataGridView_CellContentClick(object sender, DataGridViewCellEventArgs e)
        {
            // select ip
            if (((DataGridView)sender).Columns[e.ColumnIndex] is DataGridViewButtonColumn &&
                e.RowIndex >= 0 && !step1DataGridViewLocked)
            {
                enable_control(false);
                this.InputPasswordForm.ShowDialog();

                if (this.InputPasswordForm.isInputPasswordOK)
                {
                    // The busy panel is shown only after a password is given; step1RowAddAction or
                    // its worker's monitor unlocks the window later.
                    change_Mid_panel(true);

                    // password ok
                    step1RowAddAction(e.RowIndex);
                    return;
                }

                // password failed
                enable_control(true);
            }
        }

        /// <summary>
        /// Marks the step 1 row pink, adds the device to step 2 unless it is already listed, and
        /// starts its check worker. It runs while enable_control(false) has turned off adding, so
        /// the grid has no new row: with 2 rows listed, the new row gets number 3 and index 2.
        /// </summary>
        public void step1RowAddAction(int step1RowIndex)
        {
            string wiseIP = step1DataGridView.Rows[step1RowIndex].Cells["cl1_step1_ip"].Value.ToString(); // ip
            step1DataGridView.Rows[step1RowIndex].DefaultCellStyle.BackColor = Color.LightPink;
            foreach (DataGridViewRow row in step2DataGridView.Rows)
            {
                // A device already in step 2 is not added twice; its pink mark stays, and the
                // window is unlocked here because no worker will do it.
                if (wiseIP == row.Cells["Address"].Value.ToString())
                {
                    MessageBox.Show(string.Format(StringDecoder.DecryptString(27870),
                        LanResource.Locale.GetString(LanResource.AP.selected_repeat_detail),
                        LanResource.Locale.GetString(LanResource.AP.please_check_it),
                        (row.Index + 1)), LanResource.Locale.GetString(LanResource.AP.Ip_Repeat));
                    enable_control(true);
                    change_Mid_panel(false);
                    return;
                }
            }

            // The values follow the column order Stauts, Index, Address, Account, Password,
            // Passin, Message, Detail. The entered password goes into Passin and Password stays
            // empty. RowsAdded is detached so that it does not refill the row with defaults.
            step2DataGridView.RowsAdded -= step2DataGridView_RowsAdded;
            this.step2DataGridView.Rows.Add(LanResource.Locale.GetString(LanResource.AP.C3_Mod), (step2DataGridView.Rows.Count + 1), wiseIP, "admin", "", this.InputPasswordForm.password, "", "");
            step2DataGridView.RowsAdded += step2DataGridView_RowsAdded;

            // Single-device workers get an empty password argument; the entered password only
            // reaches the Passin cell.
            set_class = new ActCheckInfo(BlockMutex[0],
                   this,
                   step2DataGridView.Rows.Count - 1,
                   wiseIP,
                   ""
                   );

            set_thread = new Thread(new ThreadStart(set_class.start));
            set_thread.Start();

            monitor_set_thread = new Thread(new ThreadStart(Monitor_ACTION));
            monitor_set_thread.Start();
        }

        // update controls by threads
        private void Monitor_ACTION()
        {
            while (true)
            {
                if (!set_thread.IsAlive)
                {
                    break;
                }

                Thread.Sleep(500);
            }

            monitor_set_thread = null;
            enable_control(true);
            change_Mid_panel(false);
        }

        /// <summary>
        /// Removes a real step 2 row through its button while unlocked; the removal is synchronous,
        /// so the window is unlocked right after.
        /// </summary>
        private void step2DataGridView_CellContentClick(object sender, DataGridViewCellEventArgs e)
        {
            // remove ip
            if (((DataGridView)sender).Columns[e.ColumnIndex] is DataGridViewButtonColumn &&
                e.RowIndex >= 0 && !step2DataGridViewLocked && e.RowIndex != step2DataGridView.Rows.Count - 1)
            {
                enable_control(false);
                change_Mid_panel(true);

                RemoveStep2Row(e.RowIndex);
                enable_control(true);
            }
        }

        /// <summary>
        /// A row whose address cell is pink failed its check and has no step 1 mark to clear;
        /// otherwise the first step 1 row with the same IP turns white again.
        /// </summary>
        private void RemoveStep2Row(int idx)
        {
            // if getDevInfo failed (wrong IP or no password)
            if (step2DataGridView.Rows[idx].Cells["Address"].Style.BackColor != Color.LightPink)
                foreach (DataGridViewRow row in step1DataGridView.Rows)
                {
                    if (row.Cells["cl1_step1_ip"].Value.ToString() == step2DataGridView.Rows[idx].Cells["Address"].Value.ToString())
                    {
                        step1DataGridView.Rows[row.Index].DefaultCellStyle.BackColor = Color.White;
                        break;
                    }
                }

            step2DataGridView.Rows.RemoveAt(idx);
        }

        /// <summary>
        /// Prepares a batch run: every real row gets a fresh Detail text in black and an empty
        /// Message, then rows are checked in order and the first empty, malformed or duplicate
        /// address stops it with a message. Good rows go into IP_Table and PW_Table keyed by row
        /// index. It returns false on any failure, an empty list or an exception, and it touches
        /// grid cells, so it must run on the UI thread.
        /// </summary>
        private bool step()
        {
            try
            {
                if (IP_Table == null)
                {
                    IP_Table = new Hashtable();
                }
                else
                {
                    IP_Table.Clear();
                }

                if (PW_Table == null)
                {
                    PW_Table = new Hashtable();
                }
                else
                {
                    PW_Table.Clear();
                }

                foreach (DataGridViewRow row in step2DataGridView.Rows)
                {
                    if (row.Index != step2DataGridView.Rows.Count - 1)
                    {
                        row.Cells["Detail"].Value = StringDecoder.DecryptString(28164);
                        row.Cells["Detail"].Style.ForeColor = Color.Black;
                        row.Cells["Message"].Value = "";
                        row.Cells["Message"].Style.ForeColor = Color.Black;
                    }
                }

                foreach (DataGridViewRow currentRow in step2DataGridView.Rows) //checking for empty IP Address
                {
                    if (currentRow.Index != step2DataGridView.Rows.Count - 1) // not last row
                    {
                        if (currentRow.Cells["Address"].Value == null ||
                            currentRow.Cells["Address"].Value.ToString() == "")
                        {
                            MessageBox.Show(string.Format(StringDecoder.DecryptString(28298),
                                LanResource.Locale.GetString(LanResource.AP.Wrong_ip_ch_empty),
                                LanResource.Locale.GetString(LanResource.AP.ip_range),
                                (currentRow.Index + 1)), LanResource.Locale.GetString(LanResource.AP.Wrong_ip_header));
                            // empty
                            return false;
                        }

                        Regex regex = new Regex(@"^(?:(?:1?\d?\d|2(?:[0-4]\d|5[0-5]))\.){3}(?:1?\d?\d|2(?:[0-4]\d|5[0-5]))$");
                        if (!regex.IsMatch(currentRow.Cells["Address"].Value.ToString()))
                        {
                            MessageBox.Show(string.Format(StringDecoder.DecryptString(28664),
                                LanResource.Locale.GetString(LanResource.AP.Wrong_ip_format),
                                LanResource.Locale.GetString(LanResource.AP.ip_range_ipv4),
                                (currentRow.Index + 1)), LanResource.Locale.GetString(LanResource.AP.Wrong_ip_header));
                            return false;
                        }

                        if (IP_Table.ContainsValue(currentRow.Cells["Address"].Value))
                        {
                            MessageBox.Show(string.Format(StringDecoder.DecryptString(28812),
                                LanResource.Locale.GetString(LanResource.AP.Wrong_ip_duplicate),
                                LanResource.Locale.GetString(LanResource.AP.ip_range_noduplicate),
                                (currentRow.Index + 1)), LanResource.Locale.GetString(LanResource.AP.Wrong_ip_header));
                            return false;
                        }

                        // Keys are row indexes, which DO_Action later sorts to start workers in
                        // grid order.
                        IP_Table.Add(currentRow.Index, currentRow.Cells["Address"].Value);
                        PW_Table.Add(currentRow.Index, currentRow.Cells["Passin"].Value);
                    }
                }

                if (IP_Table.Count == 0)
                {
                    MessageBox.Show(LanResource.Locale.GetString(LanResource.AP.No_ip_msg), LanResource.Locale.GetString(LanResource.AP.questions));
                    return false;
                }
            }
            catch
            {
                // exception, do nothing
                return false;
            }

            return true;
        }

        private void BtnScanDevice_Click(object sender, EventArgs e)
        {
            Open_ScanDevice();
        }

        /// <summary>
        /// Locks the window, shows the scanning panel, empties step 1 and starts the scan thread;
        /// scan_UdpDevice stays set until updateStep1DataGridView clears it.
        /// </summary>
        private void Open_ScanDevice()
        {
            enable_control(false);
            change_Top_panel(true);

            step1DataGridView.Rows.Clear();
            step1DataGridView.Refresh();
            step1ErrorLabel.Text = "";
            step1ErrorLabel.Visible = false;
            scan_UdpDevice = new Thread(new ThreadStart(ScanUdpDevice));
            scan_UdpDevice.Start();
        }

        /// <summary>
        /// Scan errors are ignored; the grid is filled from whatever UdpHelper's lists hold
        /// afterwards.
        /// </summary>
        private void ScanUdpDevice()
        {
            try
            {
                UdpHelper.do_scan(true);
            }
            catch
            {
                // do nothing
            }

            updateStep1DataGridView();
        }

        /// <summary>
        /// Fills step 1 from UdpHelper's ModuleIps, U_Alias and U_MAC, read at the same index. No
        /// devices shows the in-use message; an exception clears the grid and shows the not-found
        /// message. The worker thread also reaches the last two lines after its Invoke returns, so
        /// they run once on each thread.
        /// </summary>
        private void updateStep1DataGridView()
        {
            if (this.InvokeRequired)
            {
                this.Invoke(new ScanResultDelegate(updateStep1DataGridView));
            }
            else
            {
                try
                {
                    int total_items = UdpHelper.ModuleIps.Count;
                    if (total_items == 0)
                    {
                        step1ErrorLabel.Text = LanResource.Locale.GetString(LanResource.AP.All_IN_IP_Use);

                        step1ErrorLabel.Visible = true;
                    }
                    else
                    {
                        step1ErrorLabel.Text = "";
                        step1ErrorLabel.Visible = false;
                        for (var i = 0; i < total_items; i++)
                        {
                            // Numbers start at 1, while the lists are read from index 0.
                            this.step1DataGridView.Rows.Add(LanResource.Locale.GetString(LanResource.AP.C3_Add), (i + 1), UdpHelper.ModuleIps[i], UdpHelper.U_Alias[i], UdpHelper.U_MAC[i]);
                        }

                        // Devices already listed in step 2 are marked pink straight away.
                        change_bg_color();
                    }
                }
                catch
                {
                    step1DataGridView.Rows.Clear();
                    step1DataGridView.Refresh();
                    step1ErrorLabel.Text = LanResource.Locale.GetString(LanResource.AP.Not_Found_Device);
                    step1ErrorLabel.Visible = true;
                }
            }

            scan_UdpDevice = null;
            enable_control(true);
        }

        /// <summary>
        /// Resets every step 1 row to white, then marks pink each row whose IP appears in a step 2
        /// address; Convert.ToString turns the new row's null address into "" so it matches
        /// nothing.
        /// </summary>
        private void change_bg_color()
        {
            foreach (DataGridViewRow row in step1DataGridView.Rows)
            {
                step1DataGridView.Rows[row.Index].DefaultCellStyle.BackColor = Color.White;
            }
            foreach (DataGridViewRow step1row in step1DataGridView.Rows)
            {
                foreach (DataGridViewRow step2row in step2DataGridView.Rows)
                {
                    if (step1row.Cells["cl1_step1_ip"].Value.ToString() == Convert.ToString(step2row.Cells["Address"].Value))
                    {
                        step1DataGridView.Rows[step1row.Index].DefaultCellStyle.BackColor = Color.LightPink;
                        break;
                    }
                }
            }
        }


        private void step2BtnSingleImport_Click(object sender, EventArgs e)
        {
            // Only Yes goes on to the file dialog; any other answer leaves the list unchanged.
            DialogResult result = MessageBox.Show(LanResource.Locale.GetString(LanResource.AP.Refresh_Desc), LanResource.Locale.GetString(LanResource.AP.Import_Header), MessageBoxButtons.YesNo);
            if (result == DialogResult.Yes) // if "yes" is pressed
            {
                importSetting_AllListViewData();
                return;
            }
        }


        /// <summary>
        /// A file that loads is followed at once by step() and a GetDeviceInfo batch for every
        /// imported row; a file that fails shows a single error message.
        /// </summary>
        private void importSetting_AllListViewData()
        {
            System.Windows.Forms.OpenFileDialog openFileDialog1 = new OpenFileDialog();
            openFileDialog1.Filter = "XML|*.xml";
            openFileDialog1.FilterIndex = 1;
            openFileDialog1.RestoreDirectory = true;

            if (openFileDialog1.ShowDialog() == DialogResult.OK)
            {
                if (loadSetting_AllListViewData(openFileDialog1.FileName))
                {
                    updateStep2DataGridView();
                    change_bg_color();
                    return;
                }

                MessageBox.Show(LanResource.Locale.GetString(LanResource.AP.err_open_filename), LanResource.Locale.GetString(LanResource.AP.import_header));
            }
        }

        /// <summary>
        /// The root must be Bannedip_Setting; otherwise false is returned before the grid is
        /// touched. Each child element becomes a row with its address, account "admin", an empty
        /// Password cell and the decrypted Passin. Any failure after the clear leaves the rows
        /// added so far.
        /// </summary>
        private bool loadSetting_AllListViewData(string filename)
        {
            try
            {
                XmlDocument xml = new XmlDocument();
                xml.XmlResolver = null;
                xml.Load(filename);

                XmlNode node = xml.SelectSingleNode(@"/Bannedip_Setting");
                if (node == null)
                {
                    return false;
                }

                // Handlers are detached so that RowsAdded does not refill each imported row with
                // default values, and so that CellValueChanged, which Mono raises for the values
                // Rows.Add sets, does not check the row and ask its password. Numbering comes
                // from the file order instead, starting at 1.
                step2DataGridView.RowsAdded -= step2DataGridView_RowsAdded;
                step2DataGridView.CellValueChanged -= step2DataGridView_CellValueChanged;
                step2DataGridView.RowsRemoved -= step2DataGridView_RowsRemoved;
                step2DataGridView.Rows.Clear();
                step2DataGridView.Refresh();

                int index = 1;

                foreach (XmlElement row in node)
                {
                    // add one row
                    string Row_index = System.Convert.ToString(index);
                    string Row_Address = row.GetAttribute("Address");
                    string Row_Password;

                    // GetAttribute also returns "" for a missing attribute, so rows without a
                    // password load with an empty one; otherwise the value is decrypted with
                    // Security.DecryptPwd, the pair of the EncryptPwd used on export.
                    if (row.GetAttribute("Password") == "")
                    {
                        Row_Password = "";
                    }
                    else
                    {
                        Row_Password = Security.DecryptPwd(row.GetAttribute("Password"));
                    }

                    step2DataGridView.Rows.Add(LanResource.Locale.GetString(LanResource.AP.C3_Mod), Row_index, Row_Address, "admin", "", Row_Password, "", "");

                    index = index + 1;
                }
            }
            catch
            {
                // restore add handler
                step2DataGridView.RowsAdded += step2DataGridView_RowsAdded;
                step2DataGridView.RowsRemoved += step2DataGridView_RowsRemoved;
                step2DataGridView.CellValueChanged += step2DataGridView_CellValueChanged;
                return false;
            }

            // restore add handler
            step2DataGridView.RowsAdded += step2DataGridView_RowsAdded;
            step2DataGridView.RowsRemoved += step2DataGridView_RowsRemoved;
            step2DataGridView.CellValueChanged += step2DataGridView_CellValueChanged;

            return true;
        }


        /// <summary>
        /// Runs a GetDeviceInfo batch over every step 2 row once step() accepts the list.
        /// </summary>
        private void updateStep2DataGridView()
        {
            if (!step())
            {
                return;
            }

            DO_Action(ACTION.GetDeviceInfo);
            enable_control(false);
            change_Mid_panel(true);
        }

        private void S2btnExport_Click(object sender, EventArgs e)
        {
            // Only a list that passes step() is exported.
            if (!step())
            {
                return;
            }

            // create default file name
            DateTime time = DateTime.Now;
            SaveFileDialog file_dlg = new SaveFileDialog();
            // The suggested name is the prefix plus twelve digits, two each for year, month, day,
            // hour, minute and second.
            file_dlg.FileName = "WISE_LIST_" + time.ToString("yyMMddHHmmss");
            file_dlg.Filter = "XML|*.xml";
            file_dlg.FilterIndex = 1;
            file_dlg.RestoreDirectory = true;

            if (file_dlg.ShowDialog() == DialogResult.OK && !saveSetting_AllListViewData(file_dlg.FileName))
            {
                MessageBox.Show(LanResource.Locale.GetString(LanResource.AP.Wrong_Path), LanResource.Locale.GetString(LanResource.AP.Export_Header));
            }
        }

        /// <summary>
        /// Only the trailing new row is skipped. Passwords come from the Passin column and are
        /// written encrypted, and an empty one stays empty. An existing file is overwritten.
        /// </summary>
        private bool saveSetting_AllListViewData(string filename)
        {
            try
            {
                XmlDocument xml = new XmlDocument();

                XmlElement elem = xml.CreateElement("", "Bannedip_Setting", "");
                xml.AppendChild(elem);

                foreach (DataGridViewRow row in step2DataGridView.Rows)
                {
                    if (row.Index != step2DataGridView.Rows.Count - 1)
                    {
                        XmlElement rowX = xml.CreateElement("", "Bannedip_Row", "");
                        XmlAttribute attribute_row_address = xml.CreateAttribute("", "Address", "");
                        XmlAttribute attribute_row_password = xml.CreateAttribute("", "Password", "");

                        attribute_row_address.Value = Convert.ToString(row.Cells["Address"].Value);
                        // An empty Passin is written as an empty attribute, which
                        // loadSetting_AllListViewData reads back as no password.
                        if (Convert.ToString(row.Cells["Passin"].Value) == "")
                        {
                            attribute_row_password.Value = "";
                        }
                        else
                        {
                            attribute_row_password.Value = Security.EncryptPwd(Convert.ToString(row.Cells["Passin"].Value));
                        }
                        elem.AppendChild(rowX);
                        rowX.Attributes.Append(attribute_row_address);
                        rowX.Attributes.Append(attribute_row_password);
                    }
                }

                xml.Save(filename);
            }
            catch
            {
                return false;
            }

            return true;
        }

        /// <summary>
        /// Takes all four rule panels off the rule tab, then adds the one for the selected
        /// function: 1 backup, 2 PC to device, 3 device to device, 4 debug. Index 0 adds nothing
        /// and disables the start button.
        /// </summary>
        private void cB_AdvRuleFunction_SelectedIndexChanged(object sender, EventArgs e)
        {
            if (ruleTabPage.Controls.Contains(devToDevPanel))
            {
                ruleTabPage.Controls.Remove(devToDevPanel);
            }
            if (ruleTabPage.Controls.Contains(pcToDevPanel))
            {
                ruleTabPage.Controls.Remove(pcToDevPanel);
            }
            if (ruleTabPage.Controls.Contains(backupPanel))
            {
                ruleTabPage.Controls.Remove(backupPanel);
            }
            if (ruleTabPage.Controls.Contains(debugPanel))
            {
                ruleTabPage.Controls.Remove(debugPanel);
            }

            Start_rUpdateFormPC.Enabled = true;
            switch (cB_AdvRuleFunction.SelectedIndex)
            {
                case 0:
                    Start_rUpdateFormPC.Enabled = false;
                    break;
                case 1:
                    ruleTabPage.Controls.Add(backupPanel);
                    break;
                case 2:
                    ruleTabPage.Controls.Add(pcToDevPanel);
                    break;
                case 3:
                    ruleTabPage.Controls.Add(devToDevPanel);
                    break;
                case 4:
                    ruleTabPage.Controls.Add(debugPanel);
                    break;
                default:
                    break;
            }
        }

        /// <summary>
        /// Creates one worker per IP_Table entry for the given action, starts each on its own
        /// thread and then starts Monitor_OtherFunction. Any exception, including an unknown
        /// action, is shown as an error message.
        /// </summary>
        public void DO_Action(ACTION type)
        {
            try
            {
                DO_type = type;
                switch (type)
                {
                    case ACTION.GetDeviceInfo:
                        // ACTION_class is declared as action_base[] but holds an array of the
                        // concrete worker type, which array covariance allows. Storing any other
                        // type in it throws ArrayTypeMismatchException, so both switches must pair
                        // each ACTION with the same worker class.
                        ACTION_class = new ActCheckInfo[IP_Table.Count];
                        break;
                    case ACTION.Firmware_Update:
                        ACTION_class = new ActFirmware[IP_Table.Count];
                        break;
                    case ACTION.UI_Update:
                        ACTION_class = new ActUpdateUI[IP_Table.Count];
                        break;
                    case ACTION.UI_Reset:
                        ACTION_class = new ActResetUI[IP_Table.Count];
                        break;

                    case ACTION.RuleUpdate_FormDevice:
                        ACTION_class = new ActRulePcExport[IP_Table.Count];
                        break;
                    case ACTION.RuleUpdate_FormPC:
                        ACTION_class = new ActRulePcExport[IP_Table.Count];
                        break;

                    case ACTION.RuleBackup:
                        ACTION_class = new ActRuleBackup[IP_Table.Count];
                        break;
                    case ACTION.RuleDebug:
                        ACTION_class = new ActRuleDebugBack[IP_Table.Count];
                        break;

                    default:
                        throw new Exception(@"Type is undefined");
                }

                // Keys are sorted so workers start in grid order whatever order the Hashtable
                // holds them in.
                ACTION_thread = new Thread[IP_Table.Count];
                int[] arr = new int[IP_Table.Count];
                IP_Table.Keys.CopyTo(arr, 0);
                Array.Sort(arr);

                // After a device-to-device export removes source row 1 from rows 0 to 2, keys are
                // 0 and 2: worker 0 runs row 0 on mutex 0 and worker 1 runs row 2 on mutex 1.
                for (int i = 0; i < IP_Table.Count; i++)
                {
                    // Convert.ToInt16 limits row indexes to 32767.
                    int index = Convert.ToInt16(arr[i]);
                    String string_ip = Convert.ToString(IP_Table[index]);
                    String string_password = Convert.ToString(PW_Table[index]);

                    switch (type)
                    {
                        case ACTION.GetDeviceInfo:
                            ACTION_class[i] = new ActCheckInfo(BlockMutex[i % mutexCount],
           this,
           index,
           string_ip,
           string_password
           );

                            break;
                        case ACTION.Firmware_Update:
                            ACTION_class[i] = new ActFirmware(BlockMutex[i % mutexCount],
           this,
           index,
           string_ip,
           string_password,
           fw_fullpath, // File_path
           fw_name      // File_name
           );

                            break;
                        case ACTION.UI_Update:
                            ACTION_class[i] = new ActUpdateUI(BlockMutex[i % mutexCount],
           this,
           index,
           string_ip,
           string_password,
           Web_fullpath, // File_path
           Web_zip_name      // File_name
           );
                            break;
                        case ACTION.UI_Reset:
                            ACTION_class[i] = new ActResetUI(BlockMutex[i % mutexCount],
           this,
           index,
           string_ip,
           string_password
           );

                            break;

                        case ACTION.RuleUpdate_FormDevice:
                            // The source's rules, saved by download_src_rule, open with the
                            // source's password.
                            ACTION_class[i] = new ActRulePcExport(BlockMutex[i % mutexCount],
           this,
           index,
           string_ip,
           string_password,
           Directory.GetCurrentDirectory() + @"\temp\Settings_" + remote_RuleFile + ".dat",
           "Settings_" + remote_RuleFile + ".dat",
           source_password
           );

                            break;
                        case ACTION.RuleUpdate_FormPC:
                            // The section name typed in the masked text box is passed as the last
                            // argument.
                            ACTION_class[i] = new ActRulePcExport(BlockMutex[i % mutexCount],
           this,
           index,
           string_ip,
           string_password,
           bin_fullpath, // File_fullpath
           Flash_RuleFile,      // File_name
           this.tB_UploadRuleSectionName.Text
           );

                            break;

                        case ACTION.RuleBackup:
                            // The chosen backup folder is passed as the worker's file path.
                            ACTION_class[i] = new ActRuleBackup(BlockMutex[i % mutexCount],
           this,
           index,
           string_ip,
           string_password,
           tB_SaveFlashPath.Text // FilePath
           );
                            break;
                        case ACTION.RuleDebug:
                            // The chosen debug folder is passed as the worker's file path.
                            ACTION_class[i] = new ActRuleDebugBack(BlockMutex[i % mutexCount],
           this,
           index,
           string_ip,
           string_password,
           tB_SaveDebugPath.Text // FilePath
           );
                            break;

                        default:
                            throw new Exception(@"Type is undefined");
                    }


                    // start is the entry point of every worker type.
                    ACTION_thread[i] = new Thread(new ThreadStart(ACTION_class[i].start));
                    ACTION_thread[i].Start();
                }

                monitor_ACTION_thread = new Thread(new ThreadStart(Monitor_OtherFunction));
                monitor_ACTION_thread.Start();
            }
            catch (System.Exception ex)
            {
                showPostMsg(LanResource.Locale.GetString(LanResource.AP.Error_happen) + ex.Message, LanResource.Locale.GetString(LanResource.AP.Error_happen_header));
            }

        }

        /// <summary>
        /// Polls every 500 ms until no worker thread is alive, then runs the cleanup for DO_type,
        /// clears its field, unlocks the window and shows the finish message. The loop bound is
        /// IP_Table.Count, so the table must keep its size while workers run.
        /// </summary>
        private void Monitor_OtherFunction()
        {
            while (true)
            {
                bool state = true;

                for (int i = 0; i < IP_Table.Count; i++)
                {
                    if (ACTION_thread[i].IsAlive)
                    {
                        state = false;
                        break;
                    }
                }
                if (state)
                {
                    break;
                }

                Thread.Sleep(500);
            }

            try
            {
                switch (DO_type)
                {
                    case ACTION.UI_Update:
                        // The UI package in the current directory is deleted once all uploads are
                        // done.
                        remove_uiFile_client();
                        break;

                    case ACTION.RuleUpdate_FormDevice:
                        //刪除暫存的檔案
                        string temp_client = Directory.GetCurrentDirectory() + StringDecoder.DecryptString(30278) + remote_RuleFile + StringDecoder.DecryptString(30312);
                        // The downloaded rule files and the temp folder are deleted only when
                        // present; a failed delete is swallowed by the catch.
                        if (File.Exists(temp_client))
                        {
                            File.Delete(temp_client);
                        }
                        string temp_client2 = Directory.GetCurrentDirectory() + StringDecoder.DecryptString(30324) + remote_RuleFile + StringDecoder.DecryptString(30366);
                        if (File.Exists(temp_client2))
                        {
                            File.Delete(temp_client2);
                        }
                        string temp_client_folder = Directory.GetCurrentDirectory() + StringDecoder.DecryptString(30378);
                        if (Directory.Exists(temp_client_folder))
                        {
                            Directory.Delete(temp_client_folder, true);
                        }

                        break;
                    case ACTION.GetDeviceInfo:
                        break;
                    case ACTION.Firmware_Update:
                        break;
                    case ACTION.RuleUpdate_FormPC:
                        break;
                    case ACTION.RuleBackup:
                        break;
                    case ACTION.RuleDebug:
                        break;
                }
            }
            catch
            {

            }
            monitor_ACTION_thread = null;
            enable_control(true);

            // Shown through Invoke so the message box runs on the UI thread after the unlock.
            this.Invoke(new ShowMessageDelegate(showPostMsg), new object[] { LanResource.Locale.GetString(LanResource.AP.action_Finish), LanResource.Locale.GetString(LanResource.AP.OK_header) });
        }

        /// <summary>
        /// Stores the chosen file's full path and name for ActFirmware; the read-only text box
        /// shows the path and is what upgradeBtn_Click checks.
        /// </summary>
        private void select_fw_Click(object sender, EventArgs e)
        {
            System.Windows.Forms.OpenFileDialog openFileDialog1 = new OpenFileDialog();
            openFileDialog1.Filter = "dat|*.dat";
            openFileDialog1.FilterIndex = 1;
            openFileDialog1.RestoreDirectory = true;

            if (openFileDialog1.ShowDialog() == DialogResult.OK)
            {
                fw_path.Text = openFileDialog1.FileName;
                fw_fullpath = openFileDialog1.FileName;
                fw_name = openFileDialog1.SafeFileName;
            }

        }

        /// <summary>
        /// Needs a firmware file and a list that passes step() before the batch starts.
        /// </summary>
        private void upgradeBtn_Click(object sender, EventArgs e)
        {
            if (fw_path.Text == "")
            {
                MessageBox.Show(LanResource.Locale.GetString(LanResource.AP.err_no_fw_msg), LanResource.Locale.GetString(LanResource.AP.err_no_fw_Header));
                return;
            }

            if (!step())
            {
                return;
            }
            DO_Action(ACTION.Firmware_Update);
            enable_control(false);
            change_Mid_panel(true);
        }

        /// <summary>
        /// Dispatches on the same combo indexes that choose the shown panel; index 0 does nothing.
        /// </summary>
        private void Start_rUpdateFormPC_Click(object sender, EventArgs e)
        {
            switch (cB_AdvRuleFunction.SelectedIndex)
            {
                case 1:
                    Rule_Backup();
                    break;
                case 2:
                    Rule_Upload_FromPC();
                    break;
                case 3:
                    Dev2Dev_Upload();
                    break;
                case 4:
                    Rule_Debug();
                    break;

                case 0:
                default:
                    break;

            }
        }

        /// <summary>
        /// Stores the chosen zip for Pack_Web; the read-only text box shows the path and is what
        /// BtnUpgrade_Web1_Click checks.
        /// </summary>
        private void BtnSelect_Web1_Click(object sender, EventArgs e)
        {
            System.Windows.Forms.OpenFileDialog openFileDialog1 = new OpenFileDialog();
            openFileDialog1.Filter = "zip|*.zip";
            openFileDialog1.FilterIndex = 1;
            openFileDialog1.RestoreDirectory = true;

            if (openFileDialog1.ShowDialog() == DialogResult.OK)
            {
                tB_Web1Path.Text = openFileDialog1.FileName;
                UI_fullpath = openFileDialog1.FileName;
                UI_zip_name = openFileDialog1.SafeFileName;
            }
        }

        /// <summary>
        /// The package is built only after the list passes step(); a failed build removes any
        /// package file before the error message.
        /// </summary>
        private void BtnUpgrade_Web1_Click(object sender, EventArgs e)
        {
            if (tB_Web1Path.Text == "")
            {
                MessageBox.Show(LanResource.Locale.GetString(LanResource.AP.Empty_FilePath_message), LanResource.Locale.GetString(LanResource.AP.Empty_FilePath_Header));
                return;
            }

            if (!step())
            {
                return;
            }

            if (!Pack_Web())
            {
                remove_uiFile_client();
                MessageBox.Show(LanResource.Locale.GetString(StringDecoder.DecryptString(30782)), LanResource.Locale.GetString(StringDecoder.DecryptString(30852)));
                return;
            }

            DO_Action(ACTION.UI_Update);
            enable_control(false);
            change_Mid_panel(true);
        }

        /// <summary>
        /// Resets the web UI on every listed device; needs no file.
        /// </summary>
        private void BtnReset_Web2_Click(object sender, EventArgs e)
        {
            if (!step())
            {
                return;
            }

            DO_Action(ACTION.UI_Reset);
            enable_control(false);
            change_Mid_panel(true);
        }

        /// <summary>
        /// Builds a temp folder named by the current ticks, holding a copy of the chosen zip under
        /// UIFile.zip and a password.txt under UploadRecord. The folder is zipped with a password
        /// into the current directory, the temp folder is deleted, and any failure tries to remove
        /// the temp files and returns false.
        /// </summary>
        private bool Pack_Web()
        {
            //產生暫存
            string temp_dir = Directory.GetCurrentDirectory() + @"\TempWebFiles\" + System.DateTime.Now.Ticks.ToString();
            string zip_dir = temp_dir + @"\UIFile.zip";
            string xml_dir = temp_dir + @"\UploadRecord";

            // Milliseconds run from 0 to 999, so the package name changes with the time it is
            // built.
            Web_zip_name = @"webpage_" + System.DateTime.Now.Millisecond.ToString() + @".zip";
            Web_fullpath = Directory.GetCurrentDirectory() + @"\" + Web_zip_name;
            try
            {
                Directory.CreateDirectory(zip_dir);
                File.Copy(UI_fullpath, zip_dir + UI_Zip_FileName);
                //Copy 時間更新
                File.SetCreationTime(zip_dir + UI_Zip_FileName, System.DateTime.Now);
                // Both times are set to now, so the packaged copy carries the packing time instead
                // of the source file's.
                File.SetLastWriteTime(zip_dir + UI_Zip_FileName, System.DateTime.Now);
                //寫密碼
                Directory.CreateDirectory(xml_dir);
                StreamWriter xml_password = new StreamWriter(xml_dir + Password_FileName);
                // An empty box writes DefaultPassword=True; otherwise the typed password is
                // written on a Password= line.
                if (tb_Web_Password.Text == "")
                {
                    xml_password.WriteLine("DefaultPassword=True");
                }
                else
                {
                    xml_password.WriteLine("Password=" + tb_Web_Password.Text + StringDecoder.DecryptString(31050));
                }
                xml_password.WriteLine("IsEncryption=False");
                xml_password.Close();

                using (ZipFile zip = new ZipFile())
                {
                    // The password is set before AddDirectory, so the added entries are encrypted
                    // with it.
                    zip.Password = UI_Compress_Password;
                    zip.AddDirectory(temp_dir);
                    zip.Save(Web_fullpath);
                }


                //刪除暫存檔案
                if (File.Exists(zip_dir + UI_Zip_FileName))
                {
                    File.Delete(zip_dir + UI_Zip_FileName);
                }
                //password.txt
                if (File.Exists(xml_dir + Password_FileName))
                {
                    File.Delete(xml_dir + Password_FileName);
                }
                Directory.Delete(temp_dir, true);
            }
            catch
            {
                try
                {
                    //刪除暫存檔案
                    if (File.Exists(zip_dir + UI_Zip_FileName))
                    {
                        File.Delete(zip_dir + UI_Zip_FileName);
                    }
                    //password.txt
                    if (File.Exists(xml_dir + Password_FileName))
                    {
                        File.Delete(xml_dir + Password_FileName);
                    }
                    if (Directory.Exists(temp_dir))
                    {
                        Directory.Delete(temp_dir, true);
                    }
                }
                catch
                {
                    ;
                }

                return false;
            }

            return true;

        }

        /// <summary>
        /// File.Exists returns false for a null path, so calling this before any package was built
        /// does nothing; delete errors are ignored.
        /// </summary>
        private void remove_uiFile_client()
        {
            try
            {

                if (File.Exists(Web_fullpath))
                {
                    File.Delete(Web_fullpath);
                }

            }
            catch
            {
                ;
            }


        }

        private void btn_SelectIP_Click(object sender, EventArgs e)
        {
            // Hands the current list of step 2 addresses and the source text box to selectIPFrm
            // before showing it.
            selectIPFrm.set_list_data(get_ip_list(), tB_SourceIP);
            selectIPFrm.ShowDialog();
        }

        /// <summary>
        /// Rebuilds IP_Table from the non-blank, distinct step 2 addresses keyed by row index,
        /// without format checks and without touching PW_Table. It returns null when no address is
        /// found or on an exception; a later step() rebuilds both tables.
        /// </summary>
        public string[] get_ip_list()
        {
            try
            {
                if (IP_Table == null)
                {
                    IP_Table = new Hashtable();
                }
                else
                {
                    IP_Table.Clear();
                }

                string[] ip_list;
                foreach (DataGridViewRow row in step2DataGridView.Rows)
                {
                    if (!IP_Table.ContainsValue(row.Cells["Address"].Value) && Convert.ToString(row.Cells["Address"].Value) != "")
                    {
                        IP_Table.Add(row.Index, row.Cells["Address"].Value);
                    }
                }

                if (IP_Table.Keys.Count == 0)
                {
                    return null;
                }

                ip_list = new string[IP_Table.Values.Count];
                IP_Table.Values.CopyTo(ip_list, 0);
                return ip_list;
            }
            catch
            {
                return null;
            }
        }

        /// <summary>
        /// Copies rules from one listed device to all other listed devices. The source must be
        /// chosen, the list must pass step(), the source must be among the targets and at least one
        /// other target must remain. After the import dialog is confirmed the source's rules are
        /// downloaded, the source is dropped from the targets and a RuleUpdate_FormDevice batch
        /// starts.
        /// </summary>
        private void Dev2Dev_Upload()
        {
            if (tB_SourceIP.Text == "")// check source ip exist
            {
                MessageBox.Show(LanResource.Locale.GetString(StringDecoder.DecryptString(31164)), LanResource.Locale.GetString(StringDecoder.DecryptString(31216)));
                return;
            }

            if (!step())// check ip
            {
                return;
            }

            // A Hashtable enumerates Keys and Values in the same order, so the same position in
            // the three lists belongs to the same row.
            ArrayList ip_keys = new ArrayList(IP_Table.Keys);
            ArrayList ip_values = new ArrayList(IP_Table.Values);
            ArrayList pw_values = new ArrayList(PW_Table.Values);
            // The source address must be one of the listed targets. IndexOf returns -1 otherwise,
            // and the source is asked for again.
            int source_index = ip_values.IndexOf(tB_SourceIP.Text);
            if (source_index == -1)
            {
                MessageBox.Show(LanResource.Locale.GetString(StringDecoder.DecryptString(31164)), LanResource.Locale.GetString(StringDecoder.DecryptString(31216)));
                return;
            }

            // With the source as the only entry there would be no target left once it is removed.
            if (IP_Table.Count == 1)
            {
                MessageBox.Show(LanResource.Locale.GetString(StringDecoder.DecryptString(31238)), LanResource.Locale.GetString(StringDecoder.DecryptString(31302)));
                return;
            }

            enable_control(false);
            change_Mid_panel(true);
            this.ImportForm.changeImportForm(false);
            this.ImportForm.ShowDialog();
            if (this.ImportForm.isImportSettingOK)
            {
                RU_index = Convert.ToInt16(ip_keys[source_index]);
                ruleExportTask = new ActGetRule(null, this, RU_index, Convert.ToString(ip_values[source_index]), Convert.ToString(pw_values[source_index]));
                export_rule();
                // export_rule has already unlocked the window when the download failed.
                if (remote_RuleFile == null)
                {
                    return;
                }
                // The source's certificates, when it had any, go with its rules.
                this.ImportForm.cert_fileName = "Certificates_" + remote_RuleFile + ".zip";
                this.ImportForm.cert_fullPath = Directory.GetCurrentDirectory() + @"\temp\" + this.ImportForm.cert_fileName;
                this.ImportForm.item_certificates = File.Exists(this.ImportForm.cert_fullPath);
                source_password = Convert.ToString(pw_values[source_index]);
                DO_Action(ACTION.RuleUpdate_FormDevice);
                return;
            }

            enable_control(true);
        }

        /// <summary>
        /// Downloads on the calling thread and removes the source from both tables whether or not
        /// the download worked; a failed download unlocks the window.
        /// </summary>
        private void export_rule()
        {
            remote_RuleFile = ruleExportTask.download_src_rule();
            IP_Table.Remove(RU_index);
            PW_Table.Remove(RU_index);
            if (remote_RuleFile == null)
            {
                enable_control(true);
            }
        }

        /// <summary>
        /// Stores the chosen rule file's path and name for RuleUpdate_FormPC workers.
        /// </summary>
        private void btn_SelectRuleFile_Click(object sender, EventArgs e)
        {
            System.Windows.Forms.OpenFileDialog openFileDialog1 = new OpenFileDialog();
            openFileDialog1.Filter = StringDecoder.DecryptString(31324);
            openFileDialog1.FilterIndex = 1;
            openFileDialog1.RestoreDirectory = true;

            if (openFileDialog1.ShowDialog() == DialogResult.OK)
            {
                tB_UploadRuleFilePath.Text = openFileDialog1.FileName;
                bin_fullpath = openFileDialog1.FileName;
                Flash_RuleFile = openFileDialog1.SafeFileName;
            }
        }

        /// <summary>
        /// Needs a rule file, a section name and a list that passes step(); the import dialog,
        /// opened in its PC mode, must be confirmed before the batch starts.
        /// </summary>
        private void Rule_Upload_FromPC()
        {
            if (tB_UploadRuleFilePath.Text == "")
            {
                MessageBox.Show(LanResource.Locale.GetString(LanResource.AP.No_Path_Msg), LanResource.Locale.GetString(LanResource.AP.No_Path_Header));
                return;
            }

            if (tB_UploadRuleSectionName.Text == "")
            {
                MessageBox.Show(LanResource.Locale.GetString(StringDecoder.DecryptString(31498)), LanResource.Locale.GetString(StringDecoder.DecryptString(31548)));
                return;
            }

            if (!step())
            {
                return;
            }

            enable_control(false);
            change_Mid_panel(true);
            this.ImportForm.changeImportForm(true);
            this.ImportForm.ShowDialog();
            if (this.ImportForm.isImportSettingOK)
            {
                DO_Action(ACTION.RuleUpdate_FormPC);
                return;
            }

            enable_control(true);
        }

        /// <summary>
        /// The chosen folder goes into the read-only box that Rule_Backup checks and passes to its
        /// workers.
        /// </summary>
        private void btn_SaveFlashPath_Click(object sender, EventArgs e)
        {
            FolderBrowserDialog folder_dialog = new FolderBrowserDialog();
            if (folder_dialog.ShowDialog() == DialogResult.OK)
            {
                tB_SaveFlashPath.Text = folder_dialog.SelectedPath;
            }
        }

        /// <summary>
        /// Backs up rules from every listed device into the chosen folder.
        /// </summary>
        private void Rule_Backup()
        {
            if (tB_SaveFlashPath.Text == "")
            {
                MessageBox.Show(LanResource.Locale.GetString(StringDecoder.DecryptString(31570)), LanResource.Locale.GetString(StringDecoder.DecryptString(31626)));
                return;
            }

            if (!step())
            {
                return;
            }
            enable_control(false);
            change_Mid_panel(true);
            DO_Action(ACTION.RuleBackup);

        }

        /// <summary>
        /// The chosen folder goes into the read-only box that Rule_Debug checks and passes to its
        /// workers.
        /// </summary>
        private void btn_SaveDebugPath_Click(object sender, EventArgs e)
        {
            FolderBrowserDialog folder_dialog = new FolderBrowserDialog();
            if (folder_dialog.ShowDialog() == DialogResult.OK)
            {
                tB_SaveDebugPath.Text = folder_dialog.SelectedPath;
            }
        }

        /// <summary>
        /// Saves debug data from every listed device into the chosen folder.
        /// </summary>
        private void Rule_Debug()
        {
            if (tB_SaveDebugPath.Text == "")
            {
                MessageBox.Show(LanResource.Locale.GetString(StringDecoder.DecryptString(31648)), LanResource.Locale.GetString(StringDecoder.DecryptString(31704)));
                return;
            }

            if (!step())
            {
                return;
            }
            enable_control(false);
            change_Mid_panel(true);
            DO_Action(ACTION.RuleDebug);

        }

        /// <summary>
        /// Disposes the container that owns the tool tips before the base form.
        /// </summary>
        protected override void Dispose(bool disposing)
        {
            if (disposing && (components != null))
            {
                components.Dispose();
            }
            base.Dispose(disposing);
        }

        /// <summary>
        /// Creates and lays out all controls. The column Name values are what the code uses to find
        /// cells, and the step 2 column order is the order that positional Rows.Add calls fill.
        /// Step 1 does not allow user-added rows, while step 2 does, which is where the new row
        /// that most loops skip comes from. Every function tab page is added here, and the
        /// constructor later detaches most of them.
        /// </summary>
        private void InitializeComponent()
        {
            this.components = new System.ComponentModel.Container();
            System.Windows.Forms.DataGridViewCellStyle dataGridViewCellStyle1 = new System.Windows.Forms.DataGridViewCellStyle();
            System.Windows.Forms.DataGridViewCellStyle dataGridViewCellStyle2 = new System.Windows.Forms.DataGridViewCellStyle();
            System.ComponentModel.ComponentResourceManager resources = new System.ComponentModel.ComponentResourceManager(typeof(Form1));
            System.Windows.Forms.DataGridViewCellStyle dataGridViewCellStyle3 = new System.Windows.Forms.DataGridViewCellStyle();
            System.Windows.Forms.DataGridViewCellStyle dataGridViewCellStyle4 = new System.Windows.Forms.DataGridViewCellStyle();
            this.menuStrip1 = new System.Windows.Forms.MenuStrip();
            this.languageToolStripMenuItem = new System.Windows.Forms.ToolStripMenuItem();
            this.english_ToolStripMenuItem = new System.Windows.Forms.ToolStripMenuItem();
            this.traditionalChinese_ToolStripMenuItem = new System.Windows.Forms.ToolStripMenuItem();
            this.simplifiedChinese_ToolStripMenuItem = new System.Windows.Forms.ToolStripMenuItem();
            this.aboutToolStripMenuItem = new System.Windows.Forms.ToolStripMenuItem();
            this.menu_releaseToMemoryToolStripMenuItem = new System.Windows.Forms.ToolStripMenuItem();
            this.step2Panel = new System.Windows.Forms.Panel();
            this.S2btnImport = new System.Windows.Forms.Button();
            this.S2btnExport = new System.Windows.Forms.Button();
            this.botRightpanel = new System.Windows.Forms.Panel();
            this.updatingPictureBox = new System.Windows.Forms.PictureBox();
            this.updatingLabel = new System.Windows.Forms.Label();
            this.step2ListViewLabel = new System.Windows.Forms.Label();
            this.step2DataGridView = new System.Windows.Forms.DataGridView();
            this.Stauts = new System.Windows.Forms.DataGridViewButtonColumn();
            this.Index = new System.Windows.Forms.DataGridViewTextBoxColumn();
            this.Address = new System.Windows.Forms.DataGridViewTextBoxColumn();
            this.Account = new System.Windows.Forms.DataGridViewTextBoxColumn();
            this.Password = new System.Windows.Forms.DataGridViewTextBoxColumn();
            this.Passin = new System.Windows.Forms.DataGridViewTextBoxColumn();
            this.Message = new System.Windows.Forms.DataGridViewTextBoxColumn();
            this.Detail = new System.Windows.Forms.DataGridViewTextBoxColumn();
            this.functionTabControl = new System.Windows.Forms.TabControl();
            this.firmwareTabPage = new System.Windows.Forms.TabPage();
            this.select_fw = new System.Windows.Forms.Button();
            this.fw_path = new System.Windows.Forms.TextBox();
            this.fwPathLabel = new System.Windows.Forms.Label();
            this.upgradeBtn = new System.Windows.Forms.Button();
            this.ruleTabPage = new System.Windows.Forms.TabPage();
            this.cB_AdvRuleFunction = new System.Windows.Forms.ComboBox();
            this.ruleFunctionLabel = new System.Windows.Forms.Label();
            this.Start_rUpdateFormPC = new System.Windows.Forms.Button();
            this.webUiTabPage = new System.Windows.Forms.TabPage();
            this.tb_Web_Password = new System.Windows.Forms.TextBox();
            this.tB_Web1Path = new System.Windows.Forms.TextBox();
            this.webPasswordLabel = new System.Windows.Forms.Label();
            this.BtnReset_Web2 = new System.Windows.Forms.Button();
            this.BtnUpgrade_Web1 = new System.Windows.Forms.Button();
            this.webNoteLabel = new System.Windows.Forms.Label();
            this.BtnSelect_Web1 = new System.Windows.Forms.Button();
            this.webPathLabel = new System.Windows.Forms.Label();
            this.devToDevTabPage = new System.Windows.Forms.TabPage();
            this.devToDevPanel = new System.Windows.Forms.Panel();
            this.devToDevPictureBox = new System.Windows.Forms.PictureBox();
            this.btn_SelectIP = new System.Windows.Forms.Button();
            this.tB_SourceIP = new System.Windows.Forms.TextBox();
            this.sourceIPLabel = new System.Windows.Forms.Label();
            this.pcToDevTabPage = new System.Windows.Forms.TabPage();
            this.pcToDevPanel = new System.Windows.Forms.Panel();
            this.pcToDevPictureBox = new System.Windows.Forms.PictureBox();
            this.ruleSectionNameLabel = new System.Windows.Forms.Label();
            this.tB_UploadRuleSectionName = new System.Windows.Forms.TextBox();
            this.btn_SelectRuleFile = new System.Windows.Forms.Button();
            this.tB_UploadRuleFilePath = new System.Windows.Forms.TextBox();
            this.ruleFileLabel = new System.Windows.Forms.Label();
            this.backupTabPage = new System.Windows.Forms.TabPage();
            this.backupPanel = new System.Windows.Forms.Panel();
            this.backupPathLabel = new System.Windows.Forms.Label();
            this.backupPictureBox = new System.Windows.Forms.PictureBox();
            this.btn_SaveFlashPath = new System.Windows.Forms.Button();
            this.tB_SaveFlashPath = new System.Windows.Forms.TextBox();
            this.debugTabPage = new System.Windows.Forms.TabPage();
            this.debugPanel = new System.Windows.Forms.Panel();
            this.debugPictureBox = new System.Windows.Forms.PictureBox();
            this.btn_SaveDebugPath = new System.Windows.Forms.Button();
            this.tB_SaveDebugPath = new System.Windows.Forms.TextBox();
            this.debugPathLabel = new System.Windows.Forms.Label();
            this.mainPanel = new System.Windows.Forms.Panel();
            this.step3Panel = new System.Windows.Forms.Panel();
            this.step3TitleLabel = new System.Windows.Forms.Label();
            this.step1Panel = new System.Windows.Forms.Panel();
            this.BtnScanDevice = new System.Windows.Forms.Button();
            this.topRightpanel = new System.Windows.Forms.Panel();
            this.scanningPictureBox = new System.Windows.Forms.PictureBox();
            this.scanningLabel = new System.Windows.Forms.Label();
            this.step1ErrorLabel = new System.Windows.Forms.Label();
            this.step1DataGridView = new System.Windows.Forms.DataGridView();
            this.cl1_step1_select = new System.Windows.Forms.DataGridViewButtonColumn();
            this.cl0_step1_index = new System.Windows.Forms.DataGridViewTextBoxColumn();
            this.cl1_step1_ip = new System.Windows.Forms.DataGridViewTextBoxColumn();
            this.cl2_step1_alias = new System.Windows.Forms.DataGridViewTextBoxColumn();
            this.cl3_step1_mac = new System.Windows.Forms.DataGridViewTextBoxColumn();
            this.step1TitleLabel = new System.Windows.Forms.Label();
            this.toolTip1 = new System.Windows.Forms.ToolTip(this.components);
            this.toolTip2 = new System.Windows.Forms.ToolTip(this.components);
            this.toolTip3 = new System.Windows.Forms.ToolTip(this.components);
            this.menuStrip1.SuspendLayout();
            this.step2Panel.SuspendLayout();
            this.botRightpanel.SuspendLayout();
            ((System.ComponentModel.ISupportInitialize)(this.updatingPictureBox)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.step2DataGridView)).BeginInit();
            this.functionTabControl.SuspendLayout();
            this.firmwareTabPage.SuspendLayout();
            this.ruleTabPage.SuspendLayout();
            this.webUiTabPage.SuspendLayout();
            this.devToDevTabPage.SuspendLayout();
            this.devToDevPanel.SuspendLayout();
            ((System.ComponentModel.ISupportInitialize)(this.devToDevPictureBox)).BeginInit();
            this.pcToDevTabPage.SuspendLayout();
            this.pcToDevPanel.SuspendLayout();
            ((System.ComponentModel.ISupportInitialize)(this.pcToDevPictureBox)).BeginInit();
            this.backupTabPage.SuspendLayout();
            this.backupPanel.SuspendLayout();
            ((System.ComponentModel.ISupportInitialize)(this.backupPictureBox)).BeginInit();
            this.debugTabPage.SuspendLayout();
            this.debugPanel.SuspendLayout();
            ((System.ComponentModel.ISupportInitialize)(this.debugPictureBox)).BeginInit();
            this.mainPanel.SuspendLayout();
            this.step3Panel.SuspendLayout();
            this.step1Panel.SuspendLayout();
            this.topRightpanel.SuspendLayout();
            ((System.ComponentModel.ISupportInitialize)(this.scanningPictureBox)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.step1DataGridView)).BeginInit();
            this.SuspendLayout();
            // 
            // menuStrip1
            // 
            this.menuStrip1.Anchor = ((System.Windows.Forms.AnchorStyles)(((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Left) | System.Windows.Forms.AnchorStyles.Right)));
            this.menuStrip1.AutoSize = false;
            this.menuStrip1.BackColor = System.Drawing.SystemColors.ButtonFace;
            this.menuStrip1.Dock = System.Windows.Forms.DockStyle.None;
            this.menuStrip1.Font = new System.Drawing.Font(StringDecoder.DecryptString(31726), 11.25F);
            this.menuStrip1.GripStyle = System.Windows.Forms.ToolStripGripStyle.Visible;
            this.menuStrip1.Items.AddRange(new System.Windows.Forms.ToolStripItem[] {
            this.languageToolStripMenuItem,
            this.aboutToolStripMenuItem,
            this.menu_releaseToMemoryToolStripMenuItem});
            this.menuStrip1.LayoutStyle = System.Windows.Forms.ToolStripLayoutStyle.HorizontalStackWithOverflow;
            this.menuStrip1.Location = new System.Drawing.Point(0, 0);
            this.menuStrip1.Name = "menuStrip1";
            this.menuStrip1.RenderMode = System.Windows.Forms.ToolStripRenderMode.Professional;
            this.menuStrip1.RightToLeft = System.Windows.Forms.RightToLeft.No;
            this.menuStrip1.Size = new System.Drawing.Size(974, 25);
            this.menuStrip1.TabIndex = 22;
            // 
            // languageToolStripMenuItem
            // 
            this.languageToolStripMenuItem.DropDownItems.AddRange(new System.Windows.Forms.ToolStripItem[] {
            this.english_ToolStripMenuItem,
            this.traditionalChinese_ToolStripMenuItem,
            this.simplifiedChinese_ToolStripMenuItem});
            this.languageToolStripMenuItem.Name = "languageToolStripMenuItem";
            this.languageToolStripMenuItem.Size = new System.Drawing.Size(84, 21);
            this.languageToolStripMenuItem.Text = StringDecoder.DecryptString(31822);
            // 
            // english_ToolStripMenuItem
            // 
            this.english_ToolStripMenuItem.Name = "english_ToolStripMenuItem";
            this.english_ToolStripMenuItem.Size = new System.Drawing.Size(140, 22);
            this.english_ToolStripMenuItem.Text = StringDecoder.DecryptString(31894);
            this.english_ToolStripMenuItem.Click += new System.EventHandler(this.english_ToolStripMenuItem_Click);
            // 
            // traditionalChinese_ToolStripMenuItem
            // 
            this.traditionalChinese_ToolStripMenuItem.Name = "traditionalChinese_ToolStripMenuItem";
            this.traditionalChinese_ToolStripMenuItem.Size = new System.Drawing.Size(140, 22);
            this.traditionalChinese_ToolStripMenuItem.Text = StringDecoder.DecryptString(31958);
            this.traditionalChinese_ToolStripMenuItem.Click += new System.EventHandler(this.traditionalChinese_ToolStripMenuItem_Click);
            // 
            // simplifiedChinese_ToolStripMenuItem
            // 
            this.simplifiedChinese_ToolStripMenuItem.Name = "simplifiedChinese_ToolStripMenuItem";
            this.simplifiedChinese_ToolStripMenuItem.Size = new System.Drawing.Size(140, 22);
            this.simplifiedChinese_ToolStripMenuItem.Text = StringDecoder.DecryptString(32016);
            this.simplifiedChinese_ToolStripMenuItem.Click += new System.EventHandler(this.simplifiedChinese_ToolStripMenuItem_Click);
            // 
            // aboutToolStripMenuItem
            // 
            this.aboutToolStripMenuItem.Name = "aboutToolStripMenuItem";
            this.aboutToolStripMenuItem.Size = new System.Drawing.Size(57, 21);
            this.aboutToolStripMenuItem.Text = StringDecoder.DecryptString(32076);
            this.aboutToolStripMenuItem.Click += new System.EventHandler(this.aboutToolStripMenuItem_Click);
            // 
            // menu_releaseToMemoryToolStripMenuItem
            // 
            this.menu_releaseToMemoryToolStripMenuItem.Name = "menu_releaseToMemoryToolStripMenuItem";
            this.menu_releaseToMemoryToolStripMenuItem.Size = new System.Drawing.Size(50, 21);
            this.menu_releaseToMemoryToolStripMenuItem.Text = StringDecoder.DecryptString(32136);
            this.menu_releaseToMemoryToolStripMenuItem.Click += new System.EventHandler(this.release_mem_Click);
            // 
            // step2Panel
            // 
            this.step2Panel.Anchor = ((System.Windows.Forms.AnchorStyles)(((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Left) | System.Windows.Forms.AnchorStyles.Right)));
            this.step2Panel.BackColor = System.Drawing.SystemColors.Control;
            this.step2Panel.Controls.Add(this.S2btnImport);
            this.step2Panel.Controls.Add(this.S2btnExport);
            this.step2Panel.Controls.Add(this.botRightpanel);
            this.step2Panel.Controls.Add(this.step2ListViewLabel);
            this.step2Panel.Controls.Add(this.step2DataGridView);
            this.step2Panel.Location = new System.Drawing.Point(7, 312);
            this.step2Panel.Name = "step2Panel";
            this.step2Panel.Size = new System.Drawing.Size(960, 278);
            this.step2Panel.TabIndex = 14;
            // 
            // S2btnImport
            // 
            this.S2btnImport.BackColor = System.Drawing.SystemColors.GradientInactiveCaption;
            this.S2btnImport.BackgroundImageLayout = System.Windows.Forms.ImageLayout.None;
            this.S2btnImport.FlatStyle = System.Windows.Forms.FlatStyle.Flat;
            this.S2btnImport.ForeColor = System.Drawing.SystemColors.GradientInactiveCaption;
            this.S2btnImport.Image = WISE_Utility.Properties.Resources.upload;
            this.S2btnImport.Location = new System.Drawing.Point(898, 7);
            this.S2btnImport.Name = "S2btnImport";
            this.S2btnImport.Size = new System.Drawing.Size(25, 25);
            this.S2btnImport.TabIndex = 53;
            this.S2btnImport.UseVisualStyleBackColor = false;
            this.S2btnImport.Click += new System.EventHandler(this.step2BtnSingleImport_Click);
            // 
            // S2btnExport
            // 
            this.S2btnExport.BackColor = System.Drawing.SystemColors.GradientInactiveCaption;
            this.S2btnExport.BackgroundImageLayout = System.Windows.Forms.ImageLayout.None;
            this.S2btnExport.FlatStyle = System.Windows.Forms.FlatStyle.Flat;
            this.S2btnExport.ForeColor = System.Drawing.SystemColors.GradientInactiveCaption;
            this.S2btnExport.Image = WISE_Utility.Properties.Resources.download;
            this.S2btnExport.Location = new System.Drawing.Point(926, 7);
            this.S2btnExport.Name = "S2btnExport";
            this.S2btnExport.Size = new System.Drawing.Size(25, 25);
            this.S2btnExport.TabIndex = 52;
            this.S2btnExport.UseVisualStyleBackColor = false;
            this.S2btnExport.Click += new System.EventHandler(this.S2btnExport_Click);
            // 
            // botRightpanel
            // 
            this.botRightpanel.BackColor = System.Drawing.SystemColors.GradientInactiveCaption;
            this.botRightpanel.Controls.Add(this.updatingPictureBox);
            this.botRightpanel.Controls.Add(this.updatingLabel);
            this.botRightpanel.Location = new System.Drawing.Point(793, 7);
            this.botRightpanel.Name = "botRightpanel";
            this.botRightpanel.Size = new System.Drawing.Size(102, 24);
            this.botRightpanel.TabIndex = 48;
            // 
            // updatingPictureBox
            // 
            this.updatingPictureBox.BackColor = System.Drawing.SystemColors.GradientInactiveCaption;
            this.updatingPictureBox.Image = WISE_Utility.Properties.Resources.updating;
            this.updatingPictureBox.Location = new System.Drawing.Point(6, 4);
            this.updatingPictureBox.Name = "updatingPictureBox";
            this.updatingPictureBox.Size = new System.Drawing.Size(16, 16);
            this.updatingPictureBox.SizeMode = System.Windows.Forms.PictureBoxSizeMode.AutoSize;
            this.updatingPictureBox.TabIndex = 20;
            this.updatingPictureBox.TabStop = false;
            // 
            // updatingLabel
            // 
            this.updatingLabel.AutoSize = true;
            this.updatingLabel.Font = new System.Drawing.Font(StringDecoder.DecryptString(32308), 9F, System.Drawing.FontStyle.Bold, System.Drawing.GraphicsUnit.Point, ((byte)(136)));
            this.updatingLabel.ForeColor = System.Drawing.Color.Red;
            this.updatingLabel.Location = new System.Drawing.Point(28, 6);
            this.updatingLabel.Name = "updatingLabel";
            this.updatingLabel.Size = new System.Drawing.Size(63, 12);
            this.updatingLabel.TabIndex = 21;
            this.updatingLabel.Text = StringDecoder.DecryptString(32358);
            // 
            // step2ListViewLabel
            // 
            this.step2ListViewLabel.BackColor = System.Drawing.SystemColors.GradientInactiveCaption;
            this.step2ListViewLabel.BorderStyle = System.Windows.Forms.BorderStyle.FixedSingle;
            this.step2ListViewLabel.Font = new System.Drawing.Font(StringDecoder.DecryptString(32382), 12F, System.Drawing.FontStyle.Bold, System.Drawing.GraphicsUnit.Point, ((byte)(136)));
            this.step2ListViewLabel.Location = new System.Drawing.Point(5, 2);
            this.step2ListViewLabel.Name = "step2ListViewLabel";
            this.step2ListViewLabel.Size = new System.Drawing.Size(951, 35);
            this.step2ListViewLabel.TabIndex = 45;
            this.step2ListViewLabel.Text = StringDecoder.DecryptString(32428);
            this.step2ListViewLabel.TextAlign = System.Drawing.ContentAlignment.MiddleCenter;
            // 
            // step2DataGridView
            // 
            this.step2DataGridView.Anchor = ((System.Windows.Forms.AnchorStyles)(((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Left) | System.Windows.Forms.AnchorStyles.Right)));
            dataGridViewCellStyle1.Alignment = System.Windows.Forms.DataGridViewContentAlignment.MiddleCenter;
            dataGridViewCellStyle1.BackColor = System.Drawing.SystemColors.Control;
            dataGridViewCellStyle1.Font = new System.Drawing.Font(StringDecoder.DecryptString(32472), 9F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(136)));
            dataGridViewCellStyle1.ForeColor = System.Drawing.SystemColors.WindowText;
            dataGridViewCellStyle1.SelectionBackColor = System.Drawing.SystemColors.Highlight;
            dataGridViewCellStyle1.SelectionForeColor = System.Drawing.SystemColors.HighlightText;
            dataGridViewCellStyle1.WrapMode = System.Windows.Forms.DataGridViewTriState.True;
            this.step2DataGridView.ColumnHeadersDefaultCellStyle = dataGridViewCellStyle1;
            this.step2DataGridView.ColumnHeadersHeightSizeMode = System.Windows.Forms.DataGridViewColumnHeadersHeightSizeMode.AutoSize;
            this.step2DataGridView.Columns.AddRange(new System.Windows.Forms.DataGridViewColumn[] {
            this.Stauts,
            this.Index,
            this.Address,
            this.Account,
            this.Password,
            this.Passin,
            this.Message,
            this.Detail});
            dataGridViewCellStyle2.Alignment = System.Windows.Forms.DataGridViewContentAlignment.MiddleCenter;
            dataGridViewCellStyle2.BackColor = System.Drawing.SystemColors.Window;
            dataGridViewCellStyle2.Font = new System.Drawing.Font(StringDecoder.DecryptString(32484), 9F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(136)));
            dataGridViewCellStyle2.ForeColor = System.Drawing.SystemColors.ControlText;
            dataGridViewCellStyle2.SelectionBackColor = System.Drawing.SystemColors.Highlight;
            dataGridViewCellStyle2.SelectionForeColor = System.Drawing.SystemColors.HighlightText;
            dataGridViewCellStyle2.WrapMode = System.Windows.Forms.DataGridViewTriState.False;
            this.step2DataGridView.DefaultCellStyle = dataGridViewCellStyle2;
            this.step2DataGridView.EditMode = System.Windows.Forms.DataGridViewEditMode.EditOnEnter;
            this.step2DataGridView.Location = new System.Drawing.Point(5, 45);
            this.step2DataGridView.MultiSelect = false;
            this.step2DataGridView.Name = "step2DataGridView";
            this.step2DataGridView.RowTemplate.Height = 24;
            this.step2DataGridView.SelectionMode = System.Windows.Forms.DataGridViewSelectionMode.FullRowSelect;
            this.step2DataGridView.Size = new System.Drawing.Size(951, 227);
            this.step2DataGridView.TabIndex = 10;
            this.step2DataGridView.CellContentClick += new System.Windows.Forms.DataGridViewCellEventHandler(this.step2DataGridView_CellContentClick);
            // 
            // Stauts
            // 
            this.Stauts.HeaderText = "";
            this.Stauts.Name = "Stauts";
            this.Stauts.Resizable = System.Windows.Forms.DataGridViewTriState.False;
            this.Stauts.Width = 70;
            // 
            // Index
            // 
            this.Index.HeaderText = StringDecoder.DecryptString(32562);
            this.Index.Name = "Index";
            this.Index.ReadOnly = true;
            this.Index.Resizable = System.Windows.Forms.DataGridViewTriState.False;
            this.Index.SortMode = System.Windows.Forms.DataGridViewColumnSortMode.NotSortable;
            this.Index.Width = 55;
            // 
            // Address
            // 
            this.Address.HeaderText = StringDecoder.DecryptString(32602);
            this.Address.Name = "Address";
            this.Address.Resizable = System.Windows.Forms.DataGridViewTriState.False;
            this.Address.SortMode = System.Windows.Forms.DataGridViewColumnSortMode.NotSortable;
            this.Address.Width = 120;
            // 
            // Account
            // 
            this.Account.HeaderText = StringDecoder.DecryptString(32630);
            this.Account.Name = "Account";
            this.Account.ReadOnly = true;
            this.Account.Resizable = System.Windows.Forms.DataGridViewTriState.False;
            this.Account.SortMode = System.Windows.Forms.DataGridViewColumnSortMode.NotSortable;
            this.Account.Width = 120;
            // 
            // Password
            // 
            this.Password.HeaderText = StringDecoder.DecryptString(32682);
            this.Password.Name = "Password";
            this.Password.ReadOnly = true;
            this.Password.Resizable = System.Windows.Forms.DataGridViewTriState.False;
            this.Password.SortMode = System.Windows.Forms.DataGridViewColumnSortMode.NotSortable;
            // 
            // Passin
            // 
            this.Passin.HeaderText = StringDecoder.DecryptString(32730);
            this.Passin.Name = "Passin";
            this.Passin.Resizable = System.Windows.Forms.DataGridViewTriState.False;
            this.Passin.SortMode = System.Windows.Forms.DataGridViewColumnSortMode.NotSortable;
            this.Passin.Width = 120;
            // 
            // Message
            // 
            this.Message.HeaderText = StringDecoder.DecryptString(32782);
            this.Message.Name = "Message";
            this.Message.ReadOnly = true;
            this.Message.Resizable = System.Windows.Forms.DataGridViewTriState.False;
            this.Message.SortMode = System.Windows.Forms.DataGridViewColumnSortMode.NotSortable;
            this.Message.Width = 55;
            // 
            // Detail
            // 
            this.Detail.AutoSizeMode = System.Windows.Forms.DataGridViewAutoSizeColumnMode.Fill;
            this.Detail.HeaderText = StringDecoder.DecryptString(32834);
            this.Detail.Name = "Detail";
            this.Detail.ReadOnly = true;
            this.Detail.Resizable = System.Windows.Forms.DataGridViewTriState.True;
            this.Detail.SortMode = System.Windows.Forms.DataGridViewColumnSortMode.NotSortable;
            // 
            // functionTabControl
            // 
            this.functionTabControl.Anchor = ((System.Windows.Forms.AnchorStyles)((((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Bottom) | System.Windows.Forms.AnchorStyles.Left) | System.Windows.Forms.AnchorStyles.Right)));
            this.functionTabControl.Controls.Add(this.firmwareTabPage);
            this.functionTabControl.Controls.Add(this.ruleTabPage);
            this.functionTabControl.Controls.Add(this.webUiTabPage);
            this.functionTabControl.Controls.Add(this.devToDevTabPage);
            this.functionTabControl.Controls.Add(this.pcToDevTabPage);
            this.functionTabControl.Controls.Add(this.backupTabPage);
            this.functionTabControl.Controls.Add(this.debugTabPage);
            this.functionTabControl.Font = new System.Drawing.Font(StringDecoder.DecryptString(32878), 11.25F, System.Drawing.FontStyle.Bold);
            this.functionTabControl.Location = new System.Drawing.Point(5, 45);
            this.functionTabControl.Name = "functionTabControl";
            this.functionTabControl.SelectedIndex = 0;
            this.functionTabControl.Size = new System.Drawing.Size(951, 185);
            this.functionTabControl.SizeMode = System.Windows.Forms.TabSizeMode.FillToRight;
            this.functionTabControl.TabIndex = 20;
            // 
            // firmwareTabPage
            // 
            this.firmwareTabPage.BackColor = System.Drawing.Color.WhiteSmoke;
            this.firmwareTabPage.Controls.Add(this.select_fw);
            this.firmwareTabPage.Controls.Add(this.fw_path);
            this.firmwareTabPage.Controls.Add(this.fwPathLabel);
            this.firmwareTabPage.Controls.Add(this.upgradeBtn);
            this.firmwareTabPage.Location = new System.Drawing.Point(4, 27);
            this.firmwareTabPage.Name = "firmwareTabPage";
            this.firmwareTabPage.Padding = new System.Windows.Forms.Padding(3);
            this.firmwareTabPage.Size = new System.Drawing.Size(943, 154);
            this.firmwareTabPage.TabIndex = 0;
            this.firmwareTabPage.Text = StringDecoder.DecryptString(32944);
            // 
            // select_fw
            // 
            this.select_fw.Location = new System.Drawing.Point(665, 23);
            this.select_fw.Name = "select_fw";
            this.select_fw.Size = new System.Drawing.Size(31, 23);
            this.select_fw.TabIndex = 2;
            this.select_fw.Text = StringDecoder.DecryptString(33012);
            this.select_fw.UseVisualStyleBackColor = true;
            this.select_fw.Click += new System.EventHandler(this.select_fw_Click);
            // 
            // fw_path
            // 
            this.fw_path.BackColor = System.Drawing.Color.White;
            this.fw_path.Font = new System.Drawing.Font(StringDecoder.DecryptString(33022), 11.25F);
            this.fw_path.Location = new System.Drawing.Point(107, 23);
            this.fw_path.Name = "fw_path";
            this.fw_path.ReadOnly = true;
            this.fw_path.Size = new System.Drawing.Size(552, 25);
            this.fw_path.TabIndex = 1;
            // 
            // fwPathLabel
            // 
            this.fwPathLabel.BackColor = System.Drawing.Color.Transparent;
            this.fwPathLabel.Font = new System.Drawing.Font(StringDecoder.DecryptString(33072), 12F, System.Drawing.FontStyle.Bold);
            this.fwPathLabel.Location = new System.Drawing.Point(6, 29);
            this.fwPathLabel.Name = "fwPathLabel";
            this.fwPathLabel.Size = new System.Drawing.Size(95, 19);
            this.fwPathLabel.TabIndex = 0;
            this.fwPathLabel.Text = StringDecoder.DecryptString(33120);
            this.fwPathLabel.TextAlign = System.Drawing.ContentAlignment.MiddleRight;
            // 
            // upgradeBtn
            // 
            this.upgradeBtn.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Bottom | System.Windows.Forms.AnchorStyles.Right)));
            this.upgradeBtn.Font = new System.Drawing.Font(StringDecoder.DecryptString(33142), 11.25F, System.Drawing.FontStyle.Bold);
            this.upgradeBtn.Location = new System.Drawing.Point(620, 69);
            this.upgradeBtn.Name = "upgradeBtn";
            this.upgradeBtn.Size = new System.Drawing.Size(75, 25);
            this.upgradeBtn.TabIndex = 8;
            this.upgradeBtn.Tag = StringDecoder.DecryptString(33192);
            this.upgradeBtn.Text = StringDecoder.DecryptString(33206);
            this.upgradeBtn.UseVisualStyleBackColor = true;
            this.upgradeBtn.Click += new System.EventHandler(this.upgradeBtn_Click);
            // 
            // ruleTabPage
            // 
            this.ruleTabPage.BackColor = System.Drawing.Color.WhiteSmoke;
            this.ruleTabPage.Controls.Add(this.cB_AdvRuleFunction);
            this.ruleTabPage.Controls.Add(this.ruleFunctionLabel);
            this.ruleTabPage.Controls.Add(this.Start_rUpdateFormPC);
            this.ruleTabPage.Location = new System.Drawing.Point(4, 27);
            this.ruleTabPage.Name = "ruleTabPage";
            this.ruleTabPage.Padding = new System.Windows.Forms.Padding(3);
            this.ruleTabPage.Size = new System.Drawing.Size(943, 154);
            this.ruleTabPage.TabIndex = 1;
            this.ruleTabPage.Text = StringDecoder.DecryptString(33254);
            // 
            // cB_AdvRuleFunction
            // 
            this.cB_AdvRuleFunction.BackColor = System.Drawing.Color.White;
            this.cB_AdvRuleFunction.DropDownStyle = System.Windows.Forms.ComboBoxStyle.DropDownList;
            this.cB_AdvRuleFunction.Font = new System.Drawing.Font(StringDecoder.DecryptString(33298), 11.25F);
            this.cB_AdvRuleFunction.FormattingEnabled = true;
            this.cB_AdvRuleFunction.ImeMode = System.Windows.Forms.ImeMode.NoControl;
            this.cB_AdvRuleFunction.Items.AddRange(new object[] {
            StringDecoder.DecryptString(33312),
            StringDecoder.DecryptString(33366),
            StringDecoder.DecryptString(33392),
            StringDecoder.DecryptString(33446),
            StringDecoder.DecryptString(33502)});
            this.cB_AdvRuleFunction.Location = new System.Drawing.Point(107, 17);
            this.cB_AdvRuleFunction.Name = "cB_AdvRuleFunction";
            this.cB_AdvRuleFunction.Size = new System.Drawing.Size(500, 25);
            this.cB_AdvRuleFunction.TabIndex = 5;
            // 
            // ruleFunctionLabel
            // 
            this.ruleFunctionLabel.BackColor = System.Drawing.Color.Transparent;
            this.ruleFunctionLabel.Location = new System.Drawing.Point(6, 24);
            this.ruleFunctionLabel.Name = "ruleFunctionLabel";
            this.ruleFunctionLabel.Size = new System.Drawing.Size(95, 18);
            this.ruleFunctionLabel.TabIndex = 4;
            this.ruleFunctionLabel.Text = StringDecoder.DecryptString(33614);
            this.ruleFunctionLabel.TextAlign = System.Drawing.ContentAlignment.MiddleRight;
            // 
            // Start_rUpdateFormPC
            // 
            this.Start_rUpdateFormPC.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Bottom | System.Windows.Forms.AnchorStyles.Right)));
            this.Start_rUpdateFormPC.Location = new System.Drawing.Point(621, 110);
            this.Start_rUpdateFormPC.Name = "Start_rUpdateFormPC";
            this.Start_rUpdateFormPC.Size = new System.Drawing.Size(75, 25);
            this.Start_rUpdateFormPC.TabIndex = 3;
            this.Start_rUpdateFormPC.Text = StringDecoder.DecryptString(33678);
            this.Start_rUpdateFormPC.UseVisualStyleBackColor = true;
            this.Start_rUpdateFormPC.Click += new System.EventHandler(this.Start_rUpdateFormPC_Click);
            // 
            // webUiTabPage
            // 
            this.webUiTabPage.BackColor = System.Drawing.Color.WhiteSmoke;
            this.webUiTabPage.Controls.Add(this.tb_Web_Password);
            this.webUiTabPage.Controls.Add(this.tB_Web1Path);
            this.webUiTabPage.Controls.Add(this.webPasswordLabel);
            this.webUiTabPage.Controls.Add(this.BtnReset_Web2);
            this.webUiTabPage.Controls.Add(this.BtnUpgrade_Web1);
            this.webUiTabPage.Controls.Add(this.webNoteLabel);
            this.webUiTabPage.Controls.Add(this.BtnSelect_Web1);
            this.webUiTabPage.Controls.Add(this.webPathLabel);
            this.webUiTabPage.Location = new System.Drawing.Point(4, 27);
            this.webUiTabPage.Name = "webUiTabPage";
            this.webUiTabPage.Padding = new System.Windows.Forms.Padding(3);
            this.webUiTabPage.Size = new System.Drawing.Size(943, 154);
            this.webUiTabPage.TabIndex = 2;
            this.webUiTabPage.Text = StringDecoder.DecryptString(33724);
            this.webUiTabPage.UseVisualStyleBackColor = true;
            // 
            // tb_Web_Password
            // 
            this.tb_Web_Password.BackColor = System.Drawing.Color.White;
            this.tb_Web_Password.Location = new System.Drawing.Point(137, 78);
            this.tb_Web_Password.Name = "tb_Web_Password";
            this.tb_Web_Password.Size = new System.Drawing.Size(552, 25);
            this.tb_Web_Password.TabIndex = 12;
            // 
            // tB_Web1Path
            // 
            this.tB_Web1Path.BackColor = System.Drawing.Color.White;
            this.tB_Web1Path.Location = new System.Drawing.Point(137, 13);
            this.tB_Web1Path.Name = "tB_Web1Path";
            this.tB_Web1Path.ReadOnly = true;
            this.tB_Web1Path.Size = new System.Drawing.Size(552, 25);
            this.tB_Web1Path.TabIndex = 2;
            // 
            // webPasswordLabel
            // 
            this.webPasswordLabel.Location = new System.Drawing.Point(15, 81);
            this.webPasswordLabel.Name = "webPasswordLabel";
            this.webPasswordLabel.Size = new System.Drawing.Size(116, 18);
            this.webPasswordLabel.TabIndex = 10;
            this.webPasswordLabel.Text = StringDecoder.DecryptString(33848);
            this.webPasswordLabel.TextAlign = System.Drawing.ContentAlignment.MiddleRight;
            // 
            // BtnReset_Web2
            // 
            this.BtnReset_Web2.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Bottom | System.Windows.Forms.AnchorStyles.Right)));
            this.BtnReset_Web2.Location = new System.Drawing.Point(756, 47);
            this.BtnReset_Web2.Name = "BtnReset_Web2";
            this.BtnReset_Web2.Size = new System.Drawing.Size(75, 25);
            this.BtnReset_Web2.TabIndex = 9;
            this.BtnReset_Web2.Tag = StringDecoder.DecryptString(33902);
            this.BtnReset_Web2.Text = StringDecoder.DecryptString(33916);
            this.BtnReset_Web2.UseVisualStyleBackColor = true;
            this.BtnReset_Web2.Click += new System.EventHandler(this.BtnReset_Web2_Click);
            // 
            // BtnUpgrade_Web1
            // 
            this.BtnUpgrade_Web1.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Bottom | System.Windows.Forms.AnchorStyles.Right)));
            this.BtnUpgrade_Web1.Location = new System.Drawing.Point(756, 78);
            this.BtnUpgrade_Web1.Name = "BtnUpgrade_Web1";
            this.BtnUpgrade_Web1.Size = new System.Drawing.Size(75, 25);
            this.BtnUpgrade_Web1.TabIndex = 8;
            this.BtnUpgrade_Web1.Tag = StringDecoder.DecryptString(33960);
            this.BtnUpgrade_Web1.Text = StringDecoder.DecryptString(33974);
            this.BtnUpgrade_Web1.UseVisualStyleBackColor = true;
            this.BtnUpgrade_Web1.Click += new System.EventHandler(this.BtnUpgrade_Web1_Click);
            // 
            // webNoteLabel
            // 
            this.webNoteLabel.AutoSize = true;
            this.webNoteLabel.BackColor = System.Drawing.Color.Transparent;
            this.webNoteLabel.ForeColor = System.Drawing.SystemColors.MenuHighlight;
            this.webNoteLabel.Location = new System.Drawing.Point(137, 41);
            this.webNoteLabel.Name = "webNoteLabel";
            this.webNoteLabel.Size = new System.Drawing.Size(400, 18);
            this.webNoteLabel.TabIndex = 6;
            this.webNoteLabel.Text = StringDecoder.DecryptString(34024);
            // 
            // BtnSelect_Web1
            // 
            this.BtnSelect_Web1.Location = new System.Drawing.Point(695, 14);
            this.BtnSelect_Web1.Name = "BtnSelect_Web1";
            this.BtnSelect_Web1.Size = new System.Drawing.Size(31, 23);
            this.BtnSelect_Web1.TabIndex = 4;
            this.BtnSelect_Web1.Text = StringDecoder.DecryptString(34156);
            this.BtnSelect_Web1.UseVisualStyleBackColor = true;
            this.BtnSelect_Web1.Click += new System.EventHandler(this.BtnSelect_Web1_Click);
            // 
            // webPathLabel
            // 
            this.webPathLabel.BackColor = System.Drawing.Color.Transparent;
            this.webPathLabel.Location = new System.Drawing.Point(9, 16);
            this.webPathLabel.Name = "webPathLabel";
            this.webPathLabel.Size = new System.Drawing.Size(122, 18);
            this.webPathLabel.TabIndex = 0;
            this.webPathLabel.Text = StringDecoder.DecryptString(34196);
            this.webPathLabel.TextAlign = System.Drawing.ContentAlignment.MiddleRight;
            // 
            // devToDevTabPage
            // 
            this.devToDevTabPage.BackColor = System.Drawing.Color.WhiteSmoke;
            this.devToDevTabPage.Controls.Add(this.devToDevPanel);
            this.devToDevTabPage.Location = new System.Drawing.Point(4, 27);
            this.devToDevTabPage.Name = "devToDevTabPage";
            this.devToDevTabPage.Padding = new System.Windows.Forms.Padding(3);
            this.devToDevTabPage.Size = new System.Drawing.Size(943, 154);
            this.devToDevTabPage.TabIndex = 3;
            this.devToDevTabPage.Text = StringDecoder.DecryptString(34256);
            // 
            // devToDevPanel
            // 
            this.devToDevPanel.BackColor = System.Drawing.Color.Transparent;
            this.devToDevPanel.Controls.Add(this.devToDevPictureBox);
            this.devToDevPanel.Controls.Add(this.btn_SelectIP);
            this.devToDevPanel.Controls.Add(this.tB_SourceIP);
            this.devToDevPanel.Controls.Add(this.sourceIPLabel);
            this.devToDevPanel.Location = new System.Drawing.Point(0, 2);
            this.devToDevPanel.Name = "devToDevPanel";
            this.devToDevPanel.Size = new System.Drawing.Size(949, 193);
            this.devToDevPanel.TabIndex = 0;
            // 
            // devToDevPictureBox
            // 
            this.devToDevPictureBox.Image = WISE_Utility.Properties.Resources.DevicetoDevice;
            this.devToDevPictureBox.Location = new System.Drawing.Point(621, 5);
            this.devToDevPictureBox.Name = "devToDevPictureBox";
            this.devToDevPictureBox.Size = new System.Drawing.Size(135, 50);
            this.devToDevPictureBox.SizeMode = System.Windows.Forms.PictureBoxSizeMode.CenterImage;
            this.devToDevPictureBox.TabIndex = 7;
            this.devToDevPictureBox.TabStop = false;
            // 
            // btn_SelectIP
            // 
            this.btn_SelectIP.Location = new System.Drawing.Point(311, 63);
            this.btn_SelectIP.Name = "btn_SelectIP";
            this.btn_SelectIP.Size = new System.Drawing.Size(35, 23);
            this.btn_SelectIP.TabIndex = 5;
            this.btn_SelectIP.Text = StringDecoder.DecryptString(34366);
            this.btn_SelectIP.UseVisualStyleBackColor = true;
            this.btn_SelectIP.Click += new System.EventHandler(this.btn_SelectIP_Click);
            // 
            // tB_SourceIP
            // 
            this.tB_SourceIP.BackColor = System.Drawing.Color.White;
            this.tB_SourceIP.Location = new System.Drawing.Point(107, 62);
            this.tB_SourceIP.Name = "tB_SourceIP";
            this.tB_SourceIP.ReadOnly = true;
            this.tB_SourceIP.Size = new System.Drawing.Size(194, 25);
            this.tB_SourceIP.TabIndex = 4;
            // 
            // sourceIPLabel
            // 
            this.sourceIPLabel.Location = new System.Drawing.Point(6, 65);
            this.sourceIPLabel.Name = "sourceIPLabel";
            this.sourceIPLabel.Size = new System.Drawing.Size(95, 18);
            this.sourceIPLabel.TabIndex = 3;
            this.sourceIPLabel.Text = StringDecoder.DecryptString(34440);
            this.sourceIPLabel.TextAlign = System.Drawing.ContentAlignment.MiddleRight;
            // 
            // pcToDevTabPage
            // 
            this.pcToDevTabPage.BackColor = System.Drawing.Color.WhiteSmoke;
            this.pcToDevTabPage.Controls.Add(this.pcToDevPanel);
            this.pcToDevTabPage.Location = new System.Drawing.Point(4, 27);
            this.pcToDevTabPage.Name = "pcToDevTabPage";
            this.pcToDevTabPage.Padding = new System.Windows.Forms.Padding(3);
            this.pcToDevTabPage.Size = new System.Drawing.Size(943, 154);
            this.pcToDevTabPage.TabIndex = 4;
            this.pcToDevTabPage.Text = StringDecoder.DecryptString(34500);
            // 
            // pcToDevPanel
            // 
            this.pcToDevPanel.BackColor = System.Drawing.Color.Transparent;
            this.pcToDevPanel.Controls.Add(this.pcToDevPictureBox);
            this.pcToDevPanel.Controls.Add(this.ruleSectionNameLabel);
            this.pcToDevPanel.Controls.Add(this.tB_UploadRuleSectionName);
            this.pcToDevPanel.Controls.Add(this.btn_SelectRuleFile);
            this.pcToDevPanel.Controls.Add(this.tB_UploadRuleFilePath);
            this.pcToDevPanel.Controls.Add(this.ruleFileLabel);
            this.pcToDevPanel.Location = new System.Drawing.Point(0, 0);
            this.pcToDevPanel.Name = "pcToDevPanel";
            this.pcToDevPanel.Size = new System.Drawing.Size(946, 192);
            this.pcToDevPanel.TabIndex = 1;
            // 
            // pcToDevPictureBox
            // 
            this.pcToDevPictureBox.Image = WISE_Utility.Properties.Resources.PCtoDevice;
            this.pcToDevPictureBox.Location = new System.Drawing.Point(621, 5);
            this.pcToDevPictureBox.Name = "pcToDevPictureBox";
            this.pcToDevPictureBox.Size = new System.Drawing.Size(150, 50);
            this.pcToDevPictureBox.SizeMode = System.Windows.Forms.PictureBoxSizeMode.CenterImage;
            this.pcToDevPictureBox.TabIndex = 8;
            this.pcToDevPictureBox.TabStop = false;
            // 
            // ruleSectionNameLabel
            // 
            this.ruleSectionNameLabel.Location = new System.Drawing.Point(5, 103);
            this.ruleSectionNameLabel.Name = "ruleSectionNameLabel";
            this.ruleSectionNameLabel.Size = new System.Drawing.Size(92, 18);
            this.ruleSectionNameLabel.TabIndex = 14;
            this.ruleSectionNameLabel.Text = StringDecoder.DecryptString(34618);
            this.ruleSectionNameLabel.TextAlign = System.Drawing.ContentAlignment.MiddleRight;
            // 
            // tB_UploadRuleSectionName
            // 
            this.tB_UploadRuleSectionName.BackColor = System.Drawing.Color.White;
            this.tB_UploadRuleSectionName.Location = new System.Drawing.Point(107, 100);
            this.tB_UploadRuleSectionName.Name = "tB_UploadRuleSectionName";
            this.tB_UploadRuleSectionName.Size = new System.Drawing.Size(156, 25);
            this.tB_UploadRuleSectionName.TabIndex = 16;
            this.tB_UploadRuleSectionName.UseSystemPasswordChar = true;
            // 
            // btn_SelectRuleFile
            // 
            this.btn_SelectRuleFile.Location = new System.Drawing.Point(665, 63);
            this.btn_SelectRuleFile.Name = "btn_SelectRuleFile";
            this.btn_SelectRuleFile.Size = new System.Drawing.Size(31, 23);
            this.btn_SelectRuleFile.TabIndex = 11;
            this.btn_SelectRuleFile.Text = StringDecoder.DecryptString(34726);
            this.btn_SelectRuleFile.UseVisualStyleBackColor = true;
            this.btn_SelectRuleFile.Click += new System.EventHandler(this.btn_SelectRuleFile_Click);
            // 
            // tB_UploadRuleFilePath
            // 
            this.tB_UploadRuleFilePath.BackColor = System.Drawing.Color.White;
            this.tB_UploadRuleFilePath.Font = new System.Drawing.Font(StringDecoder.DecryptString(34736), 11.25F);
            this.tB_UploadRuleFilePath.Location = new System.Drawing.Point(107, 62);
            this.tB_UploadRuleFilePath.Name = "tB_UploadRuleFilePath";
            this.tB_UploadRuleFilePath.ReadOnly = true;
            this.tB_UploadRuleFilePath.Size = new System.Drawing.Size(552, 25);
            this.tB_UploadRuleFilePath.TabIndex = 10;
            // 
            // ruleFileLabel
            // 
            this.ruleFileLabel.Location = new System.Drawing.Point(2, 65);
            this.ruleFileLabel.Name = "ruleFileLabel";
            this.ruleFileLabel.Size = new System.Drawing.Size(95, 18);
            this.ruleFileLabel.TabIndex = 9;
            this.ruleFileLabel.Text = StringDecoder.DecryptString(34830);
            this.ruleFileLabel.TextAlign = System.Drawing.ContentAlignment.MiddleRight;
            // 
            // backupTabPage
            // 
            this.backupTabPage.BackColor = System.Drawing.Color.WhiteSmoke;
            this.backupTabPage.Controls.Add(this.backupPanel);
            this.backupTabPage.Location = new System.Drawing.Point(4, 27);
            this.backupTabPage.Name = "backupTabPage";
            this.backupTabPage.Padding = new System.Windows.Forms.Padding(3);
            this.backupTabPage.Size = new System.Drawing.Size(943, 154);
            this.backupTabPage.TabIndex = 5;
            this.backupTabPage.Text = StringDecoder.DecryptString(34890);
            // 
            // backupPanel
            // 
            this.backupPanel.BackColor = System.Drawing.Color.Transparent;
            this.backupPanel.Controls.Add(this.backupPathLabel);
            this.backupPanel.Controls.Add(this.backupPictureBox);
            this.backupPanel.Controls.Add(this.btn_SaveFlashPath);
            this.backupPanel.Controls.Add(this.tB_SaveFlashPath);
            this.backupPanel.Location = new System.Drawing.Point(0, 0);
            this.backupPanel.Name = "backupPanel";
            this.backupPanel.Size = new System.Drawing.Size(946, 195);
            this.backupPanel.TabIndex = 1;
            // 
            // backupPathLabel
            // 
            this.backupPathLabel.Location = new System.Drawing.Point(2, 65);
            this.backupPathLabel.Name = "backupPathLabel";
            this.backupPathLabel.Size = new System.Drawing.Size(100, 18);
            this.backupPathLabel.TabIndex = 12;
            this.backupPathLabel.Text = StringDecoder.DecryptString(34978);
            this.backupPathLabel.TextAlign = System.Drawing.ContentAlignment.MiddleRight;
            // 
            // backupPictureBox
            // 
            this.backupPictureBox.Image = WISE_Utility.Properties.Resources.BackupRule;
            this.backupPictureBox.Location = new System.Drawing.Point(621, 5);
            this.backupPictureBox.Name = "backupPictureBox";
            this.backupPictureBox.Size = new System.Drawing.Size(150, 50);
            this.backupPictureBox.SizeMode = System.Windows.Forms.PictureBoxSizeMode.CenterImage;
            this.backupPictureBox.TabIndex = 8;
            this.backupPictureBox.TabStop = false;
            // 
            // btn_SaveFlashPath
            // 
            this.btn_SaveFlashPath.Location = new System.Drawing.Point(665, 63);
            this.btn_SaveFlashPath.Name = "btn_SaveFlashPath";
            this.btn_SaveFlashPath.Size = new System.Drawing.Size(31, 23);
            this.btn_SaveFlashPath.TabIndex = 11;
            this.btn_SaveFlashPath.Text = StringDecoder.DecryptString(35080);
            this.btn_SaveFlashPath.UseVisualStyleBackColor = true;
            this.btn_SaveFlashPath.Click += new System.EventHandler(this.btn_SaveFlashPath_Click);
            // 
            // tB_SaveFlashPath
            // 
            this.tB_SaveFlashPath.BackColor = System.Drawing.Color.White;
            this.tB_SaveFlashPath.Font = new System.Drawing.Font(StringDecoder.DecryptString(35090), 11.25F);
            this.tB_SaveFlashPath.Location = new System.Drawing.Point(107, 62);
            this.tB_SaveFlashPath.Name = "tB_SaveFlashPath";
            this.tB_SaveFlashPath.ReadOnly = true;
            this.tB_SaveFlashPath.Size = new System.Drawing.Size(552, 25);
            this.tB_SaveFlashPath.TabIndex = 10;
            // 
            // debugTabPage
            // 
            this.debugTabPage.BackColor = System.Drawing.Color.WhiteSmoke;
            this.debugTabPage.Controls.Add(this.debugPanel);
            this.debugTabPage.Location = new System.Drawing.Point(4, 27);
            this.debugTabPage.Name = "debugTabPage";
            this.debugTabPage.Padding = new System.Windows.Forms.Padding(3);
            this.debugTabPage.Size = new System.Drawing.Size(943, 154);
            this.debugTabPage.TabIndex = 6;
            this.debugTabPage.Text = StringDecoder.DecryptString(35188);
            // 
            // debugPanel
            // 
            this.debugPanel.BackColor = System.Drawing.Color.Transparent;
            this.debugPanel.Controls.Add(this.debugPictureBox);
            this.debugPanel.Controls.Add(this.btn_SaveDebugPath);
            this.debugPanel.Controls.Add(this.tB_SaveDebugPath);
            this.debugPanel.Controls.Add(this.debugPathLabel);
            this.debugPanel.Location = new System.Drawing.Point(0, 0);
            this.debugPanel.Name = "debugPanel";
            this.debugPanel.Size = new System.Drawing.Size(950, 195);
            this.debugPanel.TabIndex = 1;
            // 
            // debugPictureBox
            // 
            this.debugPictureBox.Image = WISE_Utility.Properties.Resources.BackupRule;
            this.debugPictureBox.Location = new System.Drawing.Point(621, 5);
            this.debugPictureBox.Name = "debugPictureBox";
            this.debugPictureBox.Size = new System.Drawing.Size(150, 50);
            this.debugPictureBox.SizeMode = System.Windows.Forms.PictureBoxSizeMode.CenterImage;
            this.debugPictureBox.TabIndex = 9;
            this.debugPictureBox.TabStop = false;
            // 
            // btn_SaveDebugPath
            // 
            this.btn_SaveDebugPath.Location = new System.Drawing.Point(665, 63);
            this.btn_SaveDebugPath.Name = "btn_SaveDebugPath";
            this.btn_SaveDebugPath.Size = new System.Drawing.Size(31, 23);
            this.btn_SaveDebugPath.TabIndex = 11;
            this.btn_SaveDebugPath.Text = StringDecoder.DecryptString(35312);
            this.btn_SaveDebugPath.UseVisualStyleBackColor = true;
            this.btn_SaveDebugPath.Click += new System.EventHandler(this.btn_SaveDebugPath_Click);
            // 
            // tB_SaveDebugPath
            // 
            this.tB_SaveDebugPath.BackColor = System.Drawing.Color.White;
            this.tB_SaveDebugPath.Font = new System.Drawing.Font(StringDecoder.DecryptString(35322), 11.25F);
            this.tB_SaveDebugPath.Location = new System.Drawing.Point(107, 62);
            this.tB_SaveDebugPath.Name = "tB_SaveDebugPath";
            this.tB_SaveDebugPath.ReadOnly = true;
            this.tB_SaveDebugPath.Size = new System.Drawing.Size(552, 25);
            this.tB_SaveDebugPath.TabIndex = 10;
            // 
            // debugPathLabel
            // 
            this.debugPathLabel.Location = new System.Drawing.Point(2, 65);
            this.debugPathLabel.Name = "debugPathLabel";
            this.debugPathLabel.Size = new System.Drawing.Size(100, 18);
            this.debugPathLabel.TabIndex = 9;
            this.debugPathLabel.Text = StringDecoder.DecryptString(35428);
            this.debugPathLabel.TextAlign = System.Drawing.ContentAlignment.MiddleRight;
            // 
            // mainPanel
            // 
            this.mainPanel.Anchor = ((System.Windows.Forms.AnchorStyles)((((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Bottom) | System.Windows.Forms.AnchorStyles.Left) | System.Windows.Forms.AnchorStyles.Right)));
            this.mainPanel.BackColor = System.Drawing.SystemColors.Control;
            this.mainPanel.Controls.Add(this.step3Panel);
            this.mainPanel.Controls.Add(this.step1Panel);
            this.mainPanel.Controls.Add(this.step2Panel);
            this.mainPanel.Controls.Add(this.menuStrip1);
            this.mainPanel.Location = new System.Drawing.Point(2, 1);
            this.mainPanel.Name = "mainPanel";
            this.mainPanel.Size = new System.Drawing.Size(974, 833);
            this.mainPanel.TabIndex = 0;
            // 
            // step3Panel
            // 
            this.step3Panel.Anchor = ((System.Windows.Forms.AnchorStyles)(((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Left) | System.Windows.Forms.AnchorStyles.Right)));
            this.step3Panel.BackColor = System.Drawing.SystemColors.Control;
            this.step3Panel.Controls.Add(this.step3TitleLabel);
            this.step3Panel.Controls.Add(this.functionTabControl);
            this.step3Panel.Location = new System.Drawing.Point(7, 596);
            this.step3Panel.Name = "step3Panel";
            this.step3Panel.Size = new System.Drawing.Size(960, 233);
            this.step3Panel.TabIndex = 26;
            // 
            // step3TitleLabel
            // 
            this.step3TitleLabel.BackColor = System.Drawing.SystemColors.GradientInactiveCaption;
            this.step3TitleLabel.BorderStyle = System.Windows.Forms.BorderStyle.FixedSingle;
            this.step3TitleLabel.Font = new System.Drawing.Font(StringDecoder.DecryptString(35486), 12F, System.Drawing.FontStyle.Bold, System.Drawing.GraphicsUnit.Point, ((byte)(136)));
            this.step3TitleLabel.Location = new System.Drawing.Point(5, 2);
            this.step3TitleLabel.Name = "step3TitleLabel";
            this.step3TitleLabel.Size = new System.Drawing.Size(951, 35);
            this.step3TitleLabel.TabIndex = 46;
            this.step3TitleLabel.Text = StringDecoder.DecryptString(35532);
            this.step3TitleLabel.TextAlign = System.Drawing.ContentAlignment.MiddleCenter;
            // 
            // step1Panel
            // 
            this.step1Panel.Anchor = ((System.Windows.Forms.AnchorStyles)(((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Left) | System.Windows.Forms.AnchorStyles.Right)));
            this.step1Panel.Controls.Add(this.BtnScanDevice);
            this.step1Panel.Controls.Add(this.topRightpanel);
            this.step1Panel.Controls.Add(this.step1ErrorLabel);
            this.step1Panel.Controls.Add(this.step1DataGridView);
            this.step1Panel.Controls.Add(this.step1TitleLabel);
            this.step1Panel.Location = new System.Drawing.Point(7, 28);
            this.step1Panel.Name = "step1Panel";
            this.step1Panel.Size = new System.Drawing.Size(960, 278);
            this.step1Panel.TabIndex = 25;
            // 
            // BtnScanDevice
            // 
            this.BtnScanDevice.BackColor = System.Drawing.SystemColors.GradientInactiveCaption;
            this.BtnScanDevice.BackgroundImageLayout = System.Windows.Forms.ImageLayout.None;
            this.BtnScanDevice.FlatStyle = System.Windows.Forms.FlatStyle.Flat;
            this.BtnScanDevice.ForeColor = System.Drawing.SystemColors.GradientInactiveCaption;
            this.BtnScanDevice.Image = ((System.Drawing.Image)(resources.GetObject(StringDecoder.DecryptString(35592))));
            this.BtnScanDevice.Location = new System.Drawing.Point(926, 7);
            this.BtnScanDevice.Name = "BtnScanDevice";
            this.BtnScanDevice.Size = new System.Drawing.Size(25, 25);
            this.BtnScanDevice.TabIndex = 49;
            this.BtnScanDevice.UseVisualStyleBackColor = false;
            this.BtnScanDevice.Click += new System.EventHandler(this.BtnScanDevice_Click);
            // 
            // topRightpanel
            // 
            this.topRightpanel.BackColor = System.Drawing.SystemColors.GradientInactiveCaption;
            this.topRightpanel.Controls.Add(this.scanningPictureBox);
            this.topRightpanel.Controls.Add(this.scanningLabel);
            this.topRightpanel.Location = new System.Drawing.Point(821, 7);
            this.topRightpanel.Name = "topRightpanel";
            this.topRightpanel.Size = new System.Drawing.Size(102, 24);
            this.topRightpanel.TabIndex = 47;
            // 
            // scanningPictureBox
            // 
            this.scanningPictureBox.BackColor = System.Drawing.SystemColors.GradientInactiveCaption;
            this.scanningPictureBox.Image = WISE_Utility.Properties.Resources.updating;
            this.scanningPictureBox.Location = new System.Drawing.Point(6, 4);
            this.scanningPictureBox.Name = "scanningPictureBox";
            this.scanningPictureBox.Size = new System.Drawing.Size(16, 16);
            this.scanningPictureBox.SizeMode = System.Windows.Forms.PictureBoxSizeMode.AutoSize;
            this.scanningPictureBox.TabIndex = 20;
            this.scanningPictureBox.TabStop = false;
            // 
            // scanningLabel
            // 
            this.scanningLabel.AutoSize = true;
            this.scanningLabel.Font = new System.Drawing.Font(StringDecoder.DecryptString(35744), 9F, System.Drawing.FontStyle.Bold, System.Drawing.GraphicsUnit.Point, ((byte)(136)));
            this.scanningLabel.ForeColor = System.Drawing.Color.Red;
            this.scanningLabel.Location = new System.Drawing.Point(28, 6);
            this.scanningLabel.Name = "scanningLabel";
            this.scanningLabel.Size = new System.Drawing.Size(68, 12);
            this.scanningLabel.TabIndex = 21;
            this.scanningLabel.Text = StringDecoder.DecryptString(35794);
            // 
            // step1ErrorLabel
            // 
            this.step1ErrorLabel.BackColor = System.Drawing.Color.AliceBlue;
            this.step1ErrorLabel.Font = new System.Drawing.Font(StringDecoder.DecryptString(35820), 9.75F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(136)));
            this.step1ErrorLabel.ForeColor = System.Drawing.Color.Red;
            this.step1ErrorLabel.Location = new System.Drawing.Point(323, 142);
            this.step1ErrorLabel.Name = "step1ErrorLabel";
            this.step1ErrorLabel.Size = new System.Drawing.Size(315, 33);
            this.step1ErrorLabel.TabIndex = 46;
            this.step1ErrorLabel.Text = StringDecoder.DecryptString(35862);
            this.step1ErrorLabel.TextAlign = System.Drawing.ContentAlignment.MiddleCenter;
            // 
            // step1DataGridView
            // 
            this.step1DataGridView.AllowUserToAddRows = false;
            this.step1DataGridView.Anchor = ((System.Windows.Forms.AnchorStyles)(((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Left) | System.Windows.Forms.AnchorStyles.Right)));
            dataGridViewCellStyle3.Alignment = System.Windows.Forms.DataGridViewContentAlignment.MiddleCenter;
            dataGridViewCellStyle3.BackColor = System.Drawing.SystemColors.Control;
            dataGridViewCellStyle3.Font = new System.Drawing.Font(StringDecoder.DecryptString(35914), 9F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(136)));
            dataGridViewCellStyle3.ForeColor = System.Drawing.SystemColors.WindowText;
            dataGridViewCellStyle3.SelectionBackColor = System.Drawing.SystemColors.Highlight;
            dataGridViewCellStyle3.SelectionForeColor = System.Drawing.SystemColors.HighlightText;
            dataGridViewCellStyle3.WrapMode = System.Windows.Forms.DataGridViewTriState.True;
            this.step1DataGridView.ColumnHeadersDefaultCellStyle = dataGridViewCellStyle3;
            this.step1DataGridView.ColumnHeadersHeightSizeMode = System.Windows.Forms.DataGridViewColumnHeadersHeightSizeMode.AutoSize;
            this.step1DataGridView.Columns.AddRange(new System.Windows.Forms.DataGridViewColumn[] {
            this.cl1_step1_select,
            this.cl0_step1_index,
            this.cl1_step1_ip,
            this.cl2_step1_alias,
            this.cl3_step1_mac});
            dataGridViewCellStyle4.Alignment = System.Windows.Forms.DataGridViewContentAlignment.MiddleCenter;
            dataGridViewCellStyle4.BackColor = System.Drawing.SystemColors.Window;
            dataGridViewCellStyle4.Font = new System.Drawing.Font(StringDecoder.DecryptString(35926), 9F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(136)));
            dataGridViewCellStyle4.ForeColor = System.Drawing.SystemColors.ControlText;
            dataGridViewCellStyle4.SelectionBackColor = System.Drawing.SystemColors.Highlight;
            dataGridViewCellStyle4.SelectionForeColor = System.Drawing.SystemColors.HighlightText;
            dataGridViewCellStyle4.WrapMode = System.Windows.Forms.DataGridViewTriState.False;
            this.step1DataGridView.DefaultCellStyle = dataGridViewCellStyle4;
            this.step1DataGridView.EditMode = System.Windows.Forms.DataGridViewEditMode.EditOnEnter;
            this.step1DataGridView.Location = new System.Drawing.Point(5, 45);
            this.step1DataGridView.MultiSelect = false;
            this.step1DataGridView.Name = "step1DataGridView";
            this.step1DataGridView.RowTemplate.Height = 24;
            this.step1DataGridView.SelectionMode = System.Windows.Forms.DataGridViewSelectionMode.FullRowSelect;
            this.step1DataGridView.Size = new System.Drawing.Size(951, 227);
            this.step1DataGridView.TabIndex = 44;
            this.step1DataGridView.CellContentClick += new System.Windows.Forms.DataGridViewCellEventHandler(this.step1DataGridView_CellContentClick);
            // 
            // cl1_step1_select
            // 
            this.cl1_step1_select.HeaderText = "";
            this.cl1_step1_select.Name = "cl1_step1_select";
            this.cl1_step1_select.Width = 70;
            // 
            // cl0_step1_index
            // 
            this.cl0_step1_index.HeaderText = StringDecoder.DecryptString(35998);
            this.cl0_step1_index.Name = "cl0_step1_index";
            this.cl0_step1_index.ReadOnly = true;
            this.cl0_step1_index.Resizable = System.Windows.Forms.DataGridViewTriState.False;
            this.cl0_step1_index.SortMode = System.Windows.Forms.DataGridViewColumnSortMode.NotSortable;
            this.cl0_step1_index.Width = 55;
            // 
            // cl1_step1_ip
            // 
            this.cl1_step1_ip.HeaderText = StringDecoder.DecryptString(36038);
            this.cl1_step1_ip.Name = "cl1_step1_ip";
            this.cl1_step1_ip.ReadOnly = true;
            this.cl1_step1_ip.Resizable = System.Windows.Forms.DataGridViewTriState.False;
            this.cl1_step1_ip.SortMode = System.Windows.Forms.DataGridViewColumnSortMode.NotSortable;
            this.cl1_step1_ip.Width = 261;
            // 
            // cl2_step1_alias
            // 
            this.cl2_step1_alias.HeaderText = StringDecoder.DecryptString(36066);
            this.cl2_step1_alias.Name = "cl2_step1_alias";
            this.cl2_step1_alias.ReadOnly = true;
            this.cl2_step1_alias.Resizable = System.Windows.Forms.DataGridViewTriState.False;
            this.cl2_step1_alias.SortMode = System.Windows.Forms.DataGridViewColumnSortMode.NotSortable;
            this.cl2_step1_alias.Width = 261;
            // 
            // cl3_step1_mac
            // 
            this.cl3_step1_mac.AutoSizeMode = System.Windows.Forms.DataGridViewAutoSizeColumnMode.Fill;
            this.cl3_step1_mac.HeaderText = StringDecoder.DecryptString(36106);
            this.cl3_step1_mac.Name = "cl3_step1_mac";
            this.cl3_step1_mac.ReadOnly = true;
            this.cl3_step1_mac.Resizable = System.Windows.Forms.DataGridViewTriState.False;
            this.cl3_step1_mac.SortMode = System.Windows.Forms.DataGridViewColumnSortMode.NotSortable;
            // 
            // step1TitleLabel
            // 
            this.step1TitleLabel.BackColor = System.Drawing.SystemColors.GradientInactiveCaption;
            this.step1TitleLabel.BorderStyle = System.Windows.Forms.BorderStyle.FixedSingle;
            this.step1TitleLabel.Font = new System.Drawing.Font(StringDecoder.DecryptString(36138), 12F, System.Drawing.FontStyle.Bold, System.Drawing.GraphicsUnit.Point, ((byte)(136)));
            this.step1TitleLabel.Location = new System.Drawing.Point(5, 2);
            this.step1TitleLabel.Name = "step1TitleLabel";
            this.step1TitleLabel.Size = new System.Drawing.Size(951, 35);
            this.step1TitleLabel.TabIndex = 42;
            this.step1TitleLabel.Text = StringDecoder.DecryptString(36184);
            this.step1TitleLabel.TextAlign = System.Drawing.ContentAlignment.MiddleCenter;
            // 
            // Form1
            // 
            this.AutoScaleDimensions = new System.Drawing.SizeF(6F, 12F);
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
            this.AutoScroll = true;
            this.BackColor = System.Drawing.Color.AliceBlue;
            this.ClientSize = new System.Drawing.Size(977, 839);
            this.Controls.Add(this.mainPanel);
            this.Icon = ((System.Drawing.Icon)(resources.GetObject(StringDecoder.DecryptString(36222))));
            this.MainMenuStrip = this.menuStrip1;
            this.Name = "Form1";
            this.StartPosition = System.Windows.Forms.FormStartPosition.CenterScreen;
            this.Text = StringDecoder.DecryptString(36260);
            this.menuStrip1.ResumeLayout(false);
            this.menuStrip1.PerformLayout();
            this.step2Panel.ResumeLayout(false);
            this.botRightpanel.ResumeLayout(false);
            this.botRightpanel.PerformLayout();
            ((System.ComponentModel.ISupportInitialize)(this.updatingPictureBox)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.step2DataGridView)).EndInit();
            this.functionTabControl.ResumeLayout(false);
            this.firmwareTabPage.ResumeLayout(false);
            this.firmwareTabPage.PerformLayout();
            this.ruleTabPage.ResumeLayout(false);
            this.webUiTabPage.ResumeLayout(false);
            this.webUiTabPage.PerformLayout();
            this.devToDevTabPage.ResumeLayout(false);
            this.devToDevPanel.ResumeLayout(false);
            this.devToDevPanel.PerformLayout();
            ((System.ComponentModel.ISupportInitialize)(this.devToDevPictureBox)).EndInit();
            this.pcToDevTabPage.ResumeLayout(false);
            this.pcToDevPanel.ResumeLayout(false);
            this.pcToDevPanel.PerformLayout();
            ((System.ComponentModel.ISupportInitialize)(this.pcToDevPictureBox)).EndInit();
            this.backupTabPage.ResumeLayout(false);
            this.backupPanel.ResumeLayout(false);
            this.backupPanel.PerformLayout();
            ((System.ComponentModel.ISupportInitialize)(this.backupPictureBox)).EndInit();
            this.debugTabPage.ResumeLayout(false);
            this.debugPanel.ResumeLayout(false);
            this.debugPanel.PerformLayout();
            ((System.ComponentModel.ISupportInitialize)(this.debugPictureBox)).EndInit();
            this.mainPanel.ResumeLayout(false);
            this.step3Panel.ResumeLayout(false);
            this.step1Panel.ResumeLayout(false);
            this.topRightpanel.ResumeLayout(false);
            this.topRightpanel.PerformLayout();
            ((System.ComponentModel.ISupportInitialize)(this.scanningPictureBox)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.step1DataGridView)).EndInit();
            this.ResumeLayout(false);
        }
    }
}
