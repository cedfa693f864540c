/*
 * Activates a license key against an HTTP API and reports each outcome to one row of the main
 * form. ActivateLicense normalizes LicenseKey, posts it through RequestText and reads the Result
 * attribute of the reply's Info node. For codes 002, 003 and 005 it keeps the reply's Version
 * attribute in ResponseToken, and for 005 it checks the packet version with a second request.
 * ResponseToken is shared state: the heartbeat started by StartHeartbeat posts it every 30
 * seconds, and VerifyRegistration sends it back, so a heartbeat started before activation sends an
 * empty token. The request helpers swallow exceptions and return null, which callers read as a
 * network failure.
 */
using System;
using System.Drawing;
using System.Net;
using System.IO;
using System.Text;
using System.Xml;
using System.Threading;
using System.Collections.Specialized;

namespace LicenseClient
{
    class LicenseActivator
    {
        public String ServerUrl;
        /// <summary>
        /// Raw key as entered. ActivateLicense strips separators before sending it and treats null
        /// or empty as a key error.
        /// </summary>
        public String LicenseKey;
        /// <summary>
        /// Version attribute from the activation reply. ActivateLicense resets it to empty before
        /// reading each result code, and the heartbeat and VerifyRegistration send it.
        /// </summary>
        public String ResponseToken;
        /// <summary>
        /// Result attribute of the last UploadFile reply; UploadFile returns true only when this is
        /// non-empty.
        /// </summary>
        public String RegistrationId;
        public Mutex SingleInstanceMutex;
        public WISE_Utility.Form1 MainForm;
        /// <summary>
        /// Row that every status message from ActivateLicense is written to on MainForm.
        /// </summary>
        public int RowIndex;
        /// <summary>
        /// Null while no heartbeat runs; StopHeartbeat sets it back to null, so calling stop twice
        /// does nothing.
        /// </summary>
        private System.Timers.Timer heartbeatTimer = null;

        public LicenseActivator(Mutex mutex, WISE_Utility.Form1 mainForm, int rowIndex, String serverUrl, String licenseKey)
        {
            this.SingleInstanceMutex = mutex;
            this.MainForm = mainForm;
            this.RowIndex = rowIndex;
            this.ServerUrl = serverUrl;
            this.LicenseKey = licenseKey;
        }

        /// <summary>
        /// Empty virtual hooks; the base class does nothing and derived classes may override them.
        /// </summary>
        public virtual void ResetState()
        {
        }

        public virtual void ResetState(int index, int count, String text1, String text2, String text3, String text4, String text5)
        {
        }

        public void StartHeartbeat()
        {
            // 30000 ms, so one heartbeat post every 30 seconds. System.Timers raises Elapsed on a
            // thread-pool thread, not on the form's thread.
            heartbeatTimer = new System.Timers.Timer(30000);
            heartbeatTimer.Elapsed += new System.Timers.ElapsedEventHandler(OnHeartbeatElapsed);
            heartbeatTimer.Enabled = true;
            heartbeatTimer.Start();
        }

        public void StopHeartbeat()
        {
            try
            {
                if (heartbeatTimer != null)
                {
                    heartbeatTimer.Stop();
                    // Removing a newly created delegate works because delegates compare equal when
                    // they wrap the same method on the same target.
                    heartbeatTimer.Elapsed -= new System.Timers.ElapsedEventHandler(OnHeartbeatElapsed);
                    heartbeatTimer.Dispose();
                    heartbeatTimer.Close();
                    heartbeatTimer = null;
                }
            }
            catch (Exception)
            {
            }
        }

        /// <summary>
        /// Posts a fixed text prefix followed by the current token and ignores the reply. PostText
        /// already returns null on network errors, and the empty catch keeps any remaining
        /// exception off the timer thread.
        /// </summary>
        private void OnHeartbeatElapsed(Object sender, System.Timers.ElapsedEventArgs e)
        {
            try
            {
                PostText("網路下載檢測紀錄&PacketWidsVersion=" + ResponseToken + "&");
            }
            catch (Exception)
            {
            }
        }

        private bool CheckPacketVersion()
        {
            // Sends the "PacketWidsVersion" action with a 10-second timeout.
            String rRESULT_XML = RequestText("PacketWidsVersion", 10);

            if (rRESULT_XML == null)
            {
                return false;
            }
            XmlDocument rXmlDocument;
            rXmlDocument = new XmlDocument();
            // LoadXml and SelectSingleNode run outside the try, so malformed XML throws to the
            // caller; in ActivateLicense that lands in the outer catch. A missing Info node leaves
            // rNODE null, and the next line then throws inside the try, which gives false.
            rXmlDocument.LoadXml(rRESULT_XML);
            XmlNode rNODE = rXmlDocument.SelectSingleNode("/WISEKit5/API/Info");
            try
            {
                String rAction = rNODE.Attributes["Result"].Value;
                // Only the codes 001, 002 and 003 count as an accepted packet version; any other
                // code gives false.
                if (rAction == null || (rAction.CompareTo("001") != 0 && rAction.CompareTo("002") != 0 && rAction.CompareTo("003") != 0))
                {
                    return false;
                }
                return true;
            }
            catch (Exception)
            {
            }
            return false;
        }

        /// <summary>
        /// 100 * value is int arithmetic, and the division is done in double because total is
        /// double. Example: value 1, total 3 gives 100 / 3.0 = 33.333…, which rounds to 33.33 and
        /// returns "33.33%".
        /// </summary>
        public String FormatPercent(int value, double total)
        {
            return Math.Round(100 * value / total, 2).ToString("f2") + "%";
        }

        /// <summary>
        /// Returns true only when the server answers 005 and CheckPacketVersion accepts. Every
        /// other path writes a red message to the row and returns false.
        /// </summary>
        public bool ActivateLicense()
        {

            // Shown in blue before any check, so the row shows progress even if the request then
            // hangs for its 10-second timeout.
            MainForm.step2DataGridViewUpdateRowsValue(this.RowIndex, "[1/4]", WISE_Utility.LanResource.Locale.GetString("PLEASE_LOGIN"), System.Drawing.Color.Blue, true);

            if (LicenseKey == null || LicenseKey == "")
            {
                MainForm.step2DataGridViewUpdateRowsValue(this.RowIndex, "[1/4]", WISE_Utility.LanResource.Locale.GetString("SOFTWARE_NUMBER_ERROR"), System.Drawing.Color.Red, true);
                return false;
            }

            String bAction;
            // Strips separators so that only the key characters are sent; for example "AB-CD:12
            // [3].4" becomes "ABCD1234".
            String reg_id = LicenseKey.Replace("-", "")
                                      .Replace(":", "")
                                      .Replace(" ", "")
                                      .Replace("[", "")
                                      .Replace("]", "")
                                      .Replace(".", "");

            // Body is "EVNORA12&sn=<key>&isLogin=1", sent with a 10-second timeout. A null reply
            // means the request failed or timed out.
            bAction = RequestText("EVNORA12&sn=" + reg_id + "&isLogin=1", 10);

            if (bAction == null)
            {
                MainForm.step2DataGridViewUpdateRowsValue(this.RowIndex, "[1/4]", WISE_Utility.LanResource.Locale.GetString("LOGIN_FAIL_NETWORK"), System.Drawing.Color.Red, true);
                return false;
            }

            try
            {
                XmlDocument xmlDocument;
                xmlDocument = new XmlDocument();
                xmlDocument.LoadXml(bAction);
                XmlNode node = xmlDocument.SelectSingleNode("/WISEKit5/API/Info");
                String uAction = node.Attributes["Result"].Value;

                // Cleared first, so codes that carry no Version (000, 001, 004 and unknown codes)
                // leave the token empty for later heartbeats.
                ResponseToken = "";

                switch (uAction)
                {
                    case "000":
                        MainForm.step2DataGridViewUpdateRowsValue(this.RowIndex, "[1/4]", WISE_Utility.LanResource.Locale.GetString("DATABASE_NO_INIT"), System.Drawing.Color.Red, true);
                        break;
                    case "001":
                        MainForm.step2DataGridViewUpdateRowsValue(this.RowIndex, "[1/4]", WISE_Utility.LanResource.Locale.GetString("SOFTWARE_NOT_EXIST"), System.Drawing.Color.Red, true);
                        break;
                    case "004":
                        MainForm.step2DataGridViewUpdateRowsValue(this.RowIndex, "[1/4]", WISE_Utility.LanResource.Locale.GetString("LOGIN_FAIL"), System.Drawing.Color.Red, true);
                        break;
                    case "002":
                        // Reads the Version attribute; if it is missing, this throws
                        // NullReferenceException and the outer catch shows the exception message.
                        ResponseToken = node.Attributes["Version"].Value;
                        MainForm.step2DataGridViewUpdateRowsValue(this.RowIndex, "[1/4]", WISE_Utility.LanResource.Locale.GetString("EMPTY_DATABASE"), System.Drawing.Color.Red, true);
                        break;
                    case "003":
                        ResponseToken = node.Attributes["Version"].Value;
                        MainForm.step2DataGridViewUpdateRowsValue(this.RowIndex, "[1/4]", WISE_Utility.LanResource.Locale.GetString("EXPIRED_DATABASE"), System.Drawing.Color.Red, true);
                        break;
                    case "005":
                        {
                            ResponseToken = node.Attributes["Version"].Value;

                            // This is the only route to success; the packet-version request must
                            // also return 001, 002 or 003.
                            if (CheckPacketVersion() == true)
                            {
                                MainForm.step2DataGridViewUpdateRowsValue(this.RowIndex, "[1/4]", WISE_Utility.LanResource.Locale.GetString("LOGIN_SUCCESS"), System.Drawing.Color.Blue, true);
                                return true;
                            }
                            else
                            {
                                try
                                {
                                    // VerifyRegistration's result is ignored, and the failure
                                    // message below is shown whatever it returns.
                                    if (ResponseToken != null && ResponseToken != "")
                                    {
                                        VerifyRegistration();
                                    }
                                }
                                catch (Exception)
                                {
                                }
                                MainForm.step2DataGridViewUpdateRowsValue(this.RowIndex, "[1/4]", WISE_Utility.LanResource.Locale.GetString("LOGIN_FAIL_CANT_USE"), System.Drawing.Color.Red, true);
                            }
                        }
                        // Reached only when the packet check fails, because the success branch has
                        // already returned.
                        return false;
                    default:
                        // Appends the unrecognized code to the localized message so that it is
                        // visible in the row.
                        MainForm.step2DataGridViewUpdateRowsValue(this.RowIndex, "[1/4]", WISE_Utility.LanResource.Locale.GetString("UNKNOW") + uAction, System.Drawing.Color.Red, true);
                        break;
                }
            }
            catch (Exception e)
            {
                System.Console.WriteLine("SMMConfirm:doXMLParse:Exception=:" + e.Message);
                MainForm.step2DataGridViewUpdateRowsValue(this.RowIndex, "[1/4]", WISE_Utility.LanResource.Locale.GetString("EXCEPTION_krl6") + e.Message, System.Drawing.Color.Red, true);
            }
            // Reached by every case except 005, and after any parse exception.
            return false;
        }

        /// <summary>
        /// Sends the stored token and returns true only when Result is exactly "000". A null reply,
        /// malformed XML or a missing node or attribute all give false.
        /// </summary>
        public bool VerifyRegistration()
        {
            try
            {
                XmlDocument rXmlDocument;
                rXmlDocument = new XmlDocument();

                String rRESULT_XML = RequestText("PacketWidsVersion&Version=" + ResponseToken + "&", 10);

                if (rRESULT_XML == null)
                {
                    return false;
                }

                rXmlDocument.LoadXml(rRESULT_XML);
                XmlNode rCodeNode = rXmlDocument.SelectSingleNode("/WISEKit5/API/Info");
                String rAction = rCodeNode.Attributes["Result"].Value;

                if (rAction == "000")
                {
                    return true;
                }

                return false;
            }
            catch (Exception e)
            {
                System.Console.WriteLine("SMMConfirm:doXMLParse:Exception=:" + e.Message);
            }
            return false;
        }

        /// <summary>
        /// Sets no Timeout, so the HttpWebRequest default of 100 seconds applies. Returns the reply
        /// body, or null on any exception.
        /// </summary>
        public String PostText(String oContentStr)
        {
            try
            {
                // Appends the current tick count as the Action query value, so the URL changes
                // with the clock on each call.
                String rNowURL = "http://" + ServerUrl + "API/API.php?Action=" + System.DateTime.Now.Ticks.ToString();
                String rResponses;

                byte[] rSendBody = Encoding.UTF8.GetBytes(oContentStr);

                HttpWebRequest rWebRequest = (HttpWebRequest)WebRequest.Create(rNowURL);

                rWebRequest.Method = "POST";
                // Must be set before GetRequestStream. It counts UTF-8 bytes, not characters, so
                // each CJK character in the heartbeat text adds 3.
                rWebRequest.ContentLength = rSendBody.Length;
                // Set on the ServicePoint, which all requests to the same host share, not only
                // this request.
                rWebRequest.ServicePoint.ConnectionLimit = 100;

                Stream rSendStream = rWebRequest.GetRequestStream();
                rSendStream.Write(rSendBody, 0, rSendBody.Length);
                rSendStream.Close();

                using (WebResponse rResponse = rWebRequest.GetResponse())
                {
                    StreamReader rMyStreamReader = new StreamReader(rResponse.GetResponseStream(), Encoding.GetEncoding("UTF-8"));
                    rResponses = rMyStreamReader.ReadToEnd();

                    rMyStreamReader.Close();
                    rResponse.Close();

                    return rResponses;
                }
            }
            catch (Exception e)
            {
                System.Console.WriteLine("SMMConfirm:POST:Exception=:" + e.Message);
            }
            return null;
        }

        /// <summary>
        /// Same as PostText except for the timeout, which is given in seconds.
        /// </summary>
        public String RequestText(String oContentStr, int oTimeout)
        {
            try
            {
                String rNowURL = "http://" + ServerUrl + "API/API.php?Action=" + System.DateTime.Now.Ticks.ToString();
                String rResponses;

                byte[] rSendBody = Encoding.UTF8.GetBytes(oContentStr);

                HttpWebRequest rWebRequest = (HttpWebRequest)WebRequest.Create(rNowURL);

                rWebRequest.Method = "POST";
                // Converts seconds to milliseconds; for example, the 10 used by the callers above
                // becomes 10000.
                rWebRequest.Timeout = oTimeout * 1000;
                rWebRequest.ContentLength = rSendBody.Length;
                rWebRequest.ServicePoint.ConnectionLimit = 100;

                Stream rSendStream = rWebRequest.GetRequestStream();
                rSendStream.Write(rSendBody, 0, rSendBody.Length);
                rSendStream.Close();


                using (WebResponse rResponse = rWebRequest.GetResponse())
                {
                    StreamReader rMyStreamReader = new StreamReader(rResponse.GetResponseStream(), Encoding.GetEncoding("UTF-8"));
                    rResponses = rMyStreamReader.ReadToEnd();

                    rMyStreamReader.Close();
                    rResponse.Close();

                    return rResponses;
                }
            }
            catch (Exception e)
            {
                System.Console.WriteLine("SMMConfirm:POST:Exception=:" + e.Message);
            }
            return null;
        }

        /// <summary>
        /// Issues a GET for oAct under ServerUrl with the default timeout. Returns the body, or
        /// null on any exception.
        /// </summary>
        public String DownloadText(String oAct)
        {
            try
            {
                // oAct is a path appended directly to ServerUrl, followed by the tick-count query
                // value.
                String rNowURL = "http://" + ServerUrl + oAct + "?Action=" + System.DateTime.Now.Ticks.ToString();
                String rResponses;

                HttpWebRequest rWebRequest = (HttpWebRequest)WebRequest.Create(rNowURL);

                rWebRequest.Method = "GET";

                using (WebResponse rResponse = rWebRequest.GetResponse())
                {
                    StreamReader rMyStreamReader = new StreamReader(rResponse.GetResponseStream(), Encoding.GetEncoding("UTF-8"));
                    rResponses = rMyStreamReader.ReadToEnd();

                    rMyStreamReader.Close();
                    rResponse.Close();

                    return rResponses;
                }
            }
            catch (Exception e)
            {
                System.Console.WriteLine("SMMConfirm:GET:Exception=:" + e.Message);
            }
            return null;
        }

        /// <summary>
        /// Same as DownloadText, but with a timeout given in seconds.
        /// </summary>
        public String DownloadTextWithTimeout(String oAct, int oTimeout)
        {
            try
            {
                String rNowURL = "http://" + ServerUrl + oAct + "?Action=" + System.DateTime.Now.Ticks.ToString();
                String rResponses;

                HttpWebRequest rWebRequest = (HttpWebRequest)WebRequest.Create(rNowURL);
                rWebRequest.Method = "GET";
                rWebRequest.Timeout = oTimeout * 1000;

                using (WebResponse rResponse = rWebRequest.GetResponse())
                {
                    StreamReader rMyStreamReader = new StreamReader(rResponse.GetResponseStream(), Encoding.GetEncoding("UTF-8"));
                    rResponses = rMyStreamReader.ReadToEnd();

                    rMyStreamReader.Close();
                    rResponse.Close();

                    return rResponses;
                }
            }
            catch (Exception e)
            {
                System.Console.WriteLine("SMMConfirm:GET:Exception=:" + e.Message);
            }
            return null;
        }

        /// <summary>
        /// Sends one file as a multipart/form-data POST to the full url, not ServerUrl, and stores
        /// the reply's Result attribute in RegistrationId.
        /// </summary>
        public bool UploadFile(String url, String filePath, String fileName, String fieldName, String contentType)
        {
            NameValueCollection rArrayString = new NameValueCollection();
            rArrayString.Add("c_ip", "192.168.0.37");

            // Builds the boundary from the tick count in hex.
            String strBoundary = "----------" + System.DateTime.Now.Ticks.ToString("x");

            byte[] boundaryBytes = System.Text.Encoding.ASCII.GetBytes("\r\n--" + strBoundary + "\r\n");
            HttpWebRequest rWebRequest = (HttpWebRequest)HttpWebRequest.Create(url);
            rWebRequest.ContentType = "multipart/form-data; boundary=" + strBoundary;
            rWebRequest.Method = "POST";
            rWebRequest.KeepAlive = true;
            rWebRequest.Credentials = System.Net.CredentialCache.DefaultCredentials;
            // 600000 ms, a 10-minute timeout for the upload.
            rWebRequest.Timeout = 600000;

            Stream memStream = rWebRequest.GetRequestStream();
            // The body opens with a boundary line before the first part header.
            memStream.Write(boundaryBytes, 0, boundaryBytes.Length);

            string formdataTemplate = "\r\n--" + strBoundary + "\r\nContent-Disposition: form-data; name=\"{0}\";\r\n\r\n{1}";

            // fieldName becomes the part name and fileName is written as the part's text, directly
            // after the blank line that ends the header.
            string formitem = string.Format(formdataTemplate, fieldName, fileName, contentType);
            byte[] formitembytes = System.Text.Encoding.UTF8.GetBytes(formitem);
            memStream.Write(formitembytes, 0, formitembytes.Length);

            FileStream fileStream = new FileStream(filePath, FileMode.Open, FileAccess.Read);
            byte[] buffer = new byte[4096];
            int bytesRead = 0;
            // Copies the file in 4096-byte chunks straight after fileName, inside the same part.
            while ((bytesRead = fileStream.Read(buffer, 0, buffer.Length)) != 0)
            {
                memStream.Write(buffer, 0, bytesRead);
            }
            fileStream.Close();

            // The closing boundary ends with "--", which marks the end of the multipart body.
            byte[] trailer = System.Text.Encoding.ASCII.GetBytes("\r\n--" + strBoundary + "--\r\n");
            memStream.Write(trailer, 0, trailer.Length);
            // Closing the request stream completes the body; this has to happen before
            // GetResponse.
            memStream.Close();

            WebResponse rWebResponse = null;
            // Only the response phase is guarded. Errors opening the file or the request stream
            // propagate to the caller.
            try
            {
                rWebResponse = rWebRequest.GetResponse();
                Stream stream2 = rWebResponse.GetResponseStream();
                StreamReader reader2 = new StreamReader(stream2);

                XmlDocument doc;
                doc = new XmlDocument();
                doc.LoadXml(reader2.ReadToEnd());
                XmlNode node = doc.SelectSingleNode("/WISEKit5/API/Info");

                RegistrationId = node.Attributes["Result"].Value;

                if (RegistrationId == null || RegistrationId == "")
                {
                    return false;
                }

                return true;
            }
            catch (Exception exc)
            {
                Console.WriteLine("Upload Exception:" + exc.Message);
                // The response is closed here only on the failure path.
                if (rWebResponse != null)
                {
                    rWebResponse.Close();
                    rWebResponse = null;
                }
                return false;
            }
            finally
            {
                rWebRequest = null;
            }
        }
    }
}
