/*
 * Uploads a rule file from the PC to one WISE device over HTTP and walks the device through a
 * multi-step rule import, reporting progress and status in one row of the main form's step 2 grid.
 * start holds Block_M, logs in, uploads the file, then calls Import_Rule_Step1, Import_Rule_Step2,
 * Update_Rule and Alive_Check in that order, each only if the one before returned true. Step 1
 * fills the item_ fields from the device's list of sections in the file and the user's ticks on
 * ImportForm. Step 2 turns those fields into a selection command and keeps the rule the device
 * returns in Src_Rule, which Update_Rule sends back. Alive_Check then polls until the device
 * reports the outcome, and every request carries the session key Login_PID.
 */
using System;
using System.IO;

using System.Xml;

namespace WISE_Utility
{
    /// <summary>
    /// One instance handles one device row, identified by Index; the item_ and certificate fields
    /// are filled during a run and never reset, so each run needs a fresh instance.
    /// </summary>
    class ActRulePcExport : action_base
    {
        /// <summary>
        /// Local path of the rule file passed to HttpUploadFile; File_name is both the upload name
        /// and the file attribute of RULE_IMPORT.
        /// </summary>
        private string Full_Path;
        private string File_name;
        /// <summary>
        /// Password of the rule file, sent XML-escaped in the RULE_IMPORT command.
        /// </summary>
        private string File_pw;

        /// <summary>
        /// Text of the last import command; Import_Rule_Step1 sets it and Import_Rule_Step2
        /// overwrites it with the serialized RULE_IMPORT_ITEMS document.
        /// </summary>
        private string Import_CMD;
        
        /// <summary>
        /// Rule document returned by the device in Import_Rule_Step2; Update_Rule stamps the
        /// current key on it and sends it back, so it must be set before Update_Rule runs.
        /// </summary>
        private XmlDocument Src_Rule;

        /// <summary>
        /// Name of the certificate file, set only after it uploads successfully; while null,
        /// Import_Rule_Step2 leaves out the certificates attribute.
        /// </summary>
        private string item_certFilename;

        /// <summary>
        /// Stays -1 until the device answers RULE_IMPORT with ok; then 1 or 0 from the form's
        /// select-all tick.
        /// </summary>
        private int item_selectAll = -1;
        /// <summary>
        /// For each section flag below, -1 means the device's items list did not name that section,
        /// so Import_Rule_Step2 omits its attribute; 1 or 0 copies the user's tick for it.
        /// </summary>
        private int item_name = -1;
        private int item_network = -1;
        private int item_account = -1;
        private int item_server = -1;
        private int item_snmp = -1;
        private int item_vpn = -1;
        private int item_ddns = -1;
        private int item_iotstar = -1;
        /// <summary>
        /// Only stores the file details; the base constructor takes the shared mutex and connection
        /// data, and no network work happens until start.
        /// </summary>
        public ActRulePcExport(System.Threading.Mutex _block_m, Form1 _main_F, int _cIndex, string _ip, string _pw, string _full_path, string _file_name, string _file_pw) : base(_block_m, _main_F, _cIndex, _ip, _pw)
        {
            Full_Path = _full_path;
            File_name = _file_name;
            File_pw = _file_pw;
        }
        public override void start()
        {
            // Six progress points: 1 after login, 2 after the upload, 3 to 5 after each import
            // step, and 6 at the end whether or not earlier steps succeeded.
            double max_progress_step = 6;

            try
            {

                // Everything up to the final ReleaseMutex runs while holding Block_M, so runs
                // sharing this mutex go one at a time.
                Block_M.WaitOne();

                // If login fails, the rest of the try block is skipped; the cleanup after the
                // catch still runs.
                if (login_process())
                {
                    start_alive_timer();

                    MAIN_F.step2DataGridViewUpdateRowsValue(Index, "step2_progress", get_progress_now_percentage(1, max_progress_step), System.Drawing.Color.Black, false);
                    MAIN_F.step2DataGridViewUpdateRowsValue(Index, "step2_status", WISE_Utility.LanResource.Locale.GetString("MSG_UpdatingProcedure"), System.Drawing.Color.Blue, true);

                    // The rand value from the current tick count gives each upload request a
                    // different URL.
                    string http_URL = "http://" + IP + "/dll/upload.dll?rand=" + System.DateTime.Now.Ticks.ToString();
                    if (HttpUploadFile(http_URL, Full_Path, File_name, "file", "application/octet-stream") == true)
                    {
                        MAIN_F.step2DataGridViewUpdateRowsValue(Index, "step2_progress", get_progress_now_percentage(2, max_progress_step), System.Drawing.Color.Black, false);

                        // Exceptions from the XML steps land here, such as a malformed reply or a
                        // missing node or attribute, which gives a NullReferenceException. The row
                        // then shows a system error with the message, and control still reaches
                        // logout and the mutex release.
                        try
                        {
                            if (Import_Rule_Step1())
                            {
                                MAIN_F.step2DataGridViewUpdateRowsValue(Index, "step2_progress", get_progress_now_percentage(3, max_progress_step), System.Drawing.Color.Black, false);
                                if (Import_Rule_Step2())
                                {
                                    MAIN_F.step2DataGridViewUpdateRowsValue(Index, "step2_progress", get_progress_now_percentage(4, max_progress_step), System.Drawing.Color.Black, false);
                                    if (Update_Rule())
                                    {
                                        MAIN_F.step2DataGridViewUpdateRowsValue(Index, "step2_progress", get_progress_now_percentage(5, max_progress_step), System.Drawing.Color.Black, false);
                                        // The result of Alive_Check is not used here; it writes
                                        // its own success or failure status to the row.
                                        Alive_Check();
                                    }
                                }
                            }
                            
                        }
                        catch (Exception e)
                        {
                            MAIN_F.step2DataGridViewUpdateRowsValue(Index, "step2_status", WISE_Utility.LanResource.Locale.GetString("MSG_ERROR_SystemError") + e.Message, System.Drawing.Color.Red, true);
                        }

                    }
                    else
                    {
                        MAIN_F.step2DataGridViewUpdateRowsValue(Index, "step2_status", WISE_Utility.LanResource.Locale.GetString("MSG_ERROR_UpdateRuleFailed"), System.Drawing.Color.Red, true);
                    }

                   
                }

                

               
            }
            catch (Exception e)
            {
                // Catches failures from login, the timer start or the upload, which the inner
                // catch does not cover.
                Console.WriteLine("ActRulePcExport start Exception:" + e.Message);
                MAIN_F.step2DataGridViewUpdateRowsValue(Index, "step2_status", WISE_Utility.LanResource.Locale.GetString("MSG_ERROR_SystemError") + e.Message, System.Drawing.Color.Red, true);
            }

           

            

            // Logs out whenever a session key exists, including after a failed step, so the device
            // session is closed on every path past login.
            if (Login_PID != null && Login_PID != "")
            {
                logout_process();
            }

            MAIN_F.step2DataGridViewUpdateRowsValue(Index, "step2_progress", get_progress_now_percentage(6, max_progress_step), System.Drawing.Color.Black, false);

            stop_alive_timer();

            // A Mutex must be released by the thread that acquired it, so this has to stay in the
            // same method that called WaitOne.
            Block_M.ReleaseMutex();

        }
        /// <summary>
        /// Asks the device to open the uploaded file and reads the device's list of sections in it.
        /// It records the user's choice for each listed section and uploads the certificate file
        /// when a listed section needs one. It returns false with a status message on any refusal.
        /// </summary>
        private Boolean Import_Rule_Step1()
        {
            //tell wise to import rule
            Import_CMD = "<RULE_IMPORT key=\"" + Login_PID + "\" file=\"" + System.Security.SecurityElement.Escape(File_name) + "\" password=\"" + System.Security.SecurityElement.Escape(File_pw) + "\"/>";
            // A null reply is treated as a lost connection.
            string NetResponse = Do_Query_AddTimeout(Import_CMD, 10);
            if (NetResponse == null)
            {
                MAIN_F.step2DataGridViewUpdateRowsValue(Index, "step2_status", WISE_Utility.LanResource.Locale.GetString("MSG_ERROR_ConnectionError"), System.Drawing.Color.Red, true);
                return false;
            }
            else
            {
                XmlDocument NetResponse_XmlDoc = new XmlDocument();
                NetResponse_XmlDoc.LoadXml(NetResponse);
                // Matches only a root element named RULE_IMPORT; if the reply has another root,
                // the node is null and the next line throws into start's inner catch.
                XmlNode Rule_Import_node = NetResponse_XmlDoc.SelectSingleNode("RULE_IMPORT");
                string reply_att = Rule_Import_node.Attributes["reply"].Value;
                switch (reply_att)
                {
                    // Only ok breaks out of the switch; every other reply returns false, so the
                    // items parsing below runs only after ok.
                    case "ok":
                        if (MAIN_F.ImportForm.item_selectAll == true)
                            item_selectAll = 1;
                        else
                            item_selectAll = 0;
                        break;
                    case "error":
                        MAIN_F.step2DataGridViewUpdateRowsValue(Index, "step2_status", WISE_Utility.LanResource.Locale.GetString("MSG_ERROR_FileUploadFailed"), System.Drawing.Color.Red, true);
                        return false;
                    case "password_error":
                        MAIN_F.step2DataGridViewUpdateRowsValue(Index, "step2_status", WISE_Utility.LanResource.Locale.GetString("MSG_ERROR_FileUploadFailed_PasswordIncorrect"), System.Drawing.Color.Red, true);
                        return false;
                    case "module_error":
                        MAIN_F.step2DataGridViewUpdateRowsValue(Index, "step2_status", WISE_Utility.LanResource.Locale.GetString("MSG_ERROR_FileUploadFailed_ModelError"), System.Drawing.Color.Red, true);
                        return false;
                    case "version_error":
                        MAIN_F.step2DataGridViewUpdateRowsValue(Index, "step2_status", WISE_Utility.LanResource.Locale.GetString("MSG_ERROR_FileUploadFailed_VersionError"), System.Drawing.Color.Red, true);
                        return false;
                    default:
                        MAIN_F.step2DataGridViewUpdateRowsValue(Index, "step2_status", WISE_Utility.LanResource.Locale.GetString("MSG_ERROR_UnknownReturnValue") + NetResponse, System.Drawing.Color.Red, true);
                        return false;


                }

                // The items attribute is a comma list, e.g. "name,vpn,openvpn" gives three
                // entries. Entries matching no case are ignored, and an empty attribute gives one
                // empty entry that matches nothing.
                string[] Update_Items = (Rule_Import_node.Attributes["items"].Value).Split(',');

                //send certificates if rule includes openvpn, aws or server
                bool UploadCertificates = false;
                string http_URL = "http://" + IP + "/dll/upload.dll?rand=" + System.DateTime.Now.Ticks.ToString();


                foreach (string itm in Update_Items)
                {
                    switch (itm)
                    {
                        // Each plain section copies its form tick into its field; sections the
                        // device did not list keep -1.
                        case "name":
                            if (MAIN_F.ImportForm.item_name)
                                item_name = 1;
                            else
                                item_name = 0;
                            break;
                        case "network":
                            if (MAIN_F.ImportForm.item_network)
                                item_network = 1;
                            else
                                item_network = 0;
                            break;
                        case "account":
                            if (MAIN_F.ImportForm.item_account)
                                item_account = 1;
                            else
                                item_account = 0;
                            break;
                        case "server":
                            if (MAIN_F.ImportForm.item_server)
                                item_server = 1;
                            else
                                item_server = 0;
                            break;
                        case "snmp":
                            if (MAIN_F.ImportForm.item_snmp)
                                item_snmp = 1;
                            else
                                item_snmp = 0;
                            break;
                        case "vpn":
                            if (MAIN_F.ImportForm.item_vpn)
                                item_vpn = 1;
                            else
                                item_vpn = 0;
                            break;
                        case "ddns":
                            if (MAIN_F.ImportForm.item_ddns)
                                item_ddns = 1;
                            else
                                item_ddns = 0;
                            break;
                        case "iotstar":
                            if (MAIN_F.ImportForm.item_iotstar)
                                item_iotstar = 1;
                            else
                                item_iotstar = 0;
                            break;

                        // The certificates section needs a certificate file only when the server
                        // section or select-all is ticked; otherwise it is skipped without an
                        // error.
                        case "certificates":

                            if (MAIN_F.ImportForm.item_server || MAIN_F.ImportForm.item_selectAll)
                            {
                                // If the section is needed but the certificate option is not
                                // ticked, the import stops with a request to pick a certificate
                                // file.
                                if (MAIN_F.ImportForm.item_certificates)
                                {
                                    
                                    // Uploads only if no certificate has been sent yet; a second
                                    // section needing the certificate reuses the first upload.
                                    if(string.IsNullOrEmpty(item_certFilename) && !UploadCertificates)
                                    {
                                        if (HttpUploadFile(http_URL, MAIN_F.ImportForm.cert_fullPath, MAIN_F.ImportForm.cert_fileName, "file", "application/octet-stream") == true)
                                        {                                    
                                            // Storing the name here is what makes
                                            // Import_Rule_Step2 add the certificates attribute.
                                            item_certFilename = MAIN_F.ImportForm.cert_fileName;
                                            UploadCertificates = true;
                                        }
                                        else
                                        {
                                            MAIN_F.step2DataGridViewUpdateRowsValue(Index, "step2_status", WISE_Utility.LanResource.Locale.GetString("MSG_ERROR_FileUploadFailed"), System.Drawing.Color.Red, true);
                                            return false;
                                        }                                   
                                    }                                    
                                    
                                    
                                }
                                else
                                {
                                    MAIN_F.step2DataGridViewUpdateRowsValue(Index, "step2_status", WISE_Utility.LanResource.Locale.GetString("MSG_ERROR_FileUploadFailed_selectCertificateFileToUpload"), System.Drawing.Color.Red, true);
                                    return false;
                                }
                            }
                            break;

                        // Same certificate handling as above, gated by the vpn tick or select-all
                        // instead of the server tick.
                        case "openvpn":
                            if (MAIN_F.ImportForm.item_vpn || MAIN_F.ImportForm.item_selectAll)
                            {
                                if (MAIN_F.ImportForm.item_certificates)
                                {          
                                    if(string.IsNullOrEmpty(item_certFilename) && !UploadCertificates)
                                    {
                                        if (HttpUploadFile(http_URL, MAIN_F.ImportForm.cert_fullPath, MAIN_F.ImportForm.cert_fileName, "file", "application/octet-stream") == true)
                                        {                                    
                                            item_certFilename = MAIN_F.ImportForm.cert_fileName;
                                            UploadCertificates = true;
                                        }
                                        else
                                        {
                                            MAIN_F.step2DataGridViewUpdateRowsValue(Index, "step2_status", WISE_Utility.LanResource.Locale.GetString("MSG_ERROR_FileUploadFailed"), System.Drawing.Color.Red, true);
                                            return false;
                                        }                                   
                                    }                                    
                                    
                                    
                                }
                                else
                                {
                                    MAIN_F.step2DataGridViewUpdateRowsValue(Index, "step2_status", WISE_Utility.LanResource.Locale.GetString("MSG_ERROR_FileUploadFailed_selectCertificateFileToUpload"), System.Drawing.Color.Red, true);
                                    return false;
                                }
                            }
                            break;
                        // Unlike the two cases above, aws has no section gate: any file whose
                        // items list aws requires the certificate option to be ticked.
                        case "aws":
                            if (MAIN_F.ImportForm.item_certificates)
                            {                               
                                if(string.IsNullOrEmpty(item_certFilename) && !UploadCertificates)
                                {
                                    if (HttpUploadFile(http_URL, MAIN_F.ImportForm.cert_fullPath, MAIN_F.ImportForm.cert_fileName, "file", "application/octet-stream") == true)
                                    {                                    
                                        item_certFilename = MAIN_F.ImportForm.cert_fileName;
                                        UploadCertificates = true;
                                    }
                                    else
                                    {
                                        MAIN_F.step2DataGridViewUpdateRowsValue(Index, "step2_status", WISE_Utility.LanResource.Locale.GetString("MSG_ERROR_FileUploadFailed"), System.Drawing.Color.Red, true);
                                        return false;
                                    }                                   
                                }                                    
                                    
                                    
                            }
                            else
                            {
                                MAIN_F.step2DataGridViewUpdateRowsValue(Index, "step2_status", WISE_Utility.LanResource.Locale.GetString("MSG_ERROR_FileUploadFailed_selectCertificateFileToUpload"), System.Drawing.Color.Red, true);
                                return false;
                            }
                            break;
                    }
                }




                
            }
            // Reached only after an ok reply and a loop that hit no certificate failure.
            return true;
        }
        /// <summary>
        /// Tells the device which sections to import and receives the rule document built from
        /// them. The command carries all=1 alone, or all=0 plus one attribute per listed section.
        /// On ok, the returned rule is stored in Src_Rule.
        /// </summary>
        private Boolean Import_Rule_Step2()
        {
            XmlDocument post_Import_CMD = new XmlDocument();
            XmlElement NewElement_ITEMS = post_Import_CMD.CreateElement("RULE_IMPORT_ITEMS");
            NewElement_ITEMS.SetAttribute("key", Login_PID);
            // With all=1, the section attributes are left out because every section is imported.
            if (item_selectAll == 1)
                NewElement_ITEMS.SetAttribute("all", "1");
            else
            {
                NewElement_ITEMS.SetAttribute("all", "0");
                // Example: items "name,vpn" with only name ticked gives all="0" name="1" vpn="0",
                // and no other section attributes.
                if (item_name != -1)
                    NewElement_ITEMS.SetAttribute("name", item_name.ToString());
                if (item_network != -1)
                    NewElement_ITEMS.SetAttribute("network", item_network.ToString());
                if (item_account != -1)
                    NewElement_ITEMS.SetAttribute("account", item_account.ToString());
                if (item_server != -1)
                    NewElement_ITEMS.SetAttribute("server", item_server.ToString());
                if (item_snmp != -1)
                    NewElement_ITEMS.SetAttribute("snmp", item_snmp.ToString());
                if (item_vpn != -1)
                    NewElement_ITEMS.SetAttribute("vpn", item_vpn.ToString());
                if (item_ddns != -1)
                    NewElement_ITEMS.SetAttribute("ddns", item_ddns.ToString());
                if (item_iotstar != -1)
                    NewElement_ITEMS.SetAttribute("iotstar", item_iotstar.ToString());


            }
            // Sends the certificate file name when the certificate option is ticked and a listed
            // item triggered its upload; item_certFilename is still null otherwise.
            if (MAIN_F.ImportForm.item_certificates && item_certFilename != null)
                NewElement_ITEMS.SetAttribute("certificates", item_certFilename);


            post_Import_CMD.AppendChild(NewElement_ITEMS);


            // Serializes the built document into a string so it can go through the same text query
            // call as the other commands.
            using (StringWriter sw = new StringWriter())
            {
                using (XmlWriter tw = XmlWriter.Create(sw))
                {
                    post_Import_CMD.WriteTo(tw);
                    tw.Flush();
                    Import_CMD = sw.GetStringBuilder().ToString();
                }
            }

          
            //do query and get response from wise
            string NetResponse = Do_Query_AddTimeout(Import_CMD, 10);
            // A null reply is treated as a lost connection.
            if (NetResponse == null)
            {
                MAIN_F.step2DataGridViewUpdateRowsValue(Index, "step2_status", WISE_Utility.LanResource.Locale.GetString("MSG_ERROR_ConnectionError"), System.Drawing.Color.Red, true);
                return false;
            }
            else
            {
                XmlDocument NetResponse_XmlDoc = new XmlDocument();
                NetResponse_XmlDoc.LoadXml(NetResponse);

                // The reply root must be RULE_IMPORT_ITEMS; otherwise the node is null and reading
                // reply throws.
                XmlNode Rule_Import_node = NetResponse_XmlDoc.SelectSingleNode("RULE_IMPORT_ITEMS");
                string reply_att = Rule_Import_node.Attributes["reply"].Value;
                switch (reply_att)
                {
                    case "ok":


                        // Takes the inner XML of the reply's last top-level node; it must hold
                        // exactly one root element, or LoadXml throws into start's inner catch.
                        string NetResponse_rule = NetResponse_XmlDoc.LastChild.InnerXml;
                        XmlDocument Src_Rule_tmp = new XmlDocument();
                        Src_Rule_tmp.LoadXml(NetResponse_rule);
                        // Src_Rule is assigned only after the rule parses, so a failed parse
                        // leaves it unchanged.
                        Src_Rule = Src_Rule_tmp;
                        break;
                    case "error":
                        MAIN_F.step2DataGridViewUpdateRowsValue(Index, "step2_status", WISE_Utility.LanResource.Locale.GetString("MSG_ERROR_UpdateRuleFailed"), System.Drawing.Color.Red, true);
                        return false;
                    default:
                        MAIN_F.step2DataGridViewUpdateRowsValue(Index, "step2_status", WISE_Utility.LanResource.Locale.GetString("MSG_ERROR_UnknownReturnValue") + NetResponse, System.Drawing.Color.Red, true);
                        return false;
                }
            }
            return true;


            
        }
        /// <summary>
        /// Sends the stored rule back to the device under the current session and maps the device's
        /// reply to success or a status message.
        /// </summary>
        private Boolean Update_Rule()
        {

            // Uses the first child node of the document; if anything precedes the WISE element,
            // such as a declaration or comment, the check fails and the update is refused.
            XmlNode my_WISE_Node = Src_Rule.ChildNodes[0];
            if(my_WISE_Node.Name =="WISE")
            {
                ((XmlElement)my_WISE_Node).SetAttribute("key", Login_PID);            
            }
            else
            {
                MAIN_F.step2DataGridViewUpdateRowsValue(Index, "step2_status", WISE_Utility.LanResource.Locale.GetString("MSG_ERROR_UpdateRuleFailed"), System.Drawing.Color.Red, true);
                return false;
            }

            // The whole rule document text, now carrying the current key, is the command itself.
            string NetResponse = Do_Query_AddTimeout(Src_Rule.InnerXml, 10);
            if (NetResponse == null)
            {
                MAIN_F.step2DataGridViewUpdateRowsValue(Index, "step2_status", WISE_Utility.LanResource.Locale.GetString("MSG_ERROR_ConnectionError"), System.Drawing.Color.Red, true);
                return false;
            }
            else
            {
                XmlDocument NetResponse_XmlDoc = new XmlDocument();
                NetResponse_XmlDoc.LoadXml(NetResponse);

                XmlNode reply_node = NetResponse_XmlDoc.SelectSingleNode("WISE");
                string reply_att = reply_node.Attributes["reply"].Value;


                switch (reply_att)
                {
                    // Both waiting and ok count as accepted; the final result is learned later
                    // through Alive_Check.
                    case "waiting":
                        break;
                    case "ok":
                        
                        break;
                    case "error":
                        
                        MAIN_F.step2DataGridViewUpdateRowsValue(Index, "step2_status", WISE_Utility.LanResource.Locale.GetString("MSG_ERROR_UpdateRuleFailed"), System.Drawing.Color.Red, true);
                        return false;
                    // kick means the session key is no longer valid, reported as an expired login.
                    case "kick":
                        MAIN_F.step2DataGridViewUpdateRowsValue(Index, "step2_status", WISE_Utility.LanResource.Locale.GetString("MSG_ERROR_LoginExpired"), System.Drawing.Color.Red, true);
                        return false;

                    default:
                        MAIN_F.step2DataGridViewUpdateRowsValue(Index, "step2_status", WISE_Utility.LanResource.Locale.GetString("MSG_ERROR_UnknownReturnValue") + NetResponse, System.Drawing.Color.Red, true);
                        return false;

                        


                }
            }
            return true;


           
        }
        /// <summary>
        /// Polls the device with ALIVE until it reports the import finished. It returns true on ok,
        /// and false on kick, an unknown reply or too many lost replies.
        /// </summary>
        private Boolean Alive_Check()
        {
            int Error_Count = 0;
            // Waits 10 seconds before the first poll.
            System.Threading.Thread.Sleep(10000);
            while (true)
            {
                // Rebuilt on every pass, with the same key each time.
                string Import_Alive_CMD = "<ALIVE key=\"" + Login_PID + "\"/>";
                string NetResponse = Do_Query_AddTimeout(Import_Alive_CMD, 10);
                if (NetResponse == null)
                {
                    // Error_Count is never reset, so lost replies add up over the whole wait. With
                    // a limit of 12, the first 13 null replies each add one and sleep 5 seconds,
                    // and the 14th ends the wait with a connection error.
                    if (Error_Count > 12)
                    {
                        MAIN_F.step2DataGridViewUpdateRowsValue(Index, "step2_status", WISE_Utility.LanResource.Locale.GetString("MSG_ERROR_ConnectionError"), System.Drawing.Color.Red, true);
                        return false;
                    }
                    else
                    {
                        Error_Count++;
                        System.Threading.Thread.Sleep(5000);
                    }
                }
                else
                {
                    XmlDocument NetResponse_XmlDoc = new XmlDocument();
                    NetResponse_XmlDoc.LoadXml(NetResponse);

                    XmlNode reply_node = NetResponse_XmlDoc.SelectSingleNode("ALIVE");
                    string reply_att = reply_node.Attributes["reply"].Value;

                    switch (reply_att)
                    {
                        // There is no cap on wait replies; the loop runs until some other reply or
                        // the null-reply limit ends it.
                        case "wait":
                            System.Threading.Thread.Sleep(5000);
                            break;
                        // The only path that reports success to the row.
                        case "ok":
                            MAIN_F.step2DataGridViewUpdateRowsValue(Index, "step2_status", WISE_Utility.LanResource.Locale.GetString("MSG_UpdateRuleSuccessfully"), System.Drawing.Color.Blue, true);
                            return true;
                        case "kick":
                            MAIN_F.step2DataGridViewUpdateRowsValue(Index, "step2_status", WISE_Utility.LanResource.Locale.GetString("MSG_ERROR_LoginExpired"), System.Drawing.Color.Red, true);
                            return false;
                        default:
                            MAIN_F.step2DataGridViewUpdateRowsValue(Index, "step2_status", WISE_Utility.LanResource.Locale.GetString("MSG_ERROR_UnknownReturnValue") + NetResponse, System.Drawing.Color.Red, true);
                            return false;

                    }
                }
            }
        }
    }
}
