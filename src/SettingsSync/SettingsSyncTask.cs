/*
 * Runs a settings import for one device as a chain of XML requests to a server and reports each
 * step's progress and errors into one row of the main form's step-2 grid. ResetState holds
 * SingleInstanceMutex for the whole run. It activates the license, starts a heartbeat and logs in.
 * It then calls Step2ConvertImportData, Step3ModifyDevice, Step4ModifyUploadSettingFile and
 * Step5WaitForCompletion in that order, and each runs only if the previous one returned true. The
 * steps pass state through fields: Step2 sets the modify flags and the certificate name, Step3
 * reads them and stores the returned settings document, and Step4 sends that document back. Every
 * request carries ResponseToken, and each reply's status attribute selects the branch taken.
 */
using System;
using System.IO;
using System.Xml;
using System.Text;
using System.Threading;

namespace SettingsSync
{
    /// <summary>
    /// Derives from LicenseClient.LicenseActivator and passes the mutex, form, sequence, DNS server
    /// and IP to its constructor; MainForm, RowIndex, ServerUrl, ResponseToken, RequestText,
    /// UploadFile and the heartbeat methods used below are not declared in this class.
    /// </summary>
    class SettingsSyncTask : LicenseClient.LicenseActivator
    {

        /// <summary>
        /// Both credentials come from the constructor; ResetState uploads them at login, and Step2
        /// also embeds _password in its request XML.
        /// </summary>
        string _account; //account
        string _password; //password
        /// <summary>
        /// Import value from the constructor, placed into Step2's request between the password and
        /// the closing text.
        /// </summary>
        string _importValue;
        /// <summary>
        /// Holds the most recent request body; Step2 and Step3 each overwrite it before sending, so
        /// its value depends on how far the run got.
        /// </summary>
        string _requestXml; //Xml String
        /// <summary>
        /// Settings document taken from Step3's success reply; it is null until then, and Step4
        /// stamps the token onto its root and sends it back.
        /// </summary>
        XmlDocument _settingDocument; //Xml Document

        /// <summary>
        /// The eight modify flags are tri-state: -1 means the server's item list in Step2 never
        /// named the item, 1 means named and ticked in the import form, 0 means named but unticked;
        /// Step3 sends only flags that are not -1.
        /// </summary>
        int _modifyName; // modify device name
        int _modifyNetwork; // modify device network
        int _modifyAccount; // modify device account
        int _modifyServer; // modify device server address
        int _modifySnmp; // modify device snmp
        int _modifyVpn; // modify device vpn
        int _modifyDdns; // modify device ddns
        int _modifyIotStar; // modify device iOT Star
        /// <summary>
        /// Set by Step2 from the import form's select-all box, 1 if ticked and 0 if not; while it
        /// is 1, Step3 leaves out every per-item flag.
        /// </summary>
        int _updateAll; // update all
        /// <summary>
        /// Set only after a successful certificate upload in Step2, so it stays null when no upload
        /// happened; Step3 adds it to the request when it is non-null and the certificates box is
        /// ticked.
        /// </summary>
        string _certFileName; // cert fileName

        /// <summary>
        /// Stores the credentials and import value and starts every flag at -1, so a flag the
        /// server never lists is left out of Step3's request; _certFileName starts null.
        /// </summary>
        [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
        public SettingsSyncTask(Mutex mutexObj, WISE_Utility.Form1 frmMain, int seq, string dnsServer, string ip, string account, string pwd, string importValue)
            : base(mutexObj, frmMain, seq, dnsServer, ip)
        {

            this._modifyName = -1;
            this._modifyNetwork = -1;
            this._modifyAccount = -1;
            this._modifyServer = -1;
            this._modifySnmp = -1;
            this._modifyVpn = -1;
            this._modifyDdns = -1;
            this._modifyIotStar = -1;
            this._updateAll = -1;
            this._account = account;
            this._password = pwd;
            this._importValue = importValue;
        }

        [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
        override public void ResetState()
        {

            // Total step count for FormatPercent: step 1 is reported after activation, 2 after
            // login, 3 to 5 after Steps 2 to 4, and 6 at the end on every path.
            int i = 6;
            try
            {
                // Blocks until the shared mutex is free, so runs sharing it proceed one at a time;
                // the release is the last statement of the method.
                SingleInstanceMutex.WaitOne();

                // When activation returns false, the rest of the try is skipped and control goes
                // to the closing block, which still reports step 6 and releases the mutex.
                if (ActivateLicense())
                {
                    // The heartbeat runs through every later step and is stopped just before the
                    // mutex is released.
                    StartHeartbeat();

                    MainForm.step2DataGridViewUpdateRowsValue(this.RowIndex, App.Resources.StringDecoder.DecryptString(11880), FormatPercent(1, i), System.Drawing.Color.Black, false);
                    MainForm.step2DataGridViewUpdateRowsValue(this.RowIndex, App.Resources.StringDecoder.DecryptString(11912), WISE_Utility.LanResource.Locale.GetString(App.Resources.StringDecoder.DecryptString(11940)), System.Drawing.Color.Blue, true);
                    // Appending the current tick count makes the URL differ between calls made at
                    // different instants.
                    string loginUrl = App.Resources.StringDecoder.DecryptString(11986) + this.ServerUrl + App.Resources.StringDecoder.DecryptString(12004) + System.DateTime.Now.Ticks.ToString();
                    // Login is an UploadFile call carrying the account and password; on false,
                    // none of the steps run and a red login message is written instead.
                    if (UploadFile(loginUrl, _account, _password, App.Resources.StringDecoder.DecryptString(12050), App.Resources.StringDecoder.DecryptString(12062)))
                    {

                        MainForm.step2DataGridViewUpdateRowsValue(this.RowIndex, App.Resources.StringDecoder.DecryptString(12114), FormatPercent(2, i), System.Drawing.Color.Black, false);


                        // The inner catch takes exceptions from the steps, for example XML that
                        // LoadXml cannot parse or a missing node, and appends the message to a red
                        // entry; failures before this point reach the outer catch.
                        try
                        {
                            // Each step writes its own red message before returning false, so a
                            // false result here needs no further report.
                            if (Step2ConvertImportData())
                            {
                                MainForm.step2DataGridViewUpdateRowsValue(this.RowIndex, App.Resources.StringDecoder.DecryptString(12146), FormatPercent(3, i), System.Drawing.Color.Black, false);

                                if (Step3ModifyDevice())
                                {
                                    MainForm.step2DataGridViewUpdateRowsValue(this.RowIndex, App.Resources.StringDecoder.DecryptString(12178), FormatPercent(4, i), System.Drawing.Color.Black, false);

                                    if (Step4ModifyUploadSettingFile())
                                    {
                                        MainForm.step2DataGridViewUpdateRowsValue(this.RowIndex, App.Resources.StringDecoder.DecryptString(12210), FormatPercent(5, i), System.Drawing.Color.Black, false);

                                        // The result is not checked, because Step5 writes its own
                                        // success or failure entry into the row.
                                        Step5WaitForCompletion();
                                    }

                                }
                            }

                        }
                        catch (Exception ex)
                        {
                            MainForm.step2DataGridViewUpdateRowsValue(this.RowIndex, App.Resources.StringDecoder.DecryptString(12242), WISE_Utility.LanResource.Locale.GetString(App.Resources.StringDecoder.DecryptString(12270)) + ex.Message, System.Drawing.Color.Red, true);

                        }
                    }
                    else
                    {
                        MainForm.step2DataGridViewUpdateRowsValue(this.RowIndex, App.Resources.StringDecoder.DecryptString(12316), WISE_Utility.LanResource.Locale.GetString(App.Resources.StringDecoder.DecryptString(12344)), System.Drawing.Color.Red, true);

                    }
                }




            }
            catch (Exception ex)
            {


                // Exceptions from activation, login or the progress calls land here; the message
                // goes to the console and, in red, to the row.
                Console.WriteLine(App.Resources.StringDecoder.DecryptString(12400) + ex.Message);
                MainForm.step2DataGridViewUpdateRowsValue(this.RowIndex, App.Resources.StringDecoder.DecryptString(12468), WISE_Utility.LanResource.Locale.GetString(App.Resources.StringDecoder.DecryptString(12496)) + ex.Message, System.Drawing.Color.Red, true);


            }

            // Registration is verified whenever a non-empty token exists, even if a step failed or
            // threw.
            if (this.ResponseToken != null && this.ResponseToken != "")
            {
                VerifyRegistration();
            }

            // Reached on success and on failure alike, so the row always ends at step 6 of 6.
            MainForm.step2DataGridViewUpdateRowsValue(this.RowIndex, App.Resources.StringDecoder.DecryptString(12542), FormatPercent(6, i), System.Drawing.Color.Black, false);
            StopHeartbeat();
            SingleInstanceMutex.ReleaseMutex();

            
        }





        //読み込んだデータの変換
        [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
        private bool Step2ConvertImportData()
        {
            // The request carries the token, password and import value; the reply's item list then
            // decides which modify flags get set, each from its import-form checkbox, and which
            // certificate items need an upload. Returns false with a red message on no reply, any
            // status other than the first, or a certificate item whose checks or upload fail.
            _requestXml = App.Resources.StringDecoder.DecryptString(12574) + this.ResponseToken + App.Resources.StringDecoder.DecryptString(12614) + this._password + App.Resources.StringDecoder.DecryptString(12634) + this._importValue + App.Resources.StringDecoder.DecryptString(12662);

            // A null return is treated as no reply; any other string is parsed as XML below, so a
            // reply that is not XML throws to ResetState's inner catch.
            string strPostdata = RequestText(_requestXml, 10);
            if (strPostdata == null)
            {
                MainForm.step2DataGridViewUpdateRowsValue(this.RowIndex, App.Resources.StringDecoder.DecryptString(12672), WISE_Utility.LanResource.Locale.GetString(App.Resources.StringDecoder.DecryptString(12700)), System.Drawing.Color.Red, true);
                return false;
            }

            XmlDocument xmldoc = new XmlDocument();
            xmldoc.LoadXml(strPostdata);
            // If this node is absent, SelectSingleNode returns null and the attribute read below
            // throws, which ResetState reports as an exception.
            XmlNode xmlnode = xmldoc.SelectSingleNode(App.Resources.StringDecoder.DecryptString(12754));

            string status = xmlnode.Attributes[App.Resources.StringDecoder.DecryptString(12780)].Value;
            // Only the first status value continues. Four other known values and any unknown value
            // each write their own red message and return false, and the unknown case appends the
            // raw reply.
            if (status == App.Resources.StringDecoder.DecryptString(12794))
            {

                // Select-all is read from the import form, not from the server's reply.
                if (MainForm.ImportForm.item_selectAll)
                {
                    _updateAll = 1;

                }
                else
                {
                    _updateAll = 0;
                }

                
                // Together with a non-empty _certFileName, this prevents a second upload. Example:
                // with certificates ticked and a list holding the server-linked certificate item
                // followed by the standalone one, the first item uploads and sets both values, and
                // the second item skips the upload, so the file is sent once.
                bool certFinish = false;

                // Built once before the loop, so every certificate upload in this call uses the
                // same URL and tick value.
                string loginUrl = App.Resources.StringDecoder.DecryptString(12906) + this.ServerUrl + App.Resources.StringDecoder.DecryptString(12924) + System.DateTime.Now.Ticks.ToString();
                // Names that match no branch are ignored, a repeated name just sets the same flag
                // again, and a flag whose item never appears keeps -1.
                string[] itemList = xmlnode.Attributes[App.Resources.StringDecoder.DecryptString(12970)].Value.Split(',');
                foreach (string itemName in itemList)
                {
                    // Each of the eight plain items maps to one flag: 1 if its checkbox is ticked,
                    // otherwise 0.
                    if (itemName == App.Resources.StringDecoder.DecryptString(12984))
                    {

                        if (MainForm.ImportForm.item_name)
                        {
                            _modifyName = 1;

                        }
                        else
                        {
                            _modifyName = 0;

                        }
                    }
                    else if (itemName == App.Resources.StringDecoder.DecryptString(12996))
                    {
                        if (MainForm.ImportForm.item_network)
                        {
                            _modifyNetwork = 1;

                        }
                        else
                        {
                            _modifyNetwork = 0;

                        }
                    }
                    else if (itemName == App.Resources.StringDecoder.DecryptString(13014))
                    {
                        if (MainForm.ImportForm.item_account)
                        {
                            _modifyAccount = 1;

                        }
                        else
                        {
                            _modifyAccount = 0;

                        }
                    }
                    else if (itemName == App.Resources.StringDecoder.DecryptString(13032))
                    {
                        if (MainForm.ImportForm.item_server)
                        {
                            _modifyServer = 1;

                        }
                        else
                        {
                            _modifyServer = 0;

                        }
                    }
                    else if (itemName == App.Resources.StringDecoder.DecryptString(13048))
                    {
                        if (MainForm.ImportForm.item_snmp)
                        {
                            _modifySnmp = 1;

                        }
                        else
                        {
                            _modifySnmp = 0;

                        }
                    }
                    else if (itemName == App.Resources.StringDecoder.DecryptString(13060))
                    {
                        if (MainForm.ImportForm.item_vpn)
                        {
                            _modifyVpn = 1;

                        }
                        else
                        {
                            _modifyVpn = 0;

                        }
                    }
                    else if (itemName == App.Resources.StringDecoder.DecryptString(13070))
                    {
                        if (MainForm.ImportForm.item_ddns)
                        {
                            _modifyDdns = 1;

                        }
                        else
                        {
                            _modifyDdns = 0;

                        }
                    }
                    else if (itemName == App.Resources.StringDecoder.DecryptString(13082))
                    {
                        if (MainForm.ImportForm.item_iotstar)
                        {
                            _modifyIotStar = 1;

                        }
                        else
                        {
                            _modifyIotStar = 0;

                        }
                    }
                    else if (itemName == App.Resources.StringDecoder.DecryptString(13100))
                    {
                        // This item matters only when the server box or select-all is ticked. In
                        // that case the certificates box must also be ticked or the step fails;
                        // with neither box ticked the item is skipped.
                        if (MainForm.ImportForm.item_server || MainForm.ImportForm.item_selectAll)
                        {
                            if (MainForm.ImportForm.item_certificates)
                            {
                                if (string.IsNullOrEmpty(this._certFileName) && !certFinish)
                                {


                                    // Uploads the file at cert_fullPath under cert_fileName; on
                                    // success the name is kept for Step3, and on failure the step
                                    // ends with a red message.
                                    if (UploadFile(loginUrl, MainForm.ImportForm.cert_fullPath, MainForm.ImportForm.cert_fileName, App.Resources.StringDecoder.DecryptString(13156), App.Resources.StringDecoder.DecryptString(13168)))
                                    {
                                        this._certFileName = MainForm.ImportForm.cert_fileName;
                                        certFinish = true;
                                    }
                                    else
                                    {

                                        MainForm.step2DataGridViewUpdateRowsValue(this.RowIndex, App.Resources.StringDecoder.DecryptString(13220), WISE_Utility.LanResource.Locale.GetString(App.Resources.StringDecoder.DecryptString(13248)), System.Drawing.Color.Red, true);
                                        return false;
                                    }
                                }
                            }
                            else
                            {
                                MainForm.step2DataGridViewUpdateRowsValue(this.RowIndex, App.Resources.StringDecoder.DecryptString(13304), WISE_Utility.LanResource.Locale.GetString(App.Resources.StringDecoder.DecryptString(13332)), System.Drawing.Color.Red, true);
                                return false;
                            }
                        }
                    }
                    else if (itemName == App.Resources.StringDecoder.DecryptString(13128))
                    {
                        // Same rule as the server-linked item, keyed on the VPN box or select-all.
                        if (MainForm.ImportForm.item_vpn || MainForm.ImportForm.item_selectAll)
                        {
                            if (MainForm.ImportForm.item_certificates)
                            {

                                if (string.IsNullOrEmpty(this._certFileName) && !certFinish)
                                {


                                    if (UploadFile(loginUrl, MainForm.ImportForm.cert_fullPath, MainForm.ImportForm.cert_fileName, App.Resources.StringDecoder.DecryptString(13448), App.Resources.StringDecoder.DecryptString(13460)))
                                    {
                                        _certFileName = MainForm.ImportForm.cert_fileName;
                                        certFinish = true;
                                    }
                                    else
                                    {
                                        MainForm.step2DataGridViewUpdateRowsValue(this.RowIndex, App.Resources.StringDecoder.DecryptString(13512), WISE_Utility.LanResource.Locale.GetString(App.Resources.StringDecoder.DecryptString(13540)), System.Drawing.Color.Red, true);
                                        return false;
                                    }
                                }

                            }
                            else
                            {
                                MainForm.step2DataGridViewUpdateRowsValue(this.RowIndex, App.Resources.StringDecoder.DecryptString(13596), WISE_Utility.LanResource.Locale.GetString(App.Resources.StringDecoder.DecryptString(13624)), System.Drawing.Color.Red, true);
                                return false;
                            }
                        }
                    }
                    else if (itemName == App.Resources.StringDecoder.DecryptString(13146))
                    {

                        // Unlike the two items above, this one depends on no other checkbox: the
                        // certificates box alone must be ticked, or the step fails.
                        if (MainForm.ImportForm.item_certificates)
                        {
                            if (string.IsNullOrEmpty(this._certFileName) && !certFinish)
                            {

                                if (UploadFile(loginUrl, MainForm.ImportForm.cert_fullPath, MainForm.ImportForm.cert_fileName, App.Resources.StringDecoder.DecryptString(13740), App.Resources.StringDecoder.DecryptString(13752)))
                                {
                                    this._certFileName = MainForm.ImportForm.cert_fileName;
                                    certFinish = true;
                                }
                                else
                                {
                                    MainForm.step2DataGridViewUpdateRowsValue(this.RowIndex, App.Resources.StringDecoder.DecryptString(13804), WISE_Utility.LanResource.Locale.GetString(App.Resources.StringDecoder.DecryptString(13832)), System.Drawing.Color.Red, true);
                                    return false;
                                }
                            }
                        }
                        else
                        {
                            MainForm.step2DataGridViewUpdateRowsValue(this.RowIndex, App.Resources.StringDecoder.DecryptString(13888), WISE_Utility.LanResource.Locale.GetString(App.Resources.StringDecoder.DecryptString(13916)), System.Drawing.Color.Red, true);
                            return false;
                        }
                    }
                }
            }
            else if (status == App.Resources.StringDecoder.DecryptString(12802))
            {
                MainForm.step2DataGridViewUpdateRowsValue(this.RowIndex, App.Resources.StringDecoder.DecryptString(14032), WISE_Utility.LanResource.Locale.GetString(App.Resources.StringDecoder.DecryptString(14060)), System.Drawing.Color.Red, true);
                return false;
            }
            else if (status == App.Resources.StringDecoder.DecryptString(12816))
            {
                MainForm.step2DataGridViewUpdateRowsValue(this.RowIndex, App.Resources.StringDecoder.DecryptString(14116), WISE_Utility.LanResource.Locale.GetString(App.Resources.StringDecoder.DecryptString(14144)), System.Drawing.Color.Red, true);
                return false;
            }
            else if (status == App.Resources.StringDecoder.DecryptString(12848))
            {
                MainForm.step2DataGridViewUpdateRowsValue(this.RowIndex, App.Resources.StringDecoder.DecryptString(14236), WISE_Utility.LanResource.Locale.GetString(App.Resources.StringDecoder.DecryptString(14264)), System.Drawing.Color.Red, true);
                return false;
            }
            else if (status == App.Resources.StringDecoder.DecryptString(12876))
            {
                MainForm.step2DataGridViewUpdateRowsValue(this.RowIndex, App.Resources.StringDecoder.DecryptString(14342), WISE_Utility.LanResource.Locale.GetString(App.Resources.StringDecoder.DecryptString(14370)), System.Drawing.Color.Red, true);
                return false;

            }
            else
            {
                MainForm.step2DataGridViewUpdateRowsValue(this.RowIndex, App.Resources.StringDecoder.DecryptString(14452), WISE_Utility.LanResource.Locale.GetString(App.Resources.StringDecoder.DecryptString(14480)) + strPostdata, System.Drawing.Color.Red, true);
                return false;
            }


            // Reached only for the first status, after the whole list passes without a certificate
            // failure.
            return true;
        }



        //修改數據
        [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
        private bool Step3ModifyDevice()
        {

            // Builds a one-element request from the token, the update mode, the flags and the
            // certificate name, sends it, and on the success status keeps the settings XML nested
            // in the reply for Step4.
            XmlDocument doc = new XmlDocument();
            XmlElement xele = doc.CreateElement(App.Resources.StringDecoder.DecryptString(14540));
            xele.SetAttribute(App.Resources.StringDecoder.DecryptString(14578), this.ResponseToken);

            // With _updateAll at 1, only the first mode value is written. Otherwise the second
            // mode value is written and each flag that is not -1 is added as text. Example: if the
            // server listed only name and network, with name ticked and network not, those two
            // attributes get "1" and "0" and the other six are absent.
            if (_updateAll == 1)
            {
                xele.SetAttribute(App.Resources.StringDecoder.DecryptString(14588), App.Resources.StringDecoder.DecryptString(14598));
            }
            else
            {
                xele.SetAttribute(App.Resources.StringDecoder.DecryptString(14604), App.Resources.StringDecoder.DecryptString(14614));

                if (_modifyName != -1)
                {
                    xele.SetAttribute(App.Resources.StringDecoder.DecryptString(14620), _modifyName.ToString());
                }

                if (_modifyNetwork != -1)
                {
                    xele.SetAttribute(App.Resources.StringDecoder.DecryptString(14632), _modifyNetwork.ToString());
                }

                if (_modifyAccount != -1)
                {
                    xele.SetAttribute(App.Resources.StringDecoder.DecryptString(14650), _modifyAccount.ToString());
                }

                if (_modifyServer != -1)
                {
                    xele.SetAttribute(App.Resources.StringDecoder.DecryptString(14668), _modifyServer.ToString());
                }

                if (_modifySnmp != -1)
                {

                    xele.SetAttribute(App.Resources.StringDecoder.DecryptString(14684), _modifySnmp.ToString());
                }

                if (_modifyVpn != -1)
                {

                    xele.SetAttribute(App.Resources.StringDecoder.DecryptString(14696), _modifyVpn.ToString());
                }

                if (_modifyDdns != -1)
                {
                    xele.SetAttribute(App.Resources.StringDecoder.DecryptString(14706), _modifyDdns.ToString());
                }

                if (_modifyIotStar != -1)
                {
                    xele.SetAttribute(App.Resources.StringDecoder.DecryptString(14718), _modifyIotStar.ToString());
                }
            }

            // _certFileName stays null when Step2ConvertImportData uploaded no certificate.
            if (MainForm.ImportForm.item_certificates && this._certFileName != null)
            {
                // This attribute is added in both update modes, independent of _updateAll.
                xele.SetAttribute(App.Resources.StringDecoder.DecryptString(14736), this._certFileName.ToString());
            }


            doc.AppendChild(xele);

            StringBuilder sb = new StringBuilder();

            // The text is read inside the using blocks only after Flush, so everything the
            // XmlWriter buffered is already in the StringBuilder.
            using (System.IO.StringWriter writer = new System.IO.StringWriter(sb))
            {
                using (XmlWriter xmlWriter = XmlWriter.Create(writer))
                {
                    doc.WriteTo(xmlWriter);
                    xmlWriter.Flush();
                    _requestXml = writer.GetStringBuilder().ToString();

                }
            }


            // Null means no reply, as in Step2; a reply that is not XML throws to ResetState.
            string strPostdata = RequestText(_requestXml, 10);
            if (strPostdata == null)
            {
                MainForm.step2DataGridViewUpdateRowsValue(this.RowIndex, App.Resources.StringDecoder.DecryptString(14764), WISE_Utility.LanResource.Locale.GetString(App.Resources.StringDecoder.DecryptString(14792)), System.Drawing.Color.Red, true);
                return false;
            }


            XmlDocument xmldoc = new XmlDocument();
            xmldoc.LoadXml(strPostdata);



            // The chained access assumes the status node and attribute exist; if either is
            // missing, the step throws rather than returning false.
            string status = xmldoc.SelectSingleNode(App.Resources.StringDecoder.DecryptString(14846)).Attributes[App.Resources.StringDecoder.DecryptString(14884)].Value;
            if (status == App.Resources.StringDecoder.DecryptString(14898))
            {
                // The settings are the inner XML of the reply's last child, parsed as a separate
                // document, so that text must have a single root or LoadXml throws.
                XmlNode xmlnode = xmldoc.LastChild;
                string html = xmlnode.InnerXml;



                XmlDocument xmldoc2 = new XmlDocument();
                xmldoc2.LoadXml(html);
                // This is the only place _settingDocument is set, and ResetState calls Step4 only
                // after this method returns true, so Step4 always has a document.
                this._settingDocument = xmldoc2;

                return true;
            }
            else if (status == App.Resources.StringDecoder.DecryptString(14906))
            {


                // The second known status and any unknown reply each fail the step; the unknown
                // case appends the raw reply to the message.
                MainForm.step2DataGridViewUpdateRowsValue(this.RowIndex, App.Resources.StringDecoder.DecryptString(14920), WISE_Utility.LanResource.Locale.GetString(App.Resources.StringDecoder.DecryptString(14948)), System.Drawing.Color.Red, true);
                return false;
            }
            else
            {
                MainForm.step2DataGridViewUpdateRowsValue(this.RowIndex, App.Resources.StringDecoder.DecryptString(15004), WISE_Utility.LanResource.Locale.GetString(App.Resources.StringDecoder.DecryptString(15032)) + strPostdata, System.Drawing.Color.Red, true);
                return false;
            }


        }


        /// <summary>
        /// Stamps the current token onto the root of Step3's settings document and sends the whole
        /// document back; the first two statuses count as success, while two other statuses and any
        /// unknown reply fail with a red message.
        /// </summary>
        [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
        private bool Step4ModifyUploadSettingFile()
        {

            // ChildNodes[0] is the document's first child, so the check fails if the settings text
            // starts with a declaration or comment instead of the expected element.
            XmlNode node = this._settingDocument.ChildNodes[0];
            if (node.Name == App.Resources.StringDecoder.DecryptString(15092))
            {
                ((XmlElement)node).SetAttribute(App.Resources.StringDecoder.DecryptString(15104), this.ResponseToken);
            }
            else
            {
                MainForm.step2DataGridViewUpdateRowsValue(this.RowIndex, App.Resources.StringDecoder.DecryptString(15114), WISE_Utility.LanResource.Locale.GetString(App.Resources.StringDecoder.DecryptString(15142)), System.Drawing.Color.Red, true);
                return false;
            }


            // InnerXml serialises the whole document, including the token attribute just set.
            string strPostdata = RequestText(_settingDocument.InnerXml, 10);
            if (strPostdata == null)
            {
                MainForm.step2DataGridViewUpdateRowsValue(this.RowIndex, App.Resources.StringDecoder.DecryptString(15198), WISE_Utility.LanResource.Locale.GetString(App.Resources.StringDecoder.DecryptString(15226)), System.Drawing.Color.Red, true);
                return false;
            }

            XmlDocument xmldoc = new XmlDocument();
            xmldoc.LoadXml(strPostdata);
            string status = xmldoc.SelectSingleNode(App.Resources.StringDecoder.DecryptString(15280)).Attributes[App.Resources.StringDecoder.DecryptString(15292)].Value;
            // Either of the first two status values counts as success, and neither writes a
            // message.
            if (status == App.Resources.StringDecoder.DecryptString(15306))
            {
                return true;
            }
            else if (status == App.Resources.StringDecoder.DecryptString(15324))
            {
                return true;
            }
            else if (status == App.Resources.StringDecoder.DecryptString(15332))
            {

                MainForm.step2DataGridViewUpdateRowsValue(this.RowIndex, App.Resources.StringDecoder.DecryptString(15358), WISE_Utility.LanResource.Locale.GetString(App.Resources.StringDecoder.DecryptString(15386)), System.Drawing.Color.Red, true);
                return false;
            }
            else if (status == App.Resources.StringDecoder.DecryptString(15346))
            {
                MainForm.step2DataGridViewUpdateRowsValue(this.RowIndex, App.Resources.StringDecoder.DecryptString(15442), WISE_Utility.LanResource.Locale.GetString(App.Resources.StringDecoder.DecryptString(15470)), System.Drawing.Color.Red, true);
                return false;
            }
            else
            {
                MainForm.step2DataGridViewUpdateRowsValue(this.RowIndex, App.Resources.StringDecoder.DecryptString(15518), WISE_Utility.LanResource.Locale.GetString(App.Resources.StringDecoder.DecryptString(15546)) + strPostdata, System.Drawing.Color.Red, true);
                return false;
            }
        }


        /// <summary>
        /// Polls with the token until a final status arrives. It waits 10 seconds first, then 5
        /// seconds between polls while the first status keeps returning. It returns true on the
        /// second status, and false on the third, on an unknown reply, or once too many null
        /// replies have come back.
        /// </summary>
        [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
        private bool Step5WaitForCompletion()
        {

            // Counts null replies only; it is never reset, so nulls add up across the whole
            // polling run instead of counting only consecutive ones.
            int getm = 0;

            Thread.Sleep(10 * 1000);

            // No limit applies to the first status; the loop ends only on a final status, an
            // unknown reply, the null limit, or an exception from parsing.
            while (true)
            {

                string requestXml = App.Resources.StringDecoder.DecryptString(15606) + this.ResponseToken + App.Resources.StringDecoder.DecryptString(15634);
                string strPostdata = RequestText(requestXml, 10);

                if (strPostdata == null)
                {
                    // Example: getm is 0 at the first null reply and reaches 13 after thirteen of
                    // them, so the fourteenth null fails the step after 65 seconds of retry sleeps
                    // on top of the initial 10.
                    if (getm > 12)
                    {
                        MainForm.step2DataGridViewUpdateRowsValue(this.RowIndex, App.Resources.StringDecoder.DecryptString(15644), WISE_Utility.LanResource.Locale.GetString(App.Resources.StringDecoder.DecryptString(15672)), System.Drawing.Color.Red, true);
                        return false;
                    }

                    getm++;
                    Thread.Sleep(5 * 1000);
                    continue;
                }

                XmlDocument xmldoc = new XmlDocument();
                xmldoc.LoadXml(strPostdata);
                string status = xmldoc.SelectSingleNode(App.Resources.StringDecoder.DecryptString(15726)).Attributes[App.Resources.StringDecoder.DecryptString(15740)].Value;
                if (status == App.Resources.StringDecoder.DecryptString(15754))
                {
                    // The first status means keep waiting: sleep 5 seconds and poll again without
                    // touching getm.
                    Thread.Sleep(5 * 1000);
                }
                else if (status == App.Resources.StringDecoder.DecryptString(15766))
                {
                    // The second status ends polling with a blue success entry in the row.
                    MainForm.step2DataGridViewUpdateRowsValue(this.RowIndex, App.Resources.StringDecoder.DecryptString(15786), WISE_Utility.LanResource.Locale.GetString(App.Resources.StringDecoder.DecryptString(15814)), System.Drawing.Color.Blue, true);
                    return true;
                }
                else if (status == App.Resources.StringDecoder.DecryptString(15774))
                {

                    MainForm.step2DataGridViewUpdateRowsValue(this.RowIndex, App.Resources.StringDecoder.DecryptString(15870), WISE_Utility.LanResource.Locale.GetString(App.Resources.StringDecoder.DecryptString(15898)), System.Drawing.Color.Red, true);
                    return false;
                }
                else
                {


                    // An unknown reply ends polling, and its raw text is appended to the red
                    // message.
                    MainForm.step2DataGridViewUpdateRowsValue(this.RowIndex, App.Resources.StringDecoder.DecryptString(15946), WISE_Utility.LanResource.Locale.GetString(App.Resources.StringDecoder.DecryptString(15974)) + strPostdata, System.Drawing.Color.Red, true);
                    return false;
                }

            }

        }
    }




}
