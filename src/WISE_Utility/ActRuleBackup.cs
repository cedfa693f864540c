/*
 * Backs up a device's rule settings, and optionally its certificates, to files in a local folder.
 * start takes Block_M, logs in and starts the keep-alive timer, then get_rule downloads /xml/rules
 * into the Org_Rule field. Only if that succeeds does it send a RULE_EXPORT request carrying the
 * session key. An "ok" reply leads to backup_rule, which saves Org_Rule and, when the reply's
 * backup attribute is "1", downloads a certificate zip beside it. Logout, the last progress step,
 * timer stop and mutex release follow the try block, so they run after both success and caught
 * exceptions.
 */
using System;
using System.Xml;
using System.Threading;
using System.IO;
using WISE_Utility.LanResource;

namespace WISE_Utility
{
    class ActRuleBackup : action_base
    {
        /// <summary>
        /// Folder for the backup files; backup_rule joins it to file names with a backslash.
        /// </summary>
        private String save_path;
        /// <summary>
        /// Filled by get_rule and read by backup_rule, so get_rule must succeed first in the same
        /// run.
        /// </summary>
        private XmlDocument Org_Rule = new XmlDocument();


        public ActRuleBackup(Mutex _block_m, Form1 _main_F, int _cIndex, String _ip, String _pw, String _path)
            : base(_block_m, _main_F, _cIndex, _ip, _pw)
        {
            save_path = _path;
        }

        public override void start()
        {
            double all_task_num = 3;

            try
            {
                Block_M.WaitOne();

                if (login_process() == true)
                {
                    start_alive_timer();

                    MAIN_F.step2DataGridViewUpdateRowsValue(Index, "step2_progress", get_progress_now_percentage(1, all_task_num), System.Drawing.Color.Black, false);
                    MAIN_F.step2DataGridViewUpdateRowsValue(Index, "step2_status", Locale.GetString("MSG_BackupRule"), System.Drawing.Color.Blue, true);

                    if (get_rule() == true)
                    {
                        String body;
                        // The request body is a one-element document, RULE_EXPORT with the session
                        // key as its key attribute, serialized to a string.
                        XmlDocument Query_BackupDoc = new XmlDocument();
                        XmlElement Query_BackupNode = Query_BackupDoc.CreateElement("RULE_EXPORT");

                        Query_BackupNode.SetAttribute("key", Login_PID);
                        Query_BackupDoc.AppendChild(Query_BackupNode);

                        using (StringWriter Str_Writer = new StringWriter())
                        {
                            using (XmlWriter xmlWriter = XmlWriter.Create(Str_Writer))
                            {
                                Query_BackupDoc.WriteTo(xmlWriter);
                                // The XmlWriter may buffer, so it is flushed before the
                                // StringBuilder is read; this ensures body holds the whole
                                // element.
                                xmlWriter.Flush();
                                body = Str_Writer.GetStringBuilder().ToString();
                            }
                        }

                        String ret_body = Do_Query_AddTimeout(body, 10);


                        // Step 2 is shown as soon as the export query returns, even when the reply
                        // is null.
                        MAIN_F.step2DataGridViewUpdateRowsValue(Index, "step2_progress", get_progress_now_percentage(2, all_task_num), System.Drawing.Color.Black, false);

                        if (ret_body == null)
                        {
                            MAIN_F.step2DataGridViewUpdateRowsValue(Index, "step2_status", Locale.GetString("MSG_ERROR_ConnectionError"), System.Drawing.Color.Red, true);
                        }
                        else
                        {
                            bool isBackupCertFile = false;
                            XmlDocument SetDoc = new XmlDocument();
                            SetDoc.LoadXml(ret_body);
                            XmlNode SetNode = SetDoc.SelectSingleNode("RULE_EXPORT");
                            // Any reply other than "ok" is reported as a failed backup; a missing
                            // RULE_EXPORT node or reply attribute throws and is caught below as a
                            // system error.
                            if (SetNode.Attributes["reply"].Value == "ok")
                            {
                                // Only the exact value "1" turns on the certificate download; if
                                // the backup attribute is absent, reading it throws.
                                if (SetNode.Attributes["backup"].Value == "1")
                                {
                                    isBackupCertFile = true;
                                }
                                if (backup_rule(isBackupCertFile))
                                {
                                    MAIN_F.step2DataGridViewUpdateRowsValue(Index, "step2_status", Locale.GetString("MSG_BackupRuleSuccessfully"), System.Drawing.Color.Blue, true);
                                }
                                else
                                {
                                    MAIN_F.step2DataGridViewUpdateRowsValue(Index, "step2_status", Locale.GetString("MSG_ERROR_FailedBackupRule"), System.Drawing.Color.Red, true);
                                }
                            }
                            else
                            {
                                MAIN_F.step2DataGridViewUpdateRowsValue(Index, "step2_status", Locale.GetString("MSG_ERROR_FailedBackupRule"), System.Drawing.Color.Red, true);
                            }
                        }
                    }
                }
            }
            catch (Exception Exp)
            {
                System.Console.WriteLine("ActRuleBackup start Exception:" + Exp.Message);
                MAIN_F.step2DataGridViewUpdateRowsValue(Index, "step2_status", Locale.GetString("MSG_ERROR_SystemError") + Exp.Message, System.Drawing.Color.Red, true);
            }

            if ((Login_PID != null) && (Login_PID != ""))
            {
                logout_process();
            }

            MAIN_F.step2DataGridViewUpdateRowsValue(Index, "step2_progress", get_progress_now_percentage(3, all_task_num), System.Drawing.Color.Black, false);
            stop_alive_timer();
            Block_M.ReleaseMutex();

        }

        /// <summary>
        /// Returns true only when the document from /xml/rules has a WISE root, leaving it loaded
        /// in Org_Rule. A RULE root with reply "empty" gives the rule-empty message. Any other
        /// reply gives the confirm-settings message, and so does a missing RULE node or text that
        /// is not XML, by way of the catch.
        /// </summary>
        private bool get_rule()
        {
            String Query = "/xml/rules";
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
                Org_Rule.LoadXml(body);
                if (Org_Rule.SelectSingleNode("WISE") != null)
                {
                    return true;
                }
                else if (Org_Rule.SelectSingleNode("RULE").Attributes["reply"].Value == "empty")
                {
                    MAIN_F.step2DataGridViewUpdateRowsValue(Index, "step2_status", Locale.GetString("MSG_ERROR_FailedBackupRule_RuleEmpty"), System.Drawing.Color.Red, true);
                }
                else
                {
                    MAIN_F.step2DataGridViewUpdateRowsValue(Index, "step2_status", Locale.GetString("MSG_ERROR_FailedBackupRule_ConfirmSettings"), System.Drawing.Color.Red, true);
                }
                return false;
            }
            catch
            {
                MAIN_F.step2DataGridViewUpdateRowsValue(Index, "step2_status", Locale.GetString("MSG_ERROR_FailedBackupRule_ConfirmSettings"), System.Drawing.Color.Red, true);
                return false;
            }
        }


        private bool backup_rule(bool isBackupCertFile)
        {
            // Both names share one timestamp, so the two files from one run carry the same suffix,
            // e.g. Settings_<IP>_<stamp>.dat and Certificates_<IP>_<stamp>.zip.
            String now_time = DateTime.Now.ToString("yyyyMMddHHmmss");
            String filename = "Settings_" + IP + "_" + now_time + ".dat";
            String settings_path = save_path + "\\" + filename;
            String zipFilename = "Certificates_" + IP + "_" + now_time + ".zip";
            String certificates_path = save_path + "\\" + zipFilename;

            try
            {
                // The settings file is written first; if this throws, the certificate download is
                // never attempted.
                Org_Rule.Save(settings_path);
                if (isBackupCertFile)
                {
                    using (System.Net.WebClient web_Client = new System.Net.WebClient())
                    {
                        // The zip name goes to the device as the fileName query parameter and is
                        // also used as the local file name; the request is plain HTTP to the
                        // device IP.
                        web_Client.DownloadFile("http://" + IP + "/file/certificates?fileName=" + zipFilename, certificates_path);
                    }
                }

            }
            catch
            {
                // On any failure in saving or downloading, both files are deleted if present, so a
                // failed run does not leave one file of the pair behind; errors during this
                // cleanup are ignored.
                try
                {
                    if (System.IO.File.Exists(settings_path))
                    {
                        System.IO.File.Delete(settings_path);
                    }
                                        
                    if (System.IO.File.Exists(certificates_path))
                    {
                        System.IO.File.Delete(certificates_path);
                    }
                }
                catch
                {
                }

                return false;
            }

            return true;
        }
    }
}
