/*
 * Checks a device's UDP and TCP configuration-update warnings while holding a shared mutex, and
 * shows each result in the main form's grid row. ResetState runs the two readers in turn. Each
 * reader sends a SOAP request through RequestText, parses the reply's XML and reads its
 * configupdatewarning attribute. The reader maps the accepted value to "OK" or passes the warning
 * text through, and ResetState paints the row black or red.
 */
using System;
using System.Drawing;
using System.Threading;
using System.Windows.Forms;
using System.Xml;
using lib;
using Ionic.Zip;
using ResourceKeys;


namespace WorkflowSteps
{
    class StepWorker : LicenseClient.LicenseActivator
    {
        public StepWorker(Mutex mutex, WISE_Utility.Form1 mainForm, int responseToken, string parameter1, string parameter2) : base(mutex, mainForm, responseToken, parameter1, parameter2) { }


        /// <summary>
        /// The mutex is held across both requests. StopHeartbeat and ReleaseMutex sit after the
        /// catch so they run whether the reads succeed or throw.
        /// </summary>
        public override void ResetState()
        {
            try
            {
                SingleInstanceMutex.WaitOne();
                StartHeartbeat();
                string udp_ok = ReadUdpStatus();
                string tcp_ok = ReadTcpStatus();

                // An "OK" result is painted black and any warning text red, like the failures
                // below, in both rows.
                MainForm.step2DataGridViewUpdateRowsValue(RowIndex, "UDP", udp_ok, udp_ok.Equals("OK") ? Color.Black : Color.Red, true);
                MainForm.step2DataGridViewUpdateRowsValue(RowIndex, "TCP", tcp_ok, tcp_ok.Equals("OK") ? Color.Black : Color.Red, true);
            }
            catch (Exception ex)
            {
                Console.WriteLine("Exception-3: " + ex.Message);
                // Errors thrown outside the readers' own try blocks land here, such as malformed
                // XML in LoadXml. Both rows are then overwritten with WRITE_FAIL, even when one
                // read had already succeeded.
                MainForm.step2DataGridViewUpdateRowsValue(RowIndex, "UDP", "WRITE_FAIL", Color.Red, true);
                MainForm.step2DataGridViewUpdateRowsValue(RowIndex, "TCP", "WRITE_FAIL", Color.Red, true);
            }

            StopHeartbeat();
            SingleInstanceMutex.ReleaseMutex();
        }



        private string ReadUdpStatus()
        {
            string soap = StringDecoder.zMUNlrVWed(934);
            string soap_res = RequestText(soap, 3);
            // A null reply returns NULL_RESPONSE. A missing node or attribute throws inside the
            // try below and yields "fail get warning". Only an empty attribute counts as OK here.
            if (soap_res == null) return "NULL_RESPONSE";

            XmlDocument doc = new XmlDocument();
            doc.XmlResolver = null;
            doc.LoadXml(soap_res);
            // The soap prefix of the path names the namespace of the reply's envelope.
            XmlNamespaceManager ns = new XmlNamespaceManager(doc.NameTable);
            ns.AddNamespace("soap", doc.DocumentElement.NamespaceURI);
            XmlNode IPConfigurationInfo = doc.SelectSingleNode("/soap:Envelope/soap:Body/ReadIPConfigurationResponse/IPConfigurationInfo", ns);
            try
            {
                string value = IPConfigurationInfo.Attributes["configupdatewarning"].Value;
                if (value == "")
                    return "OK";

                return value;
            }
            catch
            {
                return "fail get warning";
            }
        }


        private string ReadTcpStatus()
        {
            // The request text is the ResponseToken placed between two decoded fragments.
            string soap = StringDecoder.zMUNlrVWed(1018) + ResponseToken + StringDecoder.zMUNlrVWed(1050);
            string soap_res = RequestText(soap, 3);
            if (soap_res == null) return "NULL_RESPONSE";

            XmlDocument doc = new XmlDocument();
            doc.XmlResolver = null;
            doc.LoadXml(soap_res);
            XmlNamespaceManager ns = new XmlNamespaceManager(doc.NameTable);
            ns.AddNamespace("soap", doc.DocumentElement.NamespaceURI);
            XmlNode ReadSettingsResult = doc.SelectSingleNode("/soap:Envelope/soap:Body/TCPSettingsServiceResponse/ReadSettingsResult", ns);
            try
            {
                string value = ReadSettingsResult.Attributes["configupdatewarning"].Value;
                // Only this exact acknowledgement text counts as OK for TCP, unlike the empty
                // value the UDP reader accepts. Any other value, including an empty one, is
                // returned and shown as a warning.
                if (value == "!1 ACK Warning details added to log")
                    return "OK";

                return value;
            }
            catch
            {
                return "READ_FAIL";
            }
        }

    }
}
