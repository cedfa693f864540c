/*
 * Runs one activation job for a single row of the main form's step-2 grid and writes each stage's
 * progress and messages into that row. ResetState is the entry point. Under the shared mutex it
 * activates the license, starts the heartbeat and uploads a file for the product code and version.
 * It then sends a command and polls the server twice, first until registration ends and then until
 * a final status arrives. SendCommand, WaitForRegistration and WaitForCompletion each put the
 * inherited ResponseToken into a URL, fetch it with RequestText, parse the reply as XML and branch
 * on a status attribute. A failed stage stops the chain, and the closing steps in ResetState run
 * after a failure, a thrown exception or a success.
 */
namespace App.Activation
{
    using System;

    /// <summary>
    /// Extends LicenseClient.LicenseActivator, which supplies the mutex, main form, row index,
    /// server URL, registration id, ResponseToken and the request, upload and heartbeat helpers
    /// used here.
    /// </summary>
    internal class ActivationWorker : LicenseClient.LicenseActivator
    {
        /// <summary>
        /// Product code passed to UploadFile in ResetState.
        /// </summary>
        public string ProductCode;
        /// <summary>
        /// Product version, sent to UploadFile and placed in every SendCommand URL.
        /// </summary>
        public string ProductVersion;

        /// <summary>
        /// Hands the mutex, form, row, server URL and registration id to the base constructor, then
        /// stores the product code and version for the later upload and command requests;
        /// EnvironmentSetup.Initialize runs before either field is set.
        /// </summary>
        [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
        public ActivationWorker(System.Threading.Mutex mutex, WISE_Utility.Form1 mainForm, int rowIndex, string serverUrl, string registrationId, string productCode, string productVersion) : base(mutex, mainForm, rowIndex, serverUrl, registrationId)
        {
            App.Core.EnvironmentSetup.Initialize();
            this.ProductCode = "";
            this.ProductVersion = "";
            this.ProductCode = productCode;
            this.ProductVersion = productVersion;
        }

        /// <summary>
        /// Walks the activation for this row, reporting steps 1 to 5 through FormatPercent against
        /// totalSteps. It blocks on SingleInstanceMutex first, so only one worker sharing that
        /// mutex runs this body at a time. The nested ifs run a stage only when the previous one
        /// returned true. An exception inside the try is written to the console and to the row in
        /// red, and control then falls through to the shared closing steps instead of propagating.
        /// </summary>
        [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
        public override void ResetState()
        {
            // Denominator for all five progress updates; step 5 is reported after the try/catch.
            double totalSteps = 5.0;
            try
            {
                this.SingleInstanceMutex.WaitOne();
                // When ActivateLicense returns false, nothing else in the try runs and no message
                // is written here; control goes straight to the closing steps.
                if (this.ActivateLicense())
                {
                    // The heartbeat starts only after activation succeeds; StopHeartbeat near the
                    // end pairs with it.
                    this.StartHeartbeat();
                    // Black progress values pass false, while blue status text and red errors pass
                    // true; every grid update in this class follows that pattern.
                    this.MainForm.step2DataGridViewUpdateRowsValue(this.RowIndex, App.Resources.StringDecoder.DecryptString(20332), this.FormatPercent(1, totalSteps), System.Drawing.Color.Black, false);
                    this.MainForm.step2DataGridViewUpdateRowsValue(this.RowIndex, App.Resources.StringDecoder.DecryptString(20364), WISE_Utility.LanResource.Locale.GetString(App.Resources.StringDecoder.DecryptString(20392)), System.Drawing.Color.Blue, true);
                    // Appending DateTime.Now.Ticks makes the upload URL differ on each run; two
                    // runs one second apart differ by 10,000,000 ticks.
                    string url = App.Resources.StringDecoder.DecryptString(20430) + this.ServerUrl + App.Resources.StringDecoder.DecryptString(20448) + System.DateTime.Now.Ticks.ToString();
                    if (this.UploadFile(url, this.ProductCode, this.ProductVersion, App.Resources.StringDecoder.DecryptString(20494), App.Resources.StringDecoder.DecryptString(20506)))
                    {
                        this.MainForm.step2DataGridViewUpdateRowsValue(this.RowIndex, App.Resources.StringDecoder.DecryptString(20558), this.FormatPercent(2, totalSteps), System.Drawing.Color.Black, false);
                        // The command is sent only after the upload succeeds; SendCommand writes
                        // its own failure messages, so this branch adds nothing when it returns
                        // false.
                        if (this.SendCommand(App.Resources.StringDecoder.DecryptString(20590)))
                        {
                            this.MainForm.step2DataGridViewUpdateRowsValue(this.RowIndex, App.Resources.StringDecoder.DecryptString(20596), this.FormatPercent(3, totalSteps), System.Drawing.Color.Black, false);
                            this.MainForm.step2DataGridViewUpdateRowsValue(this.RowIndex, App.Resources.StringDecoder.DecryptString(20628), WISE_Utility.LanResource.Locale.GetString(App.Resources.StringDecoder.DecryptString(20656)), System.Drawing.Color.Blue, true);
                            // Progress step 4 and the next status text appear only after
                            // registration polling returns true.
                            if (this.WaitForRegistration())
                            {
                                this.MainForm.step2DataGridViewUpdateRowsValue(this.RowIndex, App.Resources.StringDecoder.DecryptString(20702), this.FormatPercent(4, totalSteps), System.Drawing.Color.Black, false);
                                this.MainForm.step2DataGridViewUpdateRowsValue(this.RowIndex, App.Resources.StringDecoder.DecryptString(20734), WISE_Utility.LanResource.Locale.GetString(App.Resources.StringDecoder.DecryptString(20762)), System.Drawing.Color.Blue, true);
                                // WaitForCompletion writes both its success and failure messages
                                // to the row; ResetState continues to the closing steps either
                                // way.
                                this.WaitForCompletion();
                            }
                        }
                    }
                    else
                    {
                        // An upload failure is reported in red, then a separate command is sent
                        // through SendCommand; whatever it returns, control proceeds to the
                        // closing steps.
                        this.MainForm.step2DataGridViewUpdateRowsValue(this.RowIndex, App.Resources.StringDecoder.DecryptString(20798), WISE_Utility.LanResource.Locale.GetString(App.Resources.StringDecoder.DecryptString(20826)), System.Drawing.Color.Red, true);
                        this.SendCommand(App.Resources.StringDecoder.DecryptString(20936));
                    }
                }
            }
            catch (Exception exception)
            {
                // The exception message goes to the console and, appended to a localized prefix,
                // into the row in red.
                Console.WriteLine(App.Resources.StringDecoder.DecryptString(20942) + exception.Message);
                this.MainForm.step2DataGridViewUpdateRowsValue(this.RowIndex, App.Resources.StringDecoder.DecryptString(21002), WISE_Utility.LanResource.Locale.GetString(App.Resources.StringDecoder.DecryptString(21030)) + exception.Message, System.Drawing.Color.Red, true);
            }
            // VerifyRegistration runs only when the inherited ResponseToken holds text. Because it
            // sits after the try/catch, it also follows a failed or thrown stage once a token
            // exists.
            if ((this.ResponseToken != null) && (this.ResponseToken != ""))
            {
                this.VerifyRegistration();
            }
            // Step 5 of 5 is written on every outcome, followed by stopping the heartbeat and
            // releasing the mutex taken at the top.
            this.MainForm.step2DataGridViewUpdateRowsValue(this.RowIndex, App.Resources.StringDecoder.DecryptString(21076), this.FormatPercent(5, totalSteps), System.Drawing.Color.Black, false);
            this.StopHeartbeat();
            this.SingleInstanceMutex.ReleaseMutex();
        }

        /// <summary>
        /// Sends one named command and reports whether it was accepted. The URL combines
        /// ResponseToken, the command and ProductVersion. A null reply from RequestText produces a
        /// red error and returns false. Otherwise a status attribute on one selected XML node
        /// decides the result: one value returns true, two known values each get their own red
        /// message, and any other value is shown in red with the raw response appended.
        /// </summary>
        [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
        private bool SendCommand(string command)
        {
            string url = App.Resources.StringDecoder.DecryptString(21108) + this.ResponseToken + App.Resources.StringDecoder.DecryptString(21152) + command + App.Resources.StringDecoder.DecryptString(21178) + this.ProductVersion + App.Resources.StringDecoder.DecryptString(21198);
            string response = this.RequestText(url, 10);
            if (response == null)
            {
                this.MainForm.step2DataGridViewUpdateRowsValue(this.RowIndex, App.Resources.StringDecoder.DecryptString(21208), WISE_Utility.LanResource.Locale.GetString(App.Resources.StringDecoder.DecryptString(21236)), System.Drawing.Color.Red, true);
                return false;
            }
            System.Xml.XmlDocument document = new System.Xml.XmlDocument();
            // With XmlResolver null, LoadXml does not resolve external entities or DTDs referenced
            // in the server reply.
            document.XmlResolver = null;
            document.LoadXml(response);
            // A missing node or attribute yields null and makes .Value throw a
            // NullReferenceException, and malformed XML makes LoadXml throw an XmlException;
            // neither is caught here, so both reach the catch in ResetState.
            string status = document.SelectSingleNode(App.Resources.StringDecoder.DecryptString(21290)).Attributes[App.Resources.StringDecoder.DecryptString(21304)].Value;
            if (status == App.Resources.StringDecoder.DecryptString(21318))
            {
                return true;
            }
            if (status == App.Resources.StringDecoder.DecryptString(21326))
            {
                this.MainForm.step2DataGridViewUpdateRowsValue(this.RowIndex, App.Resources.StringDecoder.DecryptString(21352), WISE_Utility.LanResource.Locale.GetString(App.Resources.StringDecoder.DecryptString(21380)), System.Drawing.Color.Red, true);
                return false;
            }
            if (status == App.Resources.StringDecoder.DecryptString(21340))
            {
                this.MainForm.step2DataGridViewUpdateRowsValue(this.RowIndex, App.Resources.StringDecoder.DecryptString(21438), WISE_Utility.LanResource.Locale.GetString(App.Resources.StringDecoder.DecryptString(21466)), System.Drawing.Color.Red, true);
                return false;
            }
            // Fallback for any status not matched above, including an empty one.
            this.MainForm.step2DataGridViewUpdateRowsValue(this.RowIndex, App.Resources.StringDecoder.DecryptString(21514), WISE_Utility.LanResource.Locale.GetString(App.Resources.StringDecoder.DecryptString(21542)) + response, System.Drawing.Color.Red, true);
            return false;
        }

        /// <summary>
        /// Polls registration status for this worker's RegistrationId until the server reports an
        /// end state. Each pass builds a URL from ResponseToken and RegistrationId and reads a
        /// status attribute from one XML node. An in-progress status writes the progress attribute
        /// into the row and sleeps before the next pass; one status returns true; the others report
        /// in red and return false. There is no attempt limit: the loop ends only on a non-progress
        /// status, a null reply or a parse exception, which reaches ResetState's catch.
        /// </summary>
        [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
        private bool WaitForRegistration()
        {
            while (true)
            {
                string url = App.Resources.StringDecoder.DecryptString(21602) + this.ResponseToken + App.Resources.StringDecoder.DecryptString(21630) + this.RegistrationId + App.Resources.StringDecoder.DecryptString(21666);
                string response = this.RequestText(url, 10);
                if (response == null)
                {
                    this.MainForm.step2DataGridViewUpdateRowsValue(this.RowIndex, App.Resources.StringDecoder.DecryptString(21676), WISE_Utility.LanResource.Locale.GetString(App.Resources.StringDecoder.DecryptString(21704)), System.Drawing.Color.Red, true);
                    return false;
                }
                System.Xml.XmlDocument document = new System.Xml.XmlDocument();
                document.XmlResolver = null;
                document.LoadXml(response);
                System.Xml.XmlNode node = document.SelectSingleNode(App.Resources.StringDecoder.DecryptString(21758));
                string status = node.Attributes[App.Resources.StringDecoder.DecryptString(21772)].Value;
                if (status == App.Resources.StringDecoder.DecryptString(21786))
                {
                    // The progress attribute is shown as received, with a fixed suffix; if it is
                    // missing, .Value throws and polling ends in ResetState's catch.
                    string progress = node.Attributes[App.Resources.StringDecoder.DecryptString(21828)].Value;
                    this.MainForm.step2DataGridViewUpdateRowsValue(this.RowIndex, App.Resources.StringDecoder.DecryptString(21848), progress + App.Resources.StringDecoder.DecryptString(21880), System.Drawing.Color.Black, false);
                    // Two-second gap between polls; 30 in-progress replies keep the row waiting at
                    // least 60 seconds plus request time.
                    System.Threading.Thread.Sleep(2000);
                    continue;
                }
                if (status == App.Resources.StringDecoder.DecryptString(21794))
                {
                    return true;
                }
                if (status == App.Resources.StringDecoder.DecryptString(21802))
                {
                    // Guards the error attribute lookup: if the attribute is absent, .Value throws
                    // and the catch shows a generic failure message in place of a code-specific
                    // one.
                    try
                    {
                        string error = node.Attributes[App.Resources.StringDecoder.DecryptString(21886)].Value;
                        // Three known error codes each map to their own localized message, and any
                        // other code falls to the last else.
                        if (error == App.Resources.StringDecoder.DecryptString(21902))
                        {
                            this.MainForm.step2DataGridViewUpdateRowsValue(this.RowIndex, App.Resources.StringDecoder.DecryptString(21920), WISE_Utility.LanResource.Locale.GetString(App.Resources.StringDecoder.DecryptString(21948)), System.Drawing.Color.Red, true);
                        }
                        else if (error == App.Resources.StringDecoder.DecryptString(21908))
                        {
                            this.MainForm.step2DataGridViewUpdateRowsValue(this.RowIndex, App.Resources.StringDecoder.DecryptString(22004), WISE_Utility.LanResource.Locale.GetString(App.Resources.StringDecoder.DecryptString(22032)), System.Drawing.Color.Red, true);
                        }
                        else if (error == App.Resources.StringDecoder.DecryptString(21914))
                        {
                            this.MainForm.step2DataGridViewUpdateRowsValue(this.RowIndex, App.Resources.StringDecoder.DecryptString(22086), WISE_Utility.LanResource.Locale.GetString(App.Resources.StringDecoder.DecryptString(22114)), System.Drawing.Color.Red, true);
                        }
                        else
                        {
                            this.MainForm.step2DataGridViewUpdateRowsValue(this.RowIndex, App.Resources.StringDecoder.DecryptString(22168), WISE_Utility.LanResource.Locale.GetString(App.Resources.StringDecoder.DecryptString(22196)), System.Drawing.Color.Red, true);
                        }
                    }
                    catch
                    {
                        this.MainForm.step2DataGridViewUpdateRowsValue(this.RowIndex, App.Resources.StringDecoder.DecryptString(22244), WISE_Utility.LanResource.Locale.GetString(App.Resources.StringDecoder.DecryptString(22272)), System.Drawing.Color.Red, true);
                    }
                    // Returns false whether the error code was matched, unmatched or missing.
                    return false;
                }
                if (status == App.Resources.StringDecoder.DecryptString(21816))
                {
                    this.MainForm.step2DataGridViewUpdateRowsValue(this.RowIndex, App.Resources.StringDecoder.DecryptString(22320), WISE_Utility.LanResource.Locale.GetString(App.Resources.StringDecoder.DecryptString(22348)), System.Drawing.Color.Red, true);
                    return false;
                }
                // Any status not matched above is shown in red with the whole raw response
                // appended.
                this.MainForm.step2DataGridViewUpdateRowsValue(this.RowIndex, App.Resources.StringDecoder.DecryptString(22396), WISE_Utility.LanResource.Locale.GetString(App.Resources.StringDecoder.DecryptString(22424)) + response, System.Drawing.Color.Red, true);
                return false;
            }
        }

        /// <summary>
        /// Polls the final job status by ResponseToken once registration has succeeded. It follows
        /// the same request, parse and branch steps as WaitForRegistration, waiting three seconds
        /// while the status equals the first value checked, with no attempt limit. One end status
        /// writes a blue message and returns true. Two others write their own red messages and
        /// return false, and an unrecognized status or a null reply also returns false after a red
        /// message.
        /// </summary>
        [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
        private bool WaitForCompletion()
        {
            while (true)
            {
                string url = App.Resources.StringDecoder.DecryptString(22484) + this.ResponseToken + App.Resources.StringDecoder.DecryptString(22512);
                string response = this.RequestText(url, 10);
                if (response == null)
                {
                    this.MainForm.step2DataGridViewUpdateRowsValue(this.RowIndex, App.Resources.StringDecoder.DecryptString(22538), WISE_Utility.LanResource.Locale.GetString(App.Resources.StringDecoder.DecryptString(22566)), System.Drawing.Color.Red, true);
                    return false;
                }
                System.Xml.XmlDocument document = new System.Xml.XmlDocument();
                document.XmlResolver = null;
                document.LoadXml(response);
                // A missing node or attribute throws here, as in SendCommand, and the exception is
                // handled by ResetState.
                string status = document.SelectSingleNode(App.Resources.StringDecoder.DecryptString(22620)).Attributes[App.Resources.StringDecoder.DecryptString(22634)].Value;
                if (status == App.Resources.StringDecoder.DecryptString(22648))
                {
                    // Waits 3000 ms between polls and writes nothing to the row while waiting.
                    System.Threading.Thread.Sleep(3000);
                    continue;
                }
                if (status == App.Resources.StringDecoder.DecryptString(22656))
                {
                    this.MainForm.step2DataGridViewUpdateRowsValue(this.RowIndex, App.Resources.StringDecoder.DecryptString(22690), WISE_Utility.LanResource.Locale.GetString(App.Resources.StringDecoder.DecryptString(22718)), System.Drawing.Color.Blue, true);
                    return true;
                }
                if (status == App.Resources.StringDecoder.DecryptString(22664))
                {
                    this.MainForm.step2DataGridViewUpdateRowsValue(this.RowIndex, App.Resources.StringDecoder.DecryptString(22776), WISE_Utility.LanResource.Locale.GetString(App.Resources.StringDecoder.DecryptString(22804)), System.Drawing.Color.Red, true);
                    return false;
                }
                if (status == App.Resources.StringDecoder.DecryptString(22678))
                {
                    this.MainForm.step2DataGridViewUpdateRowsValue(this.RowIndex, App.Resources.StringDecoder.DecryptString(22862), WISE_Utility.LanResource.Locale.GetString(App.Resources.StringDecoder.DecryptString(22890)), System.Drawing.Color.Red, true);
                    return false;
                }
                this.MainForm.step2DataGridViewUpdateRowsValue(this.RowIndex, App.Resources.StringDecoder.DecryptString(22938), WISE_Utility.LanResource.Locale.GetString(App.Resources.StringDecoder.DecryptString(22966)) + response, System.Drawing.Color.Red, true);
                return false;
            }
        }
    }
}
