/*
 * Resets a device's web UI settings over the XML query channel that the action classes share.
 * start holds Block_M for the whole run, logs in, keeps the session alive with a timer, then calls
 * Init_Reset and, only if it succeeds, DO_Reset. Logout, the final progress value, stopping the
 * timer and releasing the mutex come after the try block, so they run whether the steps succeed,
 * fail or throw. Both helpers send a WEBUI element with cmd "-1", first with status "0" and then
 * with status "1", and turn the reply attribute into a message in the grid row.
 */
using System;
using System.Threading;
using System.Xml;
using WISE_Utility.LanResource;

namespace WISE_Utility
{
    class ActResetUI : action_base
    {
        public ActResetUI(Mutex _block_m, Form1 _main_F, int _cIndex, String _ip, String _pw)
            : base(_block_m, _main_F, _cIndex, _ip, _pw)
        {
        }

        public override void start()
        {
            // Three progress points with this total: 1 after login, 2 once the init request is
            // accepted, 3 at the end.
            double all_task_num = 3;

            try
            {
                Block_M.WaitOne();

                // If login fails, no reset request is sent, but the cleanup after the try still
                // runs.
                if (login_process() == true)
                {
                    start_alive_timer();

                    MAIN_F.step2DataGridViewUpdateRowsValue(Index, "step2_progress", get_progress_now_percentage(1, all_task_num), System.Drawing.Color.Black, false);
                    MAIN_F.step2DataGridViewUpdateRowsValue(Index, "step2_status", Locale.GetString("MSG_ResetWebUISetting"), System.Drawing.Color.Blue, true);

                    if (Init_Reset() == true)
                    {
                        MAIN_F.step2DataGridViewUpdateRowsValue(Index, "step2_progress", get_progress_now_percentage(2, all_task_num), System.Drawing.Color.Black, false);

                        // The bool result is not read here; DO_Reset has already written the
                        // outcome to the status cell.
                        DO_Reset();
                    }
                    

                }


            }
            catch (Exception Exp)
            {
                System.Console.WriteLine("ActResetUI start Exception:" + Exp.Message);
                // Any exception from the helpers ends here as a red system-error message,
                // including a reply that has no WEBUI root or reply attribute.
                MAIN_F.step2DataGridViewUpdateRowsValue(Index, "step2_status", Locale.GetString("MSG_ERROR_SystemError") + Exp.Message, System.Drawing.Color.Red, true);
            }

            // Logout is attempted only when login left a session key; it sits outside the try so
            // an exception in the steps does not skip it.
            if ((Login_PID != null) && (Login_PID != ""))
            {
                logout_process();
            }

            MAIN_F.step2DataGridViewUpdateRowsValue(Index, "step2_progress", get_progress_now_percentage(3, all_task_num), System.Drawing.Color.Black, false);
            stop_alive_timer();
            // Paired with the WaitOne at the start of the try block.
            Block_M.ReleaseMutex();
        }


        /// <summary>
        /// Sends the first reset step (status "0") and returns true only on reply "ok"; a null
        /// reply, "error", "kick" and any other value each write their own red message and return
        /// false.
        /// </summary>
        private bool Init_Reset()
        {
            String body = "<WEBUI key=\"" + Login_PID + "\" cmd=\"-1\" status=\"0\"/>";
            String ret_body = Do_Query_AddTimeout(body, 10);

            if (ret_body == null)
            {
                MAIN_F.step2DataGridViewUpdateRowsValue(Index, "step2_status", Locale.GetString("MSG_ERROR_ConnectionError"), System.Drawing.Color.Red, true);
                return false;
            }

            XmlDocument SetDoc = new XmlDocument();
            SetDoc.LoadXml(ret_body);
            // A missing WEBUI node or reply attribute throws here and is caught in start.
            switch (SetDoc.SelectSingleNode("WEBUI").Attributes["reply"].Value)
            {
                case "ok":
                    {
                        return true;
                    }
                case "error":
                    {
                        MAIN_F.step2DataGridViewUpdateRowsValue(Index, "step2_status", Locale.GetString("MSG_ERROR_InitializeError"), System.Drawing.Color.Red, true);
                        return false;
                    }
                case "kick":
                    {
                        MAIN_F.step2DataGridViewUpdateRowsValue(Index, "step2_status", Locale.GetString("MSG_ERROR_LoginExpired"), System.Drawing.Color.Red, true);
                        return false;
                    }

            }
            // Reached for reply values outside the three cases; the raw reply is appended so the
            // unexpected text is visible.
            MAIN_F.step2DataGridViewUpdateRowsValue(Index, "step2_status", Locale.GetString("MSG_ERROR_UnknownReturnValue") + ret_body, System.Drawing.Color.Red, true);
            return false;
        }

        /// <summary>
        /// Polls the second reset step (status "1") by resending the same request. A reply of "-1"
        /// means the reset is still running, and the loop asks again after a pause. "ok" returns
        /// true, and any other reply reports an error and returns false.
        /// </summary>
        private bool DO_Reset()
        {

            while (true)
            {
                String body = "<WEBUI key=\"" + Login_PID + "\" cmd=\"-1\" status=\"1\"/>";
                String ret_body = Do_Query_AddTimeout(body, 10);

                if (ret_body == null)
                {
                    MAIN_F.step2DataGridViewUpdateRowsValue(Index, "step2_status", Locale.GetString("MSG_ERROR_ConnectionError"), System.Drawing.Color.Red, true);
                    return false;
                }


                XmlDocument SetDoc = new XmlDocument();
                SetDoc.LoadXml(ret_body);
                XmlNode SetNode = SetDoc.SelectSingleNode("WEBUI");

                switch (SetNode.Attributes["reply"].Value)
                {
                    case "ok":
                        {
                            MAIN_F.step2DataGridViewUpdateRowsValue(Index, "step2_status", Locale.GetString("MSG_ResetWebUISuccessfully"), System.Drawing.Color.Blue, true);
                            return true;
                        }
                    case "kick":
                        {
                            MAIN_F.step2DataGridViewUpdateRowsValue(Index, "step2_status", Locale.GetString("MSG_ERROR_LoginExpired"), System.Drawing.Color.Red, true);
                            return false;
                        }
                    case "error":
                        {
                            MAIN_F.step2DataGridViewUpdateRowsValue(Index, "step2_status", Locale.GetString("MSG_ERROR_FailedResetWebUI"), System.Drawing.Color.Red, true);
                            return false;
                        }
                    case "-1":
                        {
                            // The device's own progress replaces the step value in the progress
                            // cell while the reset runs, e.g. progress="40" shows "40%".
                            String ret_progress = SetNode.Attributes["progress"].Value;
                            MAIN_F.step2DataGridViewUpdateRowsValue(Index, "step2_progress", ret_progress + "%", System.Drawing.Color.Black, false);

                            // Waits 2 seconds between polls so the device is not queried in a
                            // tight loop.
                            System.Threading.Thread.Sleep(2000);
                        }
                        // break leaves only the switch, not the while, so the next poll follows.
                        break;
                    default:
                        {
                            MAIN_F.step2DataGridViewUpdateRowsValue(Index, "step2_status", Locale.GetString("MSG_ERROR_UnknownReturnValue") + ret_body, System.Drawing.Color.Red, true);
                            return false;
                        }
                }
            }
        }
    }
}
