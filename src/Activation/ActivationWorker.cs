/*
 * Runs one device's activation sequence for a row of the main form's grid, writing each step's
 * progress or failure into that row. ResetState holds a shared mutex for the whole run and
 * activates the license through the base class. It then uploads ProductKey and ProductSecret and
 * calls SubmitServerData, DownloadOtaList and WaitForMainFirmwareStatus in that order, each
 * running only if the previous step returned true. Each helper sends a text request carrying
 * ResponseToken, parses the XML reply and maps one attribute's value to success, failure or, for
 * the last two, another poll. After any outcome the run may verify registration, then stops the
 * heartbeat and releases the mutex.
 */
using System;
using System.Drawing;
using System.Runtime.CompilerServices;
using System.Threading;
using System.Xml;
using WISE_Utility;
using LicenseClient;
using App.Resources;

namespace Activation
{
    /// <summary>
    /// Extends LicenseActivator with the product credentials and the steps after activation; the
    /// row, mutex, URL and token members used here are inherited from the base class.
    /// </summary>
    class ActivationWorker : LicenseActivator
    {
        /// <summary>
        /// Passed as the second argument to UploadFile and used nowhere else in this class.
        /// </summary>
        public string ProductKey = "";

        /// <summary>
        /// Sent both to UploadFile and inside every SubmitServerData request.
        /// </summary>
        public string ProductSecret = "";

        /// <summary>
        /// The first five arguments go unchanged to the LicenseActivator constructor; t and u
        /// become ProductKey and ProductSecret.
        /// </summary>
        [MethodImpl(MethodImplOptions.NoInlining)]
        public ActivationWorker(Mutex o, Form1 p, int q, string r, string s, string t, string u)
            : base(o, p, q, r, s)
        {
            this.ProductKey = t;
            this.ProductSecret = u;
        }

        /// <summary>
        /// Runs the full sequence for RowIndex and blocks on SingleInstanceMutex first, so runs
        /// that share that mutex execute one at a time.
        /// </summary>
        [MethodImpl(MethodImplOptions.NoInlining)]
        public override void ResetState()
        {
            try
            {
                this.SingleInstanceMutex.WaitOne();
                // When ActivateLicense returns false nothing else in the try runs, but the
                // registration check, the final row update, StopHeartbeat and the mutex release
                // below still do.
                if (this.ActivateLicense())
                {
                    this.StartHeartbeat();
                    this.MainForm.step2DataGridViewUpdateRowsColor(this.RowIndex, StringDecoder.DecryptString(1130), Color.Black, true);
                    this.MainForm.step2DataGridViewUpdateRowsValue(this.RowIndex, StringDecoder.DecryptString(1160), LanResource.Locale.GetString(StringDecoder.DecryptString(1188)), Color.Blue, true);
                    // The current tick count is appended so the target string differs from one
                    // call to the next.
                    string uploadTarget = StringDecoder.DecryptString(1226) + this.ServerUrl + StringDecoder.DecryptString(1244) + DateTime.Now.Ticks.ToString();
                    if (this.UploadFile(uploadTarget, this.ProductKey, this.ProductSecret, StringDecoder.DecryptString(1290), StringDecoder.DecryptString(1302)))
                    {
                        // Submission, the OTA list and the firmware wait each run only when the
                        // step before returned true; a false return has already written its own
                        // red message to the row.
                        if (this.SubmitServerData(StringDecoder.DecryptString(1354)))
                        {
                            this.MainForm.step2DataGridViewUpdateRowsValue(this.RowIndex, StringDecoder.DecryptString(1360), LanResource.Locale.GetString(StringDecoder.DecryptString(1388)), Color.Blue, true);
                            if (this.DownloadOtaList())
                            {
                                this.MainForm.step2DataGridViewUpdateRowsValue(this.RowIndex, StringDecoder.DecryptString(1434), LanResource.Locale.GetString(StringDecoder.DecryptString(1462)), Color.Blue, true);
                                // Its bool result is not checked here because the method writes
                                // its own success or failure to the row.
                                this.WaitForMainFirmwareStatus();
                            }
                        }
                    }
                    else
                    {
                        // On a failed upload the row shows a red message and a different code is
                        // still submitted to the server; the result of that submission is ignored.
                        this.MainForm.step2DataGridViewUpdateRowsValue(this.RowIndex, StringDecoder.DecryptString(1498), LanResource.Locale.GetString(StringDecoder.DecryptString(1526)), Color.Red, true);
                        this.SubmitServerData(StringDecoder.DecryptString(1636));
                    }
                }
            }
            catch (Exception ex)
            {
                // An exception from any step ends the sequence here, including one from a reply
                // that lacks the expected node. Its message goes to both the console and the row.
                Console.WriteLine(StringDecoder.DecryptString(1642) + ex.Message);
                this.MainForm.step2DataGridViewUpdateRowsValue(this.RowIndex, StringDecoder.DecryptString(1702), LanResource.Locale.GetString(StringDecoder.DecryptString(1730)) + ex.Message, Color.Red, true);
            }
            // Registration is verified whenever a non-empty ResponseToken is set, whether the
            // sequence succeeded, failed or threw.
            if (this.ResponseToken != null && this.ResponseToken != "")
            {
                this.VerifyRegistration();
            }
            this.MainForm.step2DataGridViewUpdateRowsValue(this.RowIndex, StringDecoder.DecryptString(1776), StringDecoder.DecryptString(1808), Color.Black, false);
            // Runs on every path that gets here, including when activation failed before
            // StartHeartbeat was called.
            this.StopHeartbeat();
            // Releases the mutex taken at the top so the next waiting run can start.
            this.SingleInstanceMutex.ReleaseMutex();
        }

        /// <summary>
        /// Sends one request built from ResponseToken, ProductSecret and the code o. It returns
        /// true only when the reply's state attribute equals the first expected value, and each
        /// false return writes a red message to the row first.
        /// </summary>
        [MethodImpl(MethodImplOptions.NoInlining)]
        private bool SubmitServerData(string o)
        {
            String request = StringDecoder.DecryptString(1822) + this.ResponseToken + StringDecoder.DecryptString(1844) + this.ProductSecret + StringDecoder.DecryptString(1880) + o + StringDecoder.DecryptString(1906);
            String reply = this.RequestText(request, 10);
            // A null reply is treated as no response; unlike the two polling methods below, this
            // one does not retry.
            if (reply == null)
            {
                this.MainForm.step2DataGridViewUpdateRowsValue(this.RowIndex, StringDecoder.DecryptString(1916), LanResource.Locale.GetString(StringDecoder.DecryptString(1944)), Color.Red, true);
                return false;
            }

            XmlDocument xmlDoc = new System.Xml.XmlDocument();
            // Clearing XmlResolver keeps LoadXml from fetching any external DTD or entity the
            // reply refers to; each parser below uses the same setting.
            xmlDoc.XmlResolver = null;
            xmlDoc.LoadXml(reply);
            // If the node is missing, SelectSingleNode returns null and the dereference throws,
            // which ends the sequence in ResetState's catch.
            String state = xmlDoc.SelectSingleNode(StringDecoder.DecryptString(1998)).Attributes[StringDecoder.DecryptString(2006)].Value;
            if (state == StringDecoder.DecryptString(2020))
            {
                return true;
            }
            if (state == StringDecoder.DecryptString(2028))
            {
                this.MainForm.step2DataGridViewUpdateRowsValue(this.RowIndex, StringDecoder.DecryptString(2054), LanResource.Locale.GetString(StringDecoder.DecryptString(2082)), Color.Red, true);
                return false;
            }
            if (state == StringDecoder.DecryptString(2042))
            {
                this.MainForm.step2DataGridViewUpdateRowsValue(this.RowIndex, StringDecoder.DecryptString(2146), LanResource.Locale.GetString(StringDecoder.DecryptString(2174)), Color.Red, true);
                return false;
            }
            // Any unrecognised state falls through to a generic message with the raw reply
            // appended.
            this.MainForm.step2DataGridViewUpdateRowsValue(this.RowIndex, StringDecoder.DecryptString(2222), LanResource.Locale.GetString(StringDecoder.DecryptString(2250)) + reply, Color.Red, true);
            return false;
        }

        /// <summary>
        /// Polls the server for the OTA list tied to ResponseToken and RegistrationId until the
        /// reply reaches a final state, returning true only for the success state.
        /// </summary>
        [MethodImpl(MethodImplOptions.NoInlining)]
        private bool DownloadOtaList()
        {
            // Counts null replies over the whole loop, and a good reply never resets it. Traced:
            // null replies seen with retries at 0 through 5 each wait 3 s and retry, so the
            // seventh null reply fails after about 18 s of sleeping.
            int retries = 0;

            while (true)
            {
                String request = StringDecoder.DecryptString(2310) + this.ResponseToken + StringDecoder.DecryptString(2332) + this.RegistrationId + StringDecoder.DecryptString(2368);
                String reply = this.RequestText(request, 10);
                if (reply == null)
                {
                    if (retries > 5)
                    {
                        this.MainForm.step2DataGridViewUpdateRowsValue(this.RowIndex, StringDecoder.DecryptString(2378), LanResource.Locale.GetString(StringDecoder.DecryptString(2406)), Color.Red, true);
                        return false;
                    }
                    retries++;
                    Thread.Sleep(3000);
                    continue;
                }
                else
                {
                    XmlDocument document = new System.Xml.XmlDocument();
                    document.XmlResolver = null;
                    document.LoadXml(reply);
                    XmlNode replyNode = document.SelectSingleNode(StringDecoder.DecryptString(2460));
                    String state = replyNode.Attributes[StringDecoder.DecryptString(2468)].Value;
                    // This state is a progress report. Its message attribute is shown in black,
                    // and the loop polls again after 3 s with no limit and without touching
                    // retries.
                    if (state == StringDecoder.DecryptString(2482))
                    {
                        String msg = replyNode.Attributes[StringDecoder.DecryptString(2524)].Value;
                        this.MainForm.step2DataGridViewUpdateRowsValue(this.RowIndex, StringDecoder.DecryptString(2544), msg + StringDecoder.DecryptString(2576), Color.Black, false);
                        Thread.Sleep(3000);
                        continue;
                    }
                    if (state == StringDecoder.DecryptString(2490))
                    {
                        return true;
                    }
                    if (state == StringDecoder.DecryptString(2498))
                    {
                        this.MainForm.step2DataGridViewUpdateRowsValue(this.RowIndex, StringDecoder.DecryptString(2582), LanResource.Locale.GetString(StringDecoder.DecryptString(2610)), Color.Red, true);
                        return false;
                    }
                    // An error state carries a sub-type attribute. XmlAttributeCollection's
                    // indexer returns null when that attribute is absent, so .Value throws and the
                    // bare catch shows a generic message instead.
                    if (state == StringDecoder.DecryptString(2510))
                    {
                        try
                        {
                            String error_type = replyNode.Attributes[StringDecoder.DecryptString(2658)].Value;
                            if (error_type == StringDecoder.DecryptString(2674))
                            {
                                this.MainForm.step2DataGridViewUpdateRowsValue(this.RowIndex, StringDecoder.DecryptString(2692), LanResource.Locale.GetString(StringDecoder.DecryptString(2720)), Color.Red, true);
                            }
                            else if (error_type == StringDecoder.DecryptString(2680) || error_type == StringDecoder.DecryptString(2686))
                            {
                                // Two sub-types share one localized message, with the sub-type
                                // itself inserted between fixed strings.
                                this.MainForm.step2DataGridViewUpdateRowsValue(this.RowIndex, StringDecoder.DecryptString(2774), LanResource.Locale.GetString(StringDecoder.DecryptString(2802)) + StringDecoder.DecryptString(2856) + error_type + StringDecoder.DecryptString(2876), Color.Red, true);
                            }
                            else
                            {
                                this.MainForm.step2DataGridViewUpdateRowsValue(this.RowIndex, StringDecoder.DecryptString(2882), LanResource.Locale.GetString(StringDecoder.DecryptString(2910)), Color.Red, true);
                            }
                        }
                        catch
                        {
                            this.MainForm.step2DataGridViewUpdateRowsValue(this.RowIndex, StringDecoder.DecryptString(2958), LanResource.Locale.GetString(StringDecoder.DecryptString(2986)), Color.Red, true);
                        }
                        // Every error sub-type, including a missing one, ends the poll with false.
                        return false;
                    }
                    this.MainForm.step2DataGridViewUpdateRowsValue(this.RowIndex, StringDecoder.DecryptString(3034), LanResource.Locale.GetString(StringDecoder.DecryptString(3062)) + reply, Color.Red, true);
                    return false;
                }
            }
        }

        /// <summary>
        /// Polls the firmware status for ResponseToken every 5 s until a final state. On success it
        /// writes two values built from the reply's attributes into the row in blue.
        /// </summary>
        [MethodImpl(MethodImplOptions.NoInlining)]
        private bool WaitForMainFirmwareStatus()
        {
            // Counts the same way as DownloadOtaList but with a limit of 12. Null replies at
            // retries 0 through 12 each sleep 5 s, so the fourteenth null reply fails after about
            // 65 s of sleeping.
            int retries = 0;

            while (true)
            {
                String request = StringDecoder.DecryptString(3122) + this.ResponseToken + StringDecoder.DecryptString(3144);
                String reply = this.RequestText(request, 10);
                if (reply == null)
                {
                    if (retries > 12)
                    {
                        this.MainForm.step2DataGridViewUpdateRowsValue(this.RowIndex, StringDecoder.DecryptString(3170), LanResource.Locale.GetString(StringDecoder.DecryptString(3198)), Color.Red, true);
                        return false;
                    }
                    retries++;
                    Thread.Sleep(5000);
                    continue;
                }
                XmlDocument document = new System.Xml.XmlDocument();
                document.XmlResolver = null;
                document.LoadXml(reply);
                XmlNode replyNode = document.SelectSingleNode(StringDecoder.DecryptString(3252));
                String state = replyNode.Attributes[StringDecoder.DecryptString(3260)].Value;
                // This state keeps polling every 5 s with no limit and does not count as a retry.
                if (state == StringDecoder.DecryptString(3274))
                {
                    Thread.Sleep(5000);
                    continue;
                }
                if (state == StringDecoder.DecryptString(3282))
                {
                    // The reply must carry all three attributes read here and on the next line; a
                    // missing one throws out to ResetState's catch, possibly after the first row
                    // update has been written.
                    this.MainForm.step2DataGridViewUpdateRowsValue(this.RowIndex, StringDecoder.DecryptString(3328), LanResource.Locale.GetString(StringDecoder.DecryptString(3356)) + StringDecoder.DecryptString(3420) + replyNode.Attributes[StringDecoder.DecryptString(3428)].Value + StringDecoder.DecryptString(3444) + replyNode.Attributes[StringDecoder.DecryptString(3456)].Value + StringDecoder.DecryptString(3472), Color.Blue, true);
                    this.MainForm.step2DataGridViewUpdateRowsValue(this.RowIndex, StringDecoder.DecryptString(3478), replyNode.Attributes[StringDecoder.DecryptString(3508)].Value, Color.Blue, true);
                    return true;
                }
                if (state == StringDecoder.DecryptString(3300))
                {
                    this.MainForm.step2DataGridViewUpdateRowsValue(this.RowIndex, StringDecoder.DecryptString(3524), LanResource.Locale.GetString(StringDecoder.DecryptString(3552)), Color.Red, true);
                    return false;
                }
                if (state == StringDecoder.DecryptString(3316))
                {
                    this.MainForm.step2DataGridViewUpdateRowsValue(this.RowIndex, StringDecoder.DecryptString(3616), LanResource.Locale.GetString(StringDecoder.DecryptString(3644)), Color.Red, true);
                    return false;
                }
                // As in the other helpers, an unknown state shows the raw reply and returns false.
                this.MainForm.step2DataGridViewUpdateRowsValue(this.RowIndex, StringDecoder.DecryptString(3692), LanResource.Locale.GetString(StringDecoder.DecryptString(3720)) + reply, Color.Red, true);
                return false;
            }
        }
    }
}
