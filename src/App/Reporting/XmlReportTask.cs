/*
 * Runs one export round against a licence server and reports each stage in a grid row of the owner
 * form. ExportReport activates the licence and starts a heartbeat. It then posts a small XML
 * request carrying ResponseToken and reads two attributes of the reply. If the first matches, it
 * hands off to DownloadUpdateFiles, with the second deciding whether an archive is also fetched.
 * DownloadUpdateFiles loads the downloaded text into configZip, saves it under the working
 * directory and, on success, records a name in fileName. ExportReport clears fileName first and
 * returns it, so null means nothing was saved.
 */
using System;
using System.Text;
using System.Drawing;
using System.Threading;
using System.Net;
using System.IO;
using System.Xml;

using WISE_Utility;

namespace App.Reporting
{
    class XmlReportTask : LicenseClient.LicenseActivator
    {
        /// <summary>
        /// Reused on every call; each LoadXml replaces its previous content.
        /// </summary>
        private XmlDocument configZip;
        /// <summary>
        /// Set only by DownloadUpdateFiles after the save, and any requested download, succeed.
        /// </summary>
        private string fileName;

        /// <summary>
        /// Hands every argument to the base activator and prepares the reusable config document.
        /// </summary>
        public XmlReportTask(Mutex m, Form1 owner, int step, string newFW, string oldFW) :
            base(m, owner, step, newFW, oldFW) {
            configZip = new XmlDocument ();
        }

        /// <summary>
        /// Does nothing: fileName is cleared by ExportReport itself and configZip is overwritten on
        /// each load.
        /// </summary>
        public override void ResetState()
        {
        }

        public string ExportReport()
        {
            // Total number of progress stages; FormatPercent is called with steps 1, 2 and 3
            // against this total of 3.
            double newPercent = 3;

            fileName = null;
            try
            {
                // When activation fails, nothing in the block runs, but the token check, final
                // progress update and StopHeartbeat below still do.
                if(ActivateLicense())
                {
                    StartHeartbeat();

                    MainForm.step2DataGridViewUpdateRowsValue(RowIndex, ResourceKeys.StringDecoder.Decode(3780), FormatPercent(1, newPercent), Color.Black, false);

                    //Download first
                    MainForm.step2DataGridViewUpdateRowsValue(RowIndex, ResourceKeys.StringDecoder.Decode(3812), LanResource.Locale.GetString(ResourceKeys.StringDecoder.Decode(3840)), Color.Blue, true);
                    string xmlReq;
                    XmlDocument reqDoc = new XmlDocument();
                    XmlElement root = reqDoc.CreateElement(ResourceKeys.StringDecoder.Decode(3890));
                    root.SetAttribute(ResourceKeys.StringDecoder.Decode(3916), ResponseToken);

                    reqDoc.AppendChild(root);
                    // Over a StringWriter, XmlWriter.Create emits a declaration naming UTF-16,
                    // since that is StringWriter's encoding.
                    using (StringWriter sw = new StringWriter())
                    {
                        using (XmlWriter xw = XmlWriter.Create(sw))
                        {
                            reqDoc.WriteTo(xw);
                            xw.Flush();
                            xmlReq = sw.GetStringBuilder().ToString();
                        }
                    }

                    // The second argument, 10, is passed as the timeout; a null result is handled
                    // just below as a failed request.
                    string resXml = RequestText(xmlReq, 10);
                    MainForm.step2DataGridViewUpdateRowsValue(RowIndex, ResourceKeys.StringDecoder.Decode(3926), FormatPercent(2, newPercent), Color.Black, false);
                    if (resXml == null)
                    {
                        MainForm.step2DataGridViewUpdateRowsValue(RowIndex, ResourceKeys.StringDecoder.Decode(3958), LanResource.Locale.GetString(ResourceKeys.StringDecoder.Decode(3986)), Color.Red, true);
                    }
                    else
                    {
                        bool isRequire = false;
                        XmlDocument resDoc = new XmlDocument();
                        resDoc.LoadXml(resXml);
                        // If this node or the attribute below is missing, the resulting
                        // NullReferenceException lands in the catch below and its message is shown
                        // in the row.
                        XmlNode downloadRes = resDoc.SelectSingleNode(ResourceKeys.StringDecoder.Decode(4040));
                        if (downloadRes.Attributes[ResourceKeys.StringDecoder.Decode(4066)].Value == ResourceKeys.StringDecoder.Decode(4080))
                        {
                            if (downloadRes.Attributes[ResourceKeys.StringDecoder.Decode(4088)].Value == ResourceKeys.StringDecoder.Decode(4104))
                            {
                                // When this second attribute doesn't match, isRequire stays false,
                                // so only the config is saved and no archive is downloaded.
                                isRequire = true;
                            }
                            if (DownloadUpdateFiles(isRequire))
                            {
                                MainForm.step2DataGridViewUpdateRowsValue(RowIndex, ResourceKeys.StringDecoder.Decode(4110), LanResource.Locale.GetString(ResourceKeys.StringDecoder.Decode(4138)), Color.Blue, true);
                            }
                        }
                        else
                        {
                            MainForm.step2DataGridViewUpdateRowsValue(RowIndex, ResourceKeys.StringDecoder.Decode(4212), LanResource.Locale.GetString(ResourceKeys.StringDecoder.Decode(4240)), Color.Red, true);
                        }
                    }
                }
            }
            catch (Exception ex)
            {
                MainForm.step2DataGridViewUpdateRowsValue(RowIndex, ResourceKeys.StringDecoder.Decode(4314), LanResource.Locale.GetString(ResourceKeys.StringDecoder.Decode(4342)) + ex.Message, Color.Red, true);
            }

            // Runs outside the try, so it follows failed rounds too whenever a non-empty token
            // exists, and an exception here is not caught by this method.
            if (ResponseToken != null && ResponseToken != "")
            {
                VerifyRegistration();
            }

            MainForm.step2DataGridViewUpdateRowsValue(RowIndex, ResourceKeys.StringDecoder.Decode(4388), FormatPercent(3, newPercent), Color.Black, false);
            // Called whether or not StartHeartbeat ran, since activation may have failed.
            StopHeartbeat();

            return fileName;
        }

        /// <summary>
        /// Returns true only when the config was saved and, if isDownload is set, the archive
        /// downloaded; every false path first writes a red message to the row.
        /// </summary>
        private bool DownloadUpdateFiles(bool isDownload)
        {
            string html = ResourceKeys.StringDecoder.Decode(4420);
            string resOut = DownloadTextWithTimeout(html, 10);
            if (resOut == null)
            {
                MainForm.step2DataGridViewUpdateRowsValue(RowIndex, ResourceKeys.StringDecoder.Decode(4444), LanResource.Locale.GetString(ResourceKeys.StringDecoder.Decode(4472)), Color.Red, true);
                return false;
            }
            try
            {
                configZip.LoadXml(resOut);
                // Takes the first child of the document, so a leading XML declaration would be
                // what gets compared instead of the root element.
                XmlNode updateMsg = configZip.ChildNodes[0];
                if (updateMsg != null && updateMsg.Name == ResourceKeys.StringDecoder.Decode(4526))
                {
                    string dir = Directory.GetCurrentDirectory() + ResourceKeys.StringDecoder.Decode(4538);
                    if (!Directory.Exists(dir))
                    {
                        Directory.CreateDirectory(dir);
                    }

                    // One timestamp names the config file, the archive and the returned fileName,
                    // so all three share it.
                    string reqName = DateTime.Now.ToString(ResourceKeys.StringDecoder.Decode(4554));
                    string cfgName = ResourceKeys.StringDecoder.Decode(4586) + ServerUrl + ResourceKeys.StringDecoder.Decode(4608) + reqName + ResourceKeys.StringDecoder.Decode(4614);
                    string cfgPath = Directory.GetCurrentDirectory() + ResourceKeys.StringDecoder.Decode(4626) + cfgName;
                    string zipName = ResourceKeys.StringDecoder.Decode(4642) + ServerUrl + ResourceKeys.StringDecoder.Decode(4672) + reqName + ResourceKeys.StringDecoder.Decode(4678);
                    string firPath = Directory.GetCurrentDirectory() + ResourceKeys.StringDecoder.Decode(4690) + zipName;

                    try
                    {
                        // The config is written before the archive download, so a download failure
                        // leaves a saved config that the catch below deletes.
                        configZip.Save(cfgPath);
                        if (isDownload)
                        {
                            using (WebClient wc = new WebClient())
                            {
                                wc.DownloadFile(ResourceKeys.StringDecoder.Decode(4706) + ServerUrl + ResourceKeys.StringDecoder.Decode(4724) + zipName, firPath);
                            }
                        }
                        // Reached only after the save and any download succeed; any failure jumps
                        // to the catch and leaves fileName null.
                        fileName = ServerUrl + ResourceKeys.StringDecoder.Decode(4784) + reqName;
                    }
                    catch
                    {
                        // Best-effort cleanup of partly written files; errors while deleting are
                        // swallowed so the failure message still appears.
                        try
                        {
                            if (File.Exists(cfgPath))
                            {
                                File.Delete(cfgPath);
                            }
                            if (File.Exists(firPath))
                            {
                                File.Delete(firPath);
                            }
                        }
                        catch {}
                        MainForm.step2DataGridViewUpdateRowsValue(RowIndex, ResourceKeys.StringDecoder.Decode(4790), LanResource.Locale.GetString(ResourceKeys.StringDecoder.Decode(4818)), Color.Red, true);
                        return false;
                    }
                    return true;
                }
                else
                {
                    // Any other reply is read as a status node, and one attribute value picks
                    // between two error messages; a missing node throws into the outer catch.
                    XmlNode res = configZip.SelectSingleNode(ResourceKeys.StringDecoder.Decode(4924));
                    if (res.Attributes[ResourceKeys.StringDecoder.Decode(4936)].Value == ResourceKeys.StringDecoder.Decode(4950))
                    {
                        MainForm.step2DataGridViewUpdateRowsValue(RowIndex, ResourceKeys.StringDecoder.Decode(4964), LanResource.Locale.GetString(ResourceKeys.StringDecoder.Decode(4992)), Color.Red, true);
                    }
                    else
                    {
                        MainForm.step2DataGridViewUpdateRowsValue(RowIndex, ResourceKeys.StringDecoder.Decode(5086), LanResource.Locale.GetString(ResourceKeys.StringDecoder.Decode(5114)), Color.Red, true);
                    }
                }
                return false;
            }
            catch
            {
                // Catches parse errors from LoadXml and missing nodes or attributes in the reply,
                // reporting them all with one message.
                MainForm.step2DataGridViewUpdateRowsValue(RowIndex, ResourceKeys.StringDecoder.Decode(5220), LanResource.Locale.GetString(ResourceKeys.StringDecoder.Decode(5248)), Color.Red, true);
                return false;
            }
        }
    }
}
