/*
 * Saves a device's debug rule document to a local file. start takes Block_M, logs in, starts the
 * keep-alive timer and calls get_rule, which downloads /xml/rules_debug into Debug_Rule. Only on
 * success does backup_rule write that document into save_path. Logout, the final progress step,
 * timer stop and mutex release come after the try block, so they run whether the steps succeed or
 * throw.
 */
using System;
using System.Xml;
using System.Threading;
using WISE_Utility.LanResource;

namespace WISE_Utility
{
    class ActRuleDebugBack : action_base
    {
        private String save_path;
        /// <summary>
        /// Written by get_rule and saved by backup_rule; it holds the downloaded document between
        /// the two calls.
        /// </summary>
        private XmlDocument Debug_Rule = new XmlDocument();


        public ActRuleDebugBack(Mutex _block_m, Form1 _main_F, int _cIndex, String _ip, String _pw, String _path)
            : base(_block_m, _main_F, _cIndex, _ip, _pw)
        {
            save_path = _path;
        }

        public override void start()
        {
            // Progress points: 1 after login, 2 once the debug document is fetched, 3 at the end.
            double all_task_num = 3;

            try
            {
                Block_M.WaitOne();

                if (login_process() == true)
                {
                    start_alive_timer();

                    MAIN_F.step2DataGridViewUpdateRowsValue(Index, "step2_progress", get_progress_now_percentage(1, all_task_num), System.Drawing.Color.Black, false);
                    MAIN_F.step2DataGridViewUpdateRowsValue(Index, "step2_status", Locale.GetString("MSG_BackupDebugFile"), System.Drawing.Color.Blue, true);

                    // If fetching fails, get_rule has already set the status message, so nothing
                    // more is shown here.
                    if (get_rule() == true)
                    {
                        MAIN_F.step2DataGridViewUpdateRowsValue(Index, "step2_progress", get_progress_now_percentage(2, all_task_num), System.Drawing.Color.Black, false);
                        if (backup_rule())
                        {
                            MAIN_F.step2DataGridViewUpdateRowsValue(Index, "step2_status", Locale.GetString("MSG_BackupDebugFileSuccessfully"), System.Drawing.Color.Blue, true);
                        }
                        else
                        {
                            MAIN_F.step2DataGridViewUpdateRowsValue(Index, "step2_status", Locale.GetString("MSG_ERROR_FailedBackupDebugFile"), System.Drawing.Color.Red, true);
                        }
                    }
                }
            }
            catch (Exception Exp)
            {
                System.Console.WriteLine("ActRuleDebugBack start Exception:" + Exp.Message);
                MAIN_F.step2DataGridViewUpdateRowsValue(Index, "step2_status", Locale.GetString("MSG_ERROR_SystemError") + Exp.Message, System.Drawing.Color.Red, true);
            }

            // Logout runs only when login produced a session key, and it sits outside the try so a
            // thrown step does not skip it.
            if ((Login_PID != null) && (Login_PID != ""))
            {
                logout_process();
            }

            MAIN_F.step2DataGridViewUpdateRowsValue(Index, "step2_progress", get_progress_now_percentage(3, all_task_num), System.Drawing.Color.Black, false);
            stop_alive_timer();
            Block_M.ReleaseMutex();

        }

        /// <summary>
        /// Succeeds only when the returned XML has a WISE root. A RULE root with reply "empty"
        /// means the device has no debug file. Any other content, including a missing RULE node or
        /// text that fails to parse, gives the confirm-settings message.
        /// </summary>
        private bool get_rule()
        {
            String Query = "/xml/rules_debug";
            String body;

            //get rule
            body = Do_Query_Get_AddTimeout(Query, 10);

            if (body == null)
            {
                MAIN_F.step2DataGridViewUpdateRowsValue(Index, "step2_status", Locale.GetString("MSG_ERROR_ConnectionError"), System.Drawing.Color.Red, true);
                return false;
            }

            try
            {
                Debug_Rule.LoadXml(body);
                if (Debug_Rule.SelectSingleNode("WISE") != null)
                {
                    return true;
                }
                else
                {
                    if (Debug_Rule.SelectSingleNode("RULE").Attributes["reply"].Value == "empty")
                    {
                        MAIN_F.step2DataGridViewUpdateRowsValue(Index, "step2_status", Locale.GetString("MSG_ERROR_FailedBackupDebugFile_FileEmpty"), System.Drawing.Color.Red, true);
                    }
                    else
                    {
                        MAIN_F.step2DataGridViewUpdateRowsValue(Index, "step2_status", Locale.GetString("MSG_ERROR_FailedBackupDebugFile_ConfirmSettings"), System.Drawing.Color.Red, true);
                    }
                    return false;
                }
            }
            catch
            {
                MAIN_F.step2DataGridViewUpdateRowsValue(Index, "step2_status", Locale.GetString("MSG_ERROR_FailedBackupDebugFile_ConfirmSettings"), System.Drawing.Color.Red, true);
                return false;
            }
        }


        private bool backup_rule()
        {
            // The name is Debug_, the device IP and a yyyyMMddHHmmss local timestamp, so repeated
            // runs against one device give separate files unless two fall in the same second.
            String filename = "Debug_"+ IP +"_"+ DateTime.Now.ToString("yyyyMMddHHmmss") + ".dat";
            String path = save_path + "\\" + filename;

            try
            {
                // Any save failure, such as a folder that does not exist, reaches start as false
                // rather than as an exception.
                Debug_Rule.Save(path);

            }
            catch
            {
                return false;
            }
            return true;
        }
    }
}
