/*
 * Uploads a firmware file to one device and drives the device through its update, reporting each
 * stage in that device's row of the step-2 grid. start logs in under the mutex and posts the file
 * as multipart data. It then sends FW commands in a fixed order: cmd 0 reports whether the upload
 * worked, cmd 1 is polled until the device finishes with the upload, and cmd 2 is polled until the
 * update ends. The name the device gave the upload, kept in Fake_name by HttpUploadFile, is what
 * ties the upload to cmd 1.
 */
using System;
using System.Xml;
using System.Drawing;
using System.Threading;

namespace WISE_Utility
{
    class ActFirmware : action_base
    {
        /// <summary>
        /// Firmware_Full_Path is the local file opened for the upload; Firmware_File_Name is the
        /// name put in the multipart header and, escaped, in the cmd 0 request.
        /// </summary>
        public string Firmware_Full_Path = "";
        public string Firmware_File_Name = "";

        public ActFirmware(Mutex _block_m, Form1 _main_F, int _cIndex, string _ip, string _pw, string _full_path, string _file_name) : base(_block_m, _main_F, _cIndex, _ip, _pw)
        {
            Firmware_Full_Path = _full_path;
            Firmware_File_Name = _file_name;
        }

        public override void start()
        {
            try
            {
                Block_M.WaitOne();
                // login_process writes its own failure text to the status cell; on false nothing
                // else runs here, but a key granted to a guest or deputy login is still logged out
                // below.
                if (login_process())
                {
                    start_alive_timer();
                    MAIN_F.step2DataGridViewUpdateRowsColor(Index, "step2_version", Color.Black, true);
                    MAIN_F.step2DataGridViewUpdateRowsValue(Index, "step2_status", LanResource.Locale.GetString("MSG_UploadingFile"), Color.Blue, true);

                    string url = "http://" + IP + "/dll/upload.dll?rand=" + DateTime.Now.Ticks.ToString();
                    // HttpUploadFile can also throw, for example when the local file cannot be
                    // opened, and that lands in the catch below as a system error.
                    if (HttpUploadFile(url, Firmware_Full_Path, Firmware_File_Name, "file", "application/octet-stream"))
                    {
                        // cmd 0 with success 1 tells the device the upload arrived; only an ok
                        // reply moves on to cmd 1.
                        if (FWUpdateProcessStep0("1"))
                        {
                            MAIN_F.step2DataGridViewUpdateRowsValue(Index, "step2_status", LanResource.Locale.GetString("MSG_UpdatingProcedure"), Color.Blue, true);

                            if (FWUpdateProcessStep1())
                            {
                                MAIN_F.step2DataGridViewUpdateRowsValue(Index, "step2_status", LanResource.Locale.GetString("MSG_UpdatingFile"), Color.Blue, true);
                                // The result is not checked here, because FWUpdateProcessStep2
                                // writes its own success or failure text to the status cell.
                                FWUpdateProcessStep2();
                            }
                        }
                    }
                    else
                    {
                        MAIN_F.step2DataGridViewUpdateRowsValue(Index, "step2_status", LanResource.Locale.GetString("MSG_ERROR_FileUploadFailed_ConfirmNetworkAndSytemDisk"), Color.Red, true);
                        // Even after a failed upload the device is sent cmd 0, with success 0; an
                        // error reply to it overwrites the upload-failed message.
                        FWUpdateProcessStep0("0");
                    }
                }
            }
            catch (Exception ex)
            {
                Console.WriteLine("ActFirmware start Exception:" + ex.Message);
                MAIN_F.step2DataGridViewUpdateRowsValue(Index, "step2_status", LanResource.Locale.GetString("MSG_ERROR_SystemError") + ex.Message, Color.Red, true);
            }

            // Login_PID is emptied at each login reply and filled only when the device grants a
            // key, so logout runs for admin, guest and deputy logins alike.
            if (Login_PID != null && Login_PID != "")
            {
                logout_process();
            }

            // The progress cell is set to 100 % on failures as well as on success.
            MAIN_F.step2DataGridViewUpdateRowsValue(Index, "step2_progress", "100 %", Color.Black, false);
            stop_alive_timer();
            Block_M.ReleaseMutex();
        }

        bool FWUpdateProcessStep0(string Parameter_Success)
        {
            // SecurityElement.Escape turns &, <, >, quotes and apostrophes in the file name into
            // XML entities so the name stays inside the file attribute; the key and success flag
            // go in as they are.
            string CMD = "<FW key=\"" + Login_PID + "\" cmd=\"0\" file=\"" + System.Security.SecurityElement.Escape(Firmware_File_Name) + "\" success=\"" + Parameter_Success + "\"/>";
            string ret = Do_Query_AddTimeout(CMD, 10);
            if (ret == null)
            {
                MAIN_F.step2DataGridViewUpdateRowsValue(Index, "step2_status", LanResource.Locale.GetString("MSG_ERROR_ConnectionError"), Color.Red, true);
                return false;
            }
            
            XmlDocument doc = new XmlDocument();
            doc.XmlResolver = null;
            doc.LoadXml(ret);
            XmlNode node;
            node = doc.SelectSingleNode("FW");
            // A reply without an FW root or reply attribute throws a NullReferenceException, which
            // start's catch shows as a system error.
            switch (node.Attributes["reply"].Value)
            {
                case "ok":
                    return true;

                case "error":
                    MAIN_F.step2DataGridViewUpdateRowsValue(Index, "step2_status", LanResource.Locale.GetString("MSG_ERROR_UpdateFirmwareFailed"), Color.Red, true);
                    return false;

                case "kick":
                    MAIN_F.step2DataGridViewUpdateRowsValue(Index, "step2_status", LanResource.Locale.GetString("MSG_ERROR_LoginExpired"), Color.Red, true);
                    return false;

                default:
                    MAIN_F.step2DataGridViewUpdateRowsValue(Index, "step2_status", LanResource.Locale.GetString("MSG_ERROR_UnknownReturnValue") + ret, Color.Red, true);
                    return false;
            }
        }

        bool FWUpdateProcessStep1()
        {
            // Counts null replies over the whole poll and is never reset by a good reply: nulls
            // one to six each wait 3 seconds and retry, and the seventh ends the poll with a
            // connection error.
            int Error_Count = 0;
            while (true)
            {
                // The file attribute carries Fake_name, the name the device returned for the
                // upload, not the local file name.
                string CMD = "<FW key=\"" + Login_PID + "\" cmd=\"1\" file=\"" + Fake_name + "\"/>";
                string ret = Do_Query_AddTimeout(CMD, 10);
                if (ret == null)
                {
                    if (Error_Count > 5)
                    {
                        MAIN_F.step2DataGridViewUpdateRowsValue(Index, "step2_status", LanResource.Locale.GetString("MSG_ERROR_ConnectionError"), Color.Red, true);
                        return false;
                    }
                    Error_Count++;
                    Thread.Sleep(3000);
                    continue;
                }

                XmlDocument doc = new XmlDocument();
                doc.XmlResolver = null;
                doc.LoadXml(ret);
                XmlNode node;
                node = doc.SelectSingleNode("FW");
                switch (node.Attributes["reply"].Value)
                {
                    // A reply of -1 leaves the switch without returning, so the loop reads the
                    // progress attribute, shows it and polls again.
                    case "-1":
                        break;

                    case "ok":
                        return true;

                    case "kick":
                        MAIN_F.step2DataGridViewUpdateRowsValue(Index, "step2_status", LanResource.Locale.GetString("MSG_ERROR_LoginExpired"), Color.Red, true);
                        return false;

                    case "error":
                        try
                        {
                            // A missing status attribute throws into the catch below, which shows
                            // the generic unknown-error text; every error reply returns false.
                            string code = node.Attributes["status"].Value;
                            switch (code)
                            {
                                case "1":
                                    MAIN_F.step2DataGridViewUpdateRowsValue(Index, "step2_status", LanResource.Locale.GetString("MSG_ERROR_InvalidFirmware"), Color.Red, true);
                                    break;

                                case "2":
                                case "3":
                                    MAIN_F.step2DataGridViewUpdateRowsValue(Index, "step2_status", LanResource.Locale.GetString("MSG_ERROR_SystemDiskError") + " (Error " + code + ")", Color.Red, true);
                                    break;

                                default:
                                    MAIN_F.step2DataGridViewUpdateRowsValue(Index, "step2_status", LanResource.Locale.GetString("MSG_ERROR_UnknownError"), Color.Red, true);
                                    break;
                            }
                        }
                        catch
                        {
                            MAIN_F.step2DataGridViewUpdateRowsValue(Index, "step2_status", LanResource.Locale.GetString("MSG_ERROR_UnknownError"), Color.Red, true);
                        }
                        return false;

                    default:
                        MAIN_F.step2DataGridViewUpdateRowsValue(Index, "step2_status", LanResource.Locale.GetString("MSG_ERROR_UnknownReturnValue") + ret, Color.Red, true);
                        return false;
                }
                // Reached only for -1; the value is shown as received with % appended, e.g.
                // progress 40 becomes 40%, and a missing attribute throws out to start.
                string progress = node.Attributes["progress"].Value;
                MAIN_F.step2DataGridViewUpdateRowsValue(Index, "step2_progress", progress + "%", Color.Black, false);
                Thread.Sleep(3000);
            }
        }

        bool FWUpdateProcessStep2()
        {
            // Allows more null replies than step 1: the counter climbs to 13 with 5-second pauses,
            // and the fourteenth null reply fails.
            int Error_Count = 0;
            while (true)
            {
                string CMD = "<FW key=\"" + Login_PID + "\" cmd=\"2\"/>";
                string ret = Do_Query_AddTimeout(CMD, 10);
                if (ret == null)
                {
                    if (Error_Count > 12)
                    {
                        MAIN_F.step2DataGridViewUpdateRowsValue(Index, "step2_status", LanResource.Locale.GetString("MSG_ERROR_ConnectionError"), Color.Red, true);
                        return false;
                    }
                    Error_Count++;
                    Thread.Sleep(5000);
                    continue;
                }

                XmlDocument doc = new XmlDocument();
                doc.XmlResolver = null;
                doc.LoadXml(ret);
                XmlNode node;
                node = doc.SelectSingleNode("FW");
                switch (node.Attributes["reply"].Value)
                {
                    case "-1":
                        break;

                    case "success":
                        // oldver and appver must both be present or this throws; appver also
                        // replaces the version cell, in blue.
                        MAIN_F.step2DataGridViewUpdateRowsValue(Index, "step2_status", LanResource.Locale.GetString("MSG_UpdateFirmwareSuccessfully") + " [" + node.Attributes["oldver"].Value + " -> " + node.Attributes["appver"].Value + "]", Color.Blue, true);
                        MAIN_F.step2DataGridViewUpdateRowsValue(Index, "step2_version", node.Attributes["appver"].Value, Color.Blue, true);
                        return true;

                    case "failed":
                        MAIN_F.step2DataGridViewUpdateRowsValue(Index, "step2_status", LanResource.Locale.GetString("MSG_ERROR_UpdateFirmwareFailed"), Color.Red, true);
                        return false;

                    case "kick":
                        MAIN_F.step2DataGridViewUpdateRowsValue(Index, "step2_status", LanResource.Locale.GetString("MSG_ERROR_LoginExpired"), Color.Red, true);
                        return false;

                    default:
                        MAIN_F.step2DataGridViewUpdateRowsValue(Index, "step2_status", LanResource.Locale.GetString("MSG_ERROR_UnknownReturnValue") + ret, Color.Red, true);
                        return false;
                }
                // Only -1 reaches here; the device is polled again after 5 seconds, with no
                // progress value shown.
                Thread.Sleep(5000);
            }
        }
    }
}
