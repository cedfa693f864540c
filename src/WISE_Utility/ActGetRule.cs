/*
 * Exports the rule set of one device and saves it, with an optional certificate archive, to files
 * under temp in the current directory, reporting progress in the device's step-2 row.
 * download_src_rule is the working entry point, since start is empty; it logs in and asks with
 * RULE_EXPORT whether an export is ready and whether a certificate backup exists. download_rule
 * then fetches the rules over GET and writes the files. The caller gets back the IP_timestamp part
 * shared by the saved file names, or null when any step fails.
 */
using System;
using System.IO;
using System.Net;
using System.Text;
using System.Xml;
using System.Drawing;
using System.Threading;

namespace WISE_Utility
{
    class ActGetRule : action_base
    {
        /// <summary>
        /// Org_Rule holds the rule document parsed by the latest download_rule call and is what
        /// gets saved as the settings file.
        /// </summary>
        XmlDocument Org_Rule = new XmlDocument();
        String PartOfFileName_IPAndDatetime;

        public ActGetRule(Mutex _block_m, Form1 _main_F, int _cIndex, string _ip, string _pw) : base(_block_m, _main_F, _cIndex, _ip, _pw)
        {

        }

        public override void start()
        {

        }

        public String download_src_rule()
        {
            // Three progress steps: 1 of 3 shows 33 %, 2 of 3 shows 67 %, and 3 of 3 shows 100 %
            // at the end, whatever the outcome.
            double progressSumSteps = 3d;
            // Cleared on every call so that a failure returns null, even when an earlier call on
            // this object succeeded.
            PartOfFileName_IPAndDatetime = null;
            try
            {
                if (login_process())
                {
                    start_alive_timer();
                    MAIN_F.step2DataGridViewUpdateRowsValue(Index, "step2_progress", get_progress_now_percentage(1, progressSumSteps), Color.Black, false);
                    MAIN_F.step2DataGridViewUpdateRowsValue(Index, "step2_status", LanResource.Locale.GetString("MSG_GetSourceDeviceRule"), Color.Blue, true);
                    string CMD_HEADER;
                    XmlDocument doc = new XmlDocument();
                    // The request is built as an XmlDocument and serialized through XmlWriter, so
                    // the writer escapes the key attribute value instead of it being concatenated
                    // in.
                    XmlElement root = doc.CreateElement("RULE_EXPORT");
                    root.SetAttribute("key", Login_PID);
                    doc.AppendChild(root);
                    using (StringWriter wr = new StringWriter())
                    {
                        using (XmlWriter xmlWriter = XmlWriter.Create(wr))
                        {
                            doc.WriteTo(xmlWriter);
                            xmlWriter.Flush();
                            CMD_HEADER = wr.GetStringBuilder().ToString();
                        }
                    }
                    string ret = Do_Query_AddTimeout(CMD_HEADER, 10);
                    MAIN_F.step2DataGridViewUpdateRowsValue(Index, "step2_progress", get_progress_now_percentage(2, progressSumSteps), Color.Black, false);
                    if (ret == null)
                    {
                        MAIN_F.step2DataGridViewUpdateRowsValue(Index, "step2_status", LanResource.Locale.GetString("MSG_ERROR_ConnectionError"), Color.Red, true);
                    }
                    else
                    {
                        bool isGetCertFile = false;
                        XmlDocument docRet = new XmlDocument();
                        docRet.XmlResolver = null;
                        docRet.LoadXml(ret);
                        XmlNode node;
                        node = docRet.SelectSingleNode("RULE_EXPORT");
                        // Any reply other than ok shows the failed-export message; a missing
                        // RULE_EXPORT node or reply attribute throws to the catch below as a
                        // system error.
                        if (node.Attributes["reply"].Value == "ok")
                        {
                            // check if certificate file exist 
                            if (node.Attributes["backup"].Value == "1")
                            {
                                isGetCertFile = true;
                            }

                            // get file
                            if (download_rule(isGetCertFile))
                            {
                                MAIN_F.step2DataGridViewUpdateRowsValue(Index, "step2_status", LanResource.Locale.GetString("MSG_GetSourceDeviceRuleSuccessfully"), Color.Blue, true);
                            }
                        }
                        else
                        {
                            MAIN_F.step2DataGridViewUpdateRowsValue(Index, "step2_status", LanResource.Locale.GetString("MSG_ERROR_FailedGetSourceDeviceRule"), Color.Red, true);
                        }
                    }
                }
            }
            catch (Exception ex)
            {
                MAIN_F.step2DataGridViewUpdateRowsValue(Index, "step2_status", LanResource.Locale.GetString("MSG_ERROR_SystemError") + ex.Message, Color.Red, true);
            }

            // Logout runs whenever a key was issued, including guest and deputy logins that
            // login_process rejected.
            if (Login_PID != null && Login_PID != "")
            {
                logout_process();
            }

            MAIN_F.step2DataGridViewUpdateRowsValue(Index, "step2_progress", get_progress_now_percentage(3, progressSumSteps), Color.Black, false);
            stop_alive_timer();
            // Non-null only when download_rule reached its success path: the IP, an underscore and
            // the 14-digit yyyyMMddHHmmss stamp.
            return PartOfFileName_IPAndDatetime;
        }

        bool download_rule(bool isGetCertFile)
        {
            string URL = "/xml/rules";
            // The path is passed bare because Do_Query_Get_AddTimeout appends its own ?rand=
            // value; the request times out after 10 seconds.
            string ret = Do_Query_Get_AddTimeout(URL, 10);
            if (ret == null)
            {
                MAIN_F.step2DataGridViewUpdateRowsValue(Index, "step2_status", LanResource.Locale.GetString("MSG_ERROR_ConnectionError"), Color.Red, true);
                return false;
            }
            try
            {
                // Check file content
                Org_Rule.XmlResolver = null;
                Org_Rule.LoadXml(ret);
                // A rule file has WISE as its first child node; any other reply is read as a RULE
                // status reply below.
                XmlNode node = Org_Rule.ChildNodes[0];
                if (node != null && node.Name == "WISE")
                {
                    // GetSettings
                    string folderDownload = Directory.GetCurrentDirectory() + @"\temp\";
                    if (!Directory.Exists(folderDownload))
                    {
                        Directory.CreateDirectory(folderDownload);
                    }
                    // One timestamp names both files, so the settings .dat and the certificates
                    // .zip from one export share the IP_timestamp part that the caller gets back.
                    string fileNameTimestamp = DateTime.Now.ToString("yyyyMMddHHmmss");
                    string sourceSettingsFileName = "Settings_" + IP + "_" + fileNameTimestamp + ".dat";
                    string sourceSettingsFileReallyName = Directory.GetCurrentDirectory() + @"\temp\" + sourceSettingsFileName;
                    string sourceCertificatesFileName = "";
                    string sourceCertificatesFileReallyName = "";
                    if (isGetCertFile == true)
                    {
                        sourceCertificatesFileName = "Certificates_" + IP + "_" + fileNameTimestamp + ".zip";
                        sourceCertificatesFileReallyName = Directory.GetCurrentDirectory() + @"\temp\" + sourceCertificatesFileName;
                    }

                    try
                    {
                        // Save settings file
                        Org_Rule.Save(sourceSettingsFileReallyName);

                        // Copy certifications folder
                        if (isGetCertFile == true)
                        {
                            using (System.Net.WebClient client = new System.Net.WebClient())
                            {
                                // Fetches the archive from the device's /file/certificates path,
                                // passing the local archive name as fileName, and writes it
                                // straight to the temp path.
                                client.DownloadFile("http://" + IP + "/file/certificates?fileName=" + sourceCertificatesFileName, sourceCertificatesFileReallyName);
                            }
                        }

                        PartOfFileName_IPAndDatetime = IP + "_" + fileNameTimestamp;
                    }
                    catch
                    {
                        // Deletes whichever of the two files was written before the failure, so a
                        // half-finished export leaves no files behind; errors while deleting are
                        // ignored.
                        try
                        {
                            if (System.IO.File.Exists(sourceSettingsFileReallyName))
                            {
                                System.IO.File.Delete(sourceSettingsFileReallyName);
                            }
                        
                            if (sourceCertificatesFileReallyName != "" && System.IO.File.Exists(sourceCertificatesFileReallyName))
                            {
                                System.IO.File.Delete(sourceCertificatesFileReallyName);
                            }
                        }
                        catch
                        {
                        }

                        MAIN_F.step2DataGridViewUpdateRowsValue(Index, "step2_status", LanResource.Locale.GetString("MSG_ERROR_FailedGetSourceDeviceRule_ConfirmSettings"), Color.Red, true);
                        return false;
                    }
                    return true;
                }
                else
                {
                    // A RULE reply of empty means the device holds no rules; a missing RULE node
                    // throws into the outer catch, which shows the confirm-settings message.
                    if (Org_Rule.SelectSingleNode("RULE").Attributes["reply"].Value == "empty")
                    {
                        MAIN_F.step2DataGridViewUpdateRowsValue(Index, "step2_status", LanResource.Locale.GetString("MSG_ERROR_FailedGetSourceDeviceRule_RuleEmpty"), Color.Red, true);
                    }
                    else
                    {
                        MAIN_F.step2DataGridViewUpdateRowsValue(Index, "step2_status", LanResource.Locale.GetString("MSG_ERROR_FailedGetSourceDeviceRule_ConfirmSettings"), Color.Red, true);
                    }
                    return false;
                }
            }
            catch
            {
                MAIN_F.step2DataGridViewUpdateRowsValue(Index, "step2_status", LanResource.Locale.GetString("MSG_ERROR_FailedGetSourceDeviceRule_ConfirmSettings"), Color.Red, true);
                return false;
            }
        }
    }
}
