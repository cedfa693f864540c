/*
 * Shared base for device actions: it holds the device address, password, session key and grid row,
 * and supplies the login, logout, keep-alive and HTTP helpers the actions call. Commands are small
 * XML documents posted to /dll/wise.dll, and each query helper returns the raw reply text, or null
 * on any error, which callers treat as a connection failure. login_process stores the key from a
 * login reply in Login_PID, and later commands, the ALIVE timer and logout_process all send it.
 * HttpUploadFile posts a file as multipart data and keeps the name the device assigns in
 * Fake_name.
 */
using System;
using System.IO;
using System.Net;
using System.Text;
using System.Xml;
using System.Drawing;
using System.Threading;
using System.Collections.Specialized;
using System.Timers;

namespace WISE_Utility
{
    class action_base
    {
        public string IP;
        public string Password;
        /// <summary>
        /// Login_PID is emptied at each parsed login reply and filled only when the device grants a
        /// key; every keyed command inserts it as is.
        /// </summary>
        public string Login_PID;
        /// <summary>
        /// Fake_name is written only by HttpUploadFile, from the device's UPLOAD reply, and is null
        /// until an upload gets a reply.
        /// </summary>
        public string Fake_name;
        /// <summary>
        /// ActCheckInfo and ActFirmware wait on Block_M at the start of start and release it at the
        /// end.
        /// </summary>
        public Mutex Block_M;
        public Form1 MAIN_F;
        public int Index;
        /// <summary>
        /// Alive_T exists only between start_alive_timer and stop_alive_timer.
        /// </summary>
        System.Timers.Timer Alive_T;

        public action_base(Mutex _block_m, Form1 _main_F, int _cIndex, string _ip, string _pw)
        {
            Block_M = _block_m;
            MAIN_F = _main_F;
            Index = _cIndex;
            IP = _ip;
            Password = _pw;
        }

        public virtual void start()
        {
            
        }

        public virtual void start(int lan_id, int dhcp, string cur_ip, string cur_mask, string cur_gateway, string cur_dns, string cur_mac)
        {

        }

        public void start_alive_timer()
        {
            // Every 30000 ms the Elapsed handler runs on a thread-pool thread, alongside the
            // action's own requests, until stop_alive_timer is called.
            Alive_T = new System.Timers.Timer(30000);
            Alive_T.Elapsed += new System.Timers.ElapsedEventHandler(Alive_T_Elapsed);
            Alive_T.Enabled = true;
            
            Alive_T.Start();
        }

        public void stop_alive_timer()
        {
            try
            {
                // Does nothing when no timer exists, so calling it after a failed login or a
                // second time has no effect; errors while stopping are ignored.
                if (Alive_T != null)
                {
                    Alive_T.Stop();
                    Alive_T.Elapsed -= new System.Timers.ElapsedEventHandler(Alive_T_Elapsed);
                    Alive_T.Dispose();
                    Alive_T.Close();
                    Alive_T = null;
                }
            }
            catch
            {

            }
        }

        void Alive_T_Elapsed(object sender, ElapsedEventArgs e)
        {
            try
            {
                // Uses Do_Query, which sets no timeout and so waits up to HttpWebRequest's default
                // of 100 seconds; the reply and any failure are ignored.
                string CMD = "<ALIVE key=\"" + Login_PID + "\"/>";
                Do_Query(CMD);
            }
            catch
            {

            }
        }

        bool checkDevice()
        {
            // Asks for NAME without a key and accepts the device only when its series attribute is
            // WISE, EZ or DCGateway.
            string CMD = "<NAME/>";
            string ret = Do_Query_AddTimeout(CMD, 10);
            if (ret == null)
            {
                return false;
            }
            
            XmlDocument doc = new XmlDocument();
            doc.XmlResolver = null;
            doc.LoadXml(ret);
            XmlNode node;
            node = doc.SelectSingleNode("NAME");
            try
            {
                string device_series = node.Attributes["series"].Value;
                // A missing series attribute throws and falls through to return false, as does the
                // literal text null.
                if (device_series == "null" || (device_series.CompareTo("WISE") != 0 && device_series.CompareTo("EZ") != 0 && device_series.CompareTo("DCGateway") != 0))
                {
                    return false;
                }
                return true;
            }
            catch
            {
                
            }
            return false;
        }

        public string get_progress_now_percentage(int progress_now_step, double progress_sum_steps)
        {
            // Multiplies before dividing, rounds to two decimals, then formats with no decimals
            // and a trailing space: step 2 of 3 gives 66.67, shown as 67 %.
            return Math.Round(((100 * progress_now_step) / progress_sum_steps), 2).ToString("#0 ") + "%";
        }

        public bool login_process()
        {
            MAIN_F.step2DataGridViewUpdateRowsValue(Index, "step2_status", LanResource.Locale.GetString("MSG_LoginProcedure"), Color.Blue, true);
            // A null or empty password fails before any request is sent.
            if (Password == null || Password == "")
            {
                MAIN_F.step2DataGridViewUpdateRowsValue(Index, "step2_status", LanResource.Locale.GetString("MSG_ERROR_ConfirmPassword"), Color.Red, true);
                return false;
            }
            string CMD;
            // Escapes the password for the double-quoted pw attribute; & is replaced first so the
            // entities added after it are not escaped again, and % becomes a numeric character
            // reference.
            string Password_filtrate = Password.Replace("&", "&amp;")
                                               .Replace("<", "&lt;")
                                               .Replace(">", "&gt;")
                                               .Replace("\"", "&quot;")
                                               .Replace("'", "&apos;")
                                               .Replace("%", "&#37;");
            CMD = "<LOGIN pw=\"" + Password_filtrate + "\"/>";
            string ret = Do_Query_AddTimeout(CMD, 10);
            if (ret == null)
            {
                MAIN_F.step2DataGridViewUpdateRowsValue(Index, "step2_status", LanResource.Locale.GetString("MSG_ERROR_ConnectionError"), Color.Red, true);
                return false;
            }

            try
            {
                XmlDocument doc = new XmlDocument();
                doc.XmlResolver = null;
                doc.LoadXml(ret);
                XmlNode node = doc.SelectSingleNode("LOGIN");
                string value = node.Attributes["reply"].Value;
                // Emptied before the reply is examined so that only a key from this reply
                // survives; guest and deputy replies keep their key although login fails, which
                // lets callers log that session out.
                Login_PID = "";
                switch (value)
                {
                    case "error":
                        MAIN_F.step2DataGridViewUpdateRowsValue(Index, "step2_status", LanResource.Locale.GetString("MSG_ERROR_IncorrectPassword"), Color.Red, true);
                        break;

                    case "occupied":
                        MAIN_F.step2DataGridViewUpdateRowsValue(Index, "step2_status", LanResource.Locale.GetString("MSG_ERROR_AdminAlreadyLogin"), Color.Red, true);
                        break;

                    case "full":
                        MAIN_F.step2DataGridViewUpdateRowsValue(Index, "step2_status", LanResource.Locale.GetString("MSG_ERROR_UserOrGuestNotAllowed"), Color.Red, true);
                        break;

                    case "guest":
                        Login_PID = node.Attributes["key"].Value;
                        MAIN_F.step2DataGridViewUpdateRowsValue(Index, "step2_status", LanResource.Locale.GetString("MSG_ERROR_UserOrGuestNotAllowed"), Color.Red, true);
                        break;

                    case "deputy":
                        Login_PID = node.Attributes["key"].Value;
                        MAIN_F.step2DataGridViewUpdateRowsValue(Index, "step2_status", LanResource.Locale.GetString("MSG_ERROR_UserOrGuestNotAllowed"), Color.Red, true);
                        break;

                    case "admin":
                        // An admin key is kept only for a device whose series checkDevice accepts;
                        // otherwise the session is logged out here and login fails with the
                        // only-supported message.
                        Login_PID = node.Attributes["key"].Value;
                        if (checkDevice() == true)
                        {
                            MAIN_F.step2DataGridViewUpdateRowsValue(Index, "step2_status", LanResource.Locale.GetString("MSG_LoginSuccessfully"), Color.Blue, true);
                            return true;
                        }
                        else
                        {
                            try
                            {
                                if (Login_PID != null && Login_PID != "")
                                {
                                    logout_process();
                                }
                            }
                            catch
                            {

                            }

                            MAIN_F.step2DataGridViewUpdateRowsValue(Index, "step2_status", LanResource.Locale.GetString("MSG_ERROR_OnlySupport"), Color.Red, true);
                            return false;
                        }                        

                    default:
                        MAIN_F.step2DataGridViewUpdateRowsValue(Index, "step2_status", LanResource.Locale.GetString("MSG_ERROR_UnknownReturnValue") + value, Color.Red, true);
                        break;
                }
            }
            catch (Exception ex)
            {
                Console.WriteLine("login_process Exception:" + ex.Message);
                MAIN_F.step2DataGridViewUpdateRowsValue(Index, "step2_status", LanResource.Locale.GetString("MSG_ERROR_SystemError") + ex.Message, Color.Red, true);
            }
            // Reached after each non-admin reply and after any exception, such as a missing LOGIN
            // node or key attribute.
            return false;
        }

        public bool logout_process()
        {
            try
            {
                XmlDocument doc = new XmlDocument();
                doc.XmlResolver = null;
                string CMD = "<LOGOUT key=\"" + Login_PID + "\"/>";
                string ret = Do_Query_AddTimeout(CMD, 10);
                if (ret == null)
                {
                    return false;
                }
                doc.LoadXml(ret);
                // True only for a reply of ok; a null reply, a parse error or a missing LOGOUT
                // node all give false without throwing.
                if (doc.SelectSingleNode("LOGOUT").Attributes["reply"].Value == "ok")
                {
                    return true;
                }
                return false;
            }
            catch (Exception ex)
            {
                Console.WriteLine("logout_process Exception:" + ex.Message);
                return false;
            }
        }

        // HTTP Post connection
        public string Do_Query(string CMD)
        {
            try
            {
                // The rand value is the current tick count, so each request URL differs.
                string URL = "http://" + IP + "/dll/wise.dll?rand=" + DateTime.Now.Ticks.ToString();
                string returnValue;
                //創建請求和響應實例 建HttpWebRequest對象 
                byte[] bypost = Encoding.UTF8.GetBytes(CMD);
                System.Net.HttpWebRequest webrequestpost = (System.Net.HttpWebRequest)System.Net.WebRequest.Create(URL);
                webrequestpost.Method = "POST";
                webrequestpost.ContentLength = bypost.Length;
                // Raises the per-host connection limit of the shared ServicePoint so the alive
                // timer's posts and the action's own requests to the same device can use separate
                // connections.
                webrequestpost.ServicePoint.ConnectionLimit = 100;
                System.IO.Stream reqstream = webrequestpost.GetRequestStream();
                reqstream.Write(bypost, 0, bypost.Length);
                reqstream.Close();
                // Failures here, including HTTP error statuses that GetResponse raises as
                // WebException, are caught below and turned into null.
                using (System.Net.WebResponse response = webrequestpost.GetResponse())//接收
                {
                    System.IO.StreamReader stream = new System.IO.StreamReader(response.GetResponseStream(), Encoding.GetEncoding("utf-8"));
                    returnValue = stream.ReadToEnd();
                    stream.Close();
                    response.Close();
                    return returnValue;
                }
            }
            catch (Exception ex)
            {
                Console.WriteLine("Do_Query Exception: " + ex.Message);
                return null;
            }
        }

        // HTTP Post connection
        public string Do_Query_AddTimeout(string CMD, int timeoutSec)
        {
            try
            {
                string URL = "http://" + IP + "/dll/wise.dll?rand=" + DateTime.Now.Ticks.ToString();
                string returnValue;
                //創建請求和響應實例 建HttpWebRequest對象 
                byte[] bypost = Encoding.UTF8.GetBytes(CMD);
                System.Net.HttpWebRequest webrequestpost = (System.Net.HttpWebRequest)System.Net.WebRequest.Create(URL);
                webrequestpost.Method = "POST";
                // Converts seconds to the milliseconds HttpWebRequest expects, e.g. 10 gives
                // 10000; it bounds the wait in GetRequestStream and GetResponse.
                webrequestpost.Timeout = timeoutSec * 1000;
                webrequestpost.ContentLength = bypost.Length;
                webrequestpost.ServicePoint.ConnectionLimit = 100;
                System.IO.Stream reqstream = webrequestpost.GetRequestStream();
                reqstream.Write(bypost, 0, bypost.Length);
                reqstream.Close();
                using (System.Net.WebResponse response = webrequestpost.GetResponse())//接收
                {
                    System.IO.StreamReader stream = new System.IO.StreamReader(response.GetResponseStream(), Encoding.GetEncoding("utf-8"));
                    returnValue = stream.ReadToEnd();
                    stream.Close();
                    response.Close();
                    return returnValue;
                }
            }
            catch (Exception ex)
            {
                Console.WriteLine("Do_Query_AddTimeout Exception:" + ex.Message);
                return null;
            }
        }

        // HTTP Get connection
        public string Do_Query_Get(string url)
        {
            try
            {
                //創建請求和響應實例 建HttpWebRequest對象 
                System.Net.HttpWebRequest webrequestpost = (System.Net.HttpWebRequest)System.Net.WebRequest.Create("http://" + IP + url + "?rand=" + DateTime.Now.Ticks.ToString());
                webrequestpost.Method = "GET";

                // Return value
                String returnValue;
                using (System.Net.WebResponse response = webrequestpost.GetResponse())//接收
                {
                    System.IO.StreamReader stream = new System.IO.StreamReader(response.GetResponseStream(), Encoding.GetEncoding("utf-8"));
                    returnValue = stream.ReadToEnd();
                    stream.Close();
                    response.Close();
                    return returnValue;
                }
            }
            catch (Exception ex)
            {
                Console.WriteLine("Do_Query_Get Exception:" + ex.Message);
                return null;
            }
        }

        // HTTP Get connection
        public string Do_Query_Get_AddTimeout(string url, int timeoutSec)
        {
            try
            {
                //創建請求和響應實例 建HttpWebRequest對象 
                System.Net.HttpWebRequest webrequestpost = (System.Net.HttpWebRequest)System.Net.WebRequest.Create("http://" + IP + url + "?rand=" + DateTime.Now.Ticks.ToString());
                webrequestpost.Method = "GET";
                webrequestpost.Timeout = timeoutSec * 1000;

                // Return value
                String returnValue;
                using (System.Net.WebResponse response = webrequestpost.GetResponse())//接收
                {
                    System.IO.StreamReader stream = new System.IO.StreamReader(response.GetResponseStream(), Encoding.GetEncoding("utf-8"));
                    returnValue = stream.ReadToEnd();
                    stream.Close();
                    response.Close();
                    return returnValue;
                }
            }
            catch (Exception ex)
            {
                Console.WriteLine("Do_Query_Get Exception:" + ex.Message);
                return null;
            }
        }

        // HTTP Post file
        public bool HttpUploadFile(string url, string file_path, string File_name, string paramName, string contentType)
        {
            NameValueCollection nvc = new NameValueCollection();
            nvc.Add("FileName", "name");
            // The boundary is a run of dashes plus the tick count in hex; each part opens with two
            // more dashes and the body closes with the boundary followed by two dashes.
            string boundary = "---------------------------" + DateTime.Now.Ticks.ToString("x");
            byte[] boundarybytes = System.Text.Encoding.ASCII.GetBytes("--" + boundary + "\r\n");
            System.Net.HttpWebRequest wr = (System.Net.HttpWebRequest)System.Net.WebRequest.Create(url);
            wr.ContentType = "multipart/form-data; boundary=" + boundary;
            wr.Method = "POST";
            wr.KeepAlive = true;
            wr.Credentials = System.Net.CredentialCache.DefaultCredentials;
            // Allows 600000 ms, ten minutes, for the upload request.
            wr.Timeout = 600000;
            // Errors up to the end of the body, such as a missing local file or an unreachable
            // device, are outside the try and reach the caller as exceptions.
            System.IO.Stream rs = wr.GetRequestStream();
            rs.Write(boundarybytes, 0, boundarybytes.Length);
            string formitem = string.Format(
            "Content-Disposition: form-data; name=\"{0}\"; filename=\"{1}\"\r\nContent-Type: {2}\r\n\r\n",
            paramName, File_name, contentType);
            byte[] formitembytes = System.Text.Encoding.UTF8.GetBytes(formitem);
            rs.Write(formitembytes, 0, formitembytes.Length);

            using (FileStream fileStream = new FileStream(file_path, FileMode.Open, FileAccess.Read))
            {
                byte[] buffer = new byte[4096];
                int bytesRead = 0;
                // Copies the file in 4096-byte chunks until Read returns 0; a zero-byte file sends
                // an empty part.
                while ((bytesRead = fileStream.Read(buffer, 0, buffer.Length)) != 0)
                {
                    rs.Write(buffer, 0, bytesRead);
                }
                fileStream.Close();
            }

            byte[] trailer = System.Text.Encoding.ASCII.GetBytes("\r\n--" + boundary + "--\r\n");
            rs.Write(trailer, 0, trailer.Length);
            rs.Close();

            System.Net.WebResponse wresp = null;
            try
            {
                // The reply is an UPLOAD element whose filename attribute names the stored file
                // for later commands; a missing node or attribute throws and the method returns
                // false.
                wresp = wr.GetResponse();
                System.IO.Stream stream2 = wresp.GetResponseStream();
                System.IO.StreamReader reader2 = new System.IO.StreamReader(stream2);

                // Get upload file name
                string retProduct = reader2.ReadToEnd();
                XmlDocument doc = new XmlDocument();
                doc.XmlResolver = null;
                doc.LoadXml(retProduct);
                XmlNode node;
                node = doc.SelectSingleNode("UPLOAD");
                Fake_name = node.Attributes["filename"].Value;
                // An empty filename counts as a failed upload.
                if (Fake_name == null || Fake_name == "")
                {
                    return false;
                }
                return true;
            }
            catch (Exception ex)
            {
                Console.WriteLine("HttpUploadFile Exception:" + ex.Message);
                if (wresp != null)
                {
                    wresp.Close();
                    wresp = null;
                }
                return false;
            }
            finally
            {
                wr = null;
            }
        }
    }
}
