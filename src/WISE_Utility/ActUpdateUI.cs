/*
 * Uploads a web UI file to a device at IP and steps the device through installing it, writing
 * progress and status into the step-2 grid row at Index. start holds Block_M for the whole run. It
 * logs in, posts the file over HTTP, and reports the upload result with log_process. On success it
 * polls update_process and then check_process until the device answers something other than "-1".
 * Each device command is one WEBUI XML element carrying the session key Login_PID, sent through
 * Do_Query_AddTimeout, and the reply attribute of the answer picks the outcome; any failing step
 * writes a red status and returns false, which ends the chain.
 */
using System;
using System.Text;
using System.Threading;
using System.Drawing;
using System.Xml;

namespace WISE_Utility
{
    internal class ActUpdateUI : action_base
    {
        /// <summary>
        /// Full_Path is the local file passed to HttpUploadFile; File_name is sent with it and
        /// again to the device in log_process.
        /// </summary>
        public string Full_Path = "";
        public string File_name = "";

        public ActUpdateUI(Mutex _block_m, Form1 _main_F, int _cIndex, string _ip, string _pw, string _full_path, string _file_name)
            : base(_block_m, _main_F, _cIndex, _ip, _pw)
        {
            Full_Path = _full_path;
            File_name = _file_name;
        }
        /// <summary>
        /// Runs the whole update on the calling thread, blocking through both polling loops.
        /// Block_M is waited on first and released only at the end, so runs sharing this mutex
        /// happen one at a time. Progress moves through stages 1 to 5 of all_task_num, and stage 5
        /// is written whatever the outcome.
        /// </summary>
        override public void start()
        {
            double all_task_num = 5;
            try
            {
                Block_M.WaitOne();
                // If login fails nothing else in the try runs, but the logout check, final
                // progress and mutex release below still do.
                if (login_process() == true)
                {
                    start_alive_timer();
                    MAIN_F.step2DataGridViewUpdateRowsValue(Index, "step2_progress", get_progress_now_percentage(1, all_task_num), System.Drawing.Color.Black, false); // 執行步驟 
                    MAIN_F.step2DataGridViewUpdateRowsValue(Index, "step2_status", LanResource.Locale.GetString("MSG_UploadingFile"), System.Drawing.Color.Blue, true); // 執行步驟 

                    // The rand query value comes from the current tick count, so each upload URL
                    // differs from the previous one.
                    string _url = "http://" + IP + "/dll/upload.dll?rand=" + DateTime.Now.Ticks.ToString();
                    bool no_error = HttpUploadFile(_url, Full_Path, File_name, "file", "application/octet-stream");
                    if (no_error)
                    {
                        // 加工進度!
                        MAIN_F.step2DataGridViewUpdateRowsValue(Index, "step2_progress", get_progress_now_percentage(2, all_task_num), System.Drawing.Color.Black, false); // 執行步驟 
                        // The upload is reported to the device with success "1" before the update
                        // command is sent; without an ok reply the update is not started.
                        if (log_process("1") == true)
                        {
                            // 加工進度!
                            MAIN_F.step2DataGridViewUpdateRowsValue(Index, "step2_progress", get_progress_now_percentage(3, all_task_num), System.Drawing.Color.Black, false); // 執行步驟 

                            MAIN_F.step2DataGridViewUpdateRowsValue(Index, "step2_status", LanResource.Locale.GetString("MSG_UpdatingProcedure"), System.Drawing.Color.Blue, true); // 執行步驟 
                            // update_process blocks, polling every two seconds, until the device
                            // leaves its in-progress state.
                            if (update_process() == true)
                            {
                                // 加工進度!
                                MAIN_F.step2DataGridViewUpdateRowsValue(Index, "step2_progress", get_progress_now_percentage(4, all_task_num), System.Drawing.Color.Black, false); // 執行步驟 

                                MAIN_F.step2DataGridViewUpdateRowsValue(Index, "step2_status", LanResource.Locale.GetString("MSG_UpdatingFile"), System.Drawing.Color.Blue, true); // 執行步驟
                                // The result is not used here because check_process writes its own
                                // success or error status.
                                check_process();
                            }
                        }
                    }
                    else
                    {
                        MAIN_F.step2DataGridViewUpdateRowsValue(Index, "step2_status", LanResource.Locale.GetString("MSG_ERROR_FileUploadFailed_ConfirmNetworkAndSytemDisk"), System.Drawing.Color.Red, true); // 執行步驟
                        // A failed upload is still reported with success "0"; if that report fails
                        // too, its error status replaces the upload message.
                        log_process("0");
                    }
                }
            }
            catch (Exception ex)
            {
                // Malformed or incomplete reply XML in the helpers throws out to here, and the
                // message is shown after the system-error text; the cleanup below still runs.
                Console.WriteLine("ActUpdateUI start Exception:" + ex.Message);
                MAIN_F.step2DataGridViewUpdateRowsValue(Index, "step2_status", LanResource.Locale.GetString("MSG_ERROR_SystemError") + ex.Message, System.Drawing.Color.Red, true); // 執行步驟
            }

            // Logout is sent only when Login_PID holds a non-empty value, so a run whose login
            // produced no key skips it.
            if (Login_PID != null && Login_PID != "")
            {
                logout_process();
            }
            // 加工進度!
            MAIN_F.step2DataGridViewUpdateRowsValue(Index, "step2_progress", get_progress_now_percentage(5, all_task_num), System.Drawing.Color.Black, false); // 執行步驟 

            stop_alive_timer();
            // A Mutex must be released by the thread that acquired it, which holds because start
            // both waits on and releases Block_M.
            Block_M.ReleaseMutex();
        }

        /// <summary>
        /// Sends command 0 with the session key, the success flag ("1" or "0" from start) and the
        /// file name, and returns true only on reply ok. A null answer counts as a connection
        /// error; error, kick and any other reply each show their own red status and return false.
        /// </summary>
        private bool log_process(string Parameter_Success)
        {
            // SecurityElement.Escape keeps quotes or ampersands in the name from breaking the
            // attribute, e.g. a&b.zip is sent as a&amp;b.zip.
            string xml_data = "<WEBUI cmd=\"0\" key=\"" + Login_PID + "\" success=\"" + Parameter_Success + "\" file=\"" + System.Security.SecurityElement.Escape(File_name) + "\"/>";
            string receive_msg = Do_Query_AddTimeout(xml_data,10);
            if (receive_msg == null)
            {
                MAIN_F.step2DataGridViewUpdateRowsValue(Index, "step2_status", LanResource.Locale.GetString("MSG_ERROR_ConnectionError"), System.Drawing.Color.Red, true); // 執行步驟

                return false;
            }

            XmlDocument Xdoc = new XmlDocument();
            // A null resolver keeps LoadXml from fetching any external DTD or entity named in the
            // reply.
            Xdoc.XmlResolver = null;
            Xdoc.LoadXml(receive_msg);
            // A reply without a WEBUI root or reply attribute makes this throw
            // NullReferenceException, which start catches.
            string _ret = Xdoc.SelectSingleNode("WEBUI").Attributes["reply"].Value;
            switch (_ret)
            {
                case "ok":
                    return true;
                case "error":
                    MAIN_F.step2DataGridViewUpdateRowsValue(Index, "step2_status", LanResource.Locale.GetString("MSG_ERROR_UpdateWebUIFailed"), System.Drawing.Color.Red, true); // 執行步驟
                    return false;
                case "kick":
                    MAIN_F.step2DataGridViewUpdateRowsValue(Index, "step2_status", LanResource.Locale.GetString("MSG_ERROR_LoginExpired"), System.Drawing.Color.Red, true); // 執行步驟
                    return false;
                default:
                    MAIN_F.step2DataGridViewUpdateRowsValue(Index, "step2_status", LanResource.Locale.GetString("MSG_ERROR_UnknownReturnValue") + receive_msg, System.Drawing.Color.Red, true); // 執行步驟
                    return false;
            }
        }

        /// <summary>
        /// Sends command 1 naming Fake_name and polls until the device finishes. Reply "-1" means
        /// still updating: break only leaves the switch, so the loop shows the progress attribute,
        /// waits two seconds and asks again. There is no attempt limit; the loop ends only on a
        /// reply other than "-1", a null answer or an exception.
        /// </summary>
        private bool update_process()
        {
            while (true)
            {
                string xml_data = "<WEBUI key=\"" + Login_PID + "\" cmd=\"1\" file=\"" + Fake_name + "\"/>";
                string receive_msg = Do_Query_AddTimeout(xml_data,10);
                if (receive_msg == null)
                {
                    MAIN_F.step2DataGridViewUpdateRowsValue(Index, "step2_status", LanResource.Locale.GetString("MSG_ERROR_ConnectionError"), System.Drawing.Color.Red, true); // 執行步驟
                    return false;
                }

                // --------------------------
                // 拆解 XML
                //
                XmlDocument Xdoc = new XmlDocument();
                Xdoc.XmlResolver = null;
                Xdoc.LoadXml(receive_msg);
                XmlNode xroot = Xdoc.SelectSingleNode("WEBUI");
                string _ret = xroot.Attributes["reply"].Value;
                switch (_ret)
                {
                    case "-1":
                        //更新中
                        break;
                    case "ok":
                        return true;
                    case "error":
                        try
                        {
                            // The status attribute names the cause: "1" an invalid web UI file,
                            // "2" and "3" both a system disk error, anything else unknown.
                            switch (xroot.Attributes["status"].Value)
                            {
                                case "1":
                                    MAIN_F.step2DataGridViewUpdateRowsValue(Index, "step2_status", LanResource.Locale.GetString("MSG_ERROR_InvalidWebUIFile"), System.Drawing.Color.Red, true); // 執行步驟
                                    break;
                                case "2":
                                    MAIN_F.step2DataGridViewUpdateRowsValue(Index, "step2_status", LanResource.Locale.GetString("MSG_ERROR_SystemDiskError"), System.Drawing.Color.Red, true); // 執行步驟
                                    break;
                                case "3":
                                    MAIN_F.step2DataGridViewUpdateRowsValue(Index, "step2_status", LanResource.Locale.GetString("MSG_ERROR_SystemDiskError"), System.Drawing.Color.Red, true); // 執行步驟
                                    break;
                                default:
                                    MAIN_F.step2DataGridViewUpdateRowsValue(Index, "step2_status", LanResource.Locale.GetString("MSG_ERROR_UnknownError"), System.Drawing.Color.Red, true); // 執行步驟
                                    break;
                            }
                        }
                        catch
                        {
                            // A missing status attribute makes the lookup throw, and this catch
                            // shows unknown error instead of letting it reach start.
                            MAIN_F.step2DataGridViewUpdateRowsValue(Index, "step2_status", LanResource.Locale.GetString("MSG_ERROR_UnknownError"), System.Drawing.Color.Red, true); // 執行步驟
                        }
                        return false;
                    case "kick":
                        MAIN_F.step2DataGridViewUpdateRowsValue(Index, "step2_status", LanResource.Locale.GetString("MSG_ERROR_LoginExpired"), System.Drawing.Color.Red, true); // 執行步驟
                        return false;
                    default:
                        MAIN_F.step2DataGridViewUpdateRowsValue(Index, "step2_status", LanResource.Locale.GetString("MSG_ERROR_UnknownReturnValue") + receive_msg, System.Drawing.Color.Red, true); // 執行步驟
                        return false;
                }

                // --------------------------
                // 顯示進度
                //
                string _progress = xroot.Attributes["progress"].Value;
                // Reached only for "-1"; the value is shown verbatim with a percent sign, so
                // progress="45" displays 45%. A missing progress attribute throws out to start.
                MAIN_F.step2DataGridViewUpdateRowsValue(Index, "step2_progress", _progress + "%", System.Drawing.Color.Black, false); // 執行步驟

                // --------------------------
                // 隔兩秒再查詢
                //
                System.Threading.Thread.Sleep(2000);
            }
        }

        /// <summary>
        /// Sends command 2 and polls every three seconds like update_process, returning on the
        /// first reply other than "-1". Only this method writes the final success status, on reply
        /// ok; error, kick, unknown replies and a null answer each show a red status and return
        /// false.
        /// </summary>
        private bool check_process()
        {
            while (true)
            {
                string xml_data = "<WEBUI key=\"" + Login_PID + "\" cmd=\"2\"/>";
                string receive_msg = Do_Query_AddTimeout(xml_data,10);
                if (receive_msg == null)
                {
                    MAIN_F.step2DataGridViewUpdateRowsValue(Index, "step2_status", LanResource.Locale.GetString("MSG_ERROR_ConnectionError"), System.Drawing.Color.Red, true); // 執行步驟
                    return false;
                }

                // --------------------------
                // 拆解 XML
                //
                XmlDocument Xdoc = new XmlDocument();
                Xdoc.XmlResolver = null;
                Xdoc.LoadXml(receive_msg);
                XmlNode xroot = Xdoc.SelectSingleNode("WEBUI");
                // As in update_process, a reply lacking WEBUI or reply throws to start's catch.
                string _ret = xroot.Attributes["reply"].Value;
                switch (_ret)
                {
                    case "-1":
                        //檢查中
                        break;
                    case "ok":
                        // 檢查成功!結束
                        MAIN_F.step2DataGridViewUpdateRowsValue(Index, "step2_status", LanResource.Locale.GetString("MSG_UpdateWebUISuccessfully"), System.Drawing.Color.Blue, true); // 執行步驟
                        return true;
                    case "error":
                        MAIN_F.step2DataGridViewUpdateRowsValue(Index, "step2_status", LanResource.Locale.GetString("MSG_ERROR_UpdateWebUIFailed"), System.Drawing.Color.Red, true); // 執行步驟
                        return false;
                    case "kick":
                        MAIN_F.step2DataGridViewUpdateRowsValue(Index, "step2_status", LanResource.Locale.GetString("MSG_ERROR_LoginExpired"), System.Drawing.Color.Red, true); // 執行步驟
                        return false;
                    default:
                        MAIN_F.step2DataGridViewUpdateRowsValue(Index, "step2_status", LanResource.Locale.GetString("MSG_ERROR_UnknownReturnValue") + receive_msg, System.Drawing.Color.Red, true); // 執行步驟
                        return false;
                }

                // --------------------------
                // 隔三秒再查詢
                //
                System.Threading.Thread.Sleep(3000);
            }
        }
    }
}
