/*
 * Imports a saved configuration package into one remote device and shows progress in one row of
 * the main form's step-2 grid. ResetState takes a shared mutex and activates the license. It then
 * uploads the local config_<model>.conf and runs DecompressPackage, ImportConfiguration,
 * UpdateExternalCertificate and WaitForCertificateApply in that order, each running only if the
 * one before returned true. The steps share the import flags, uploadedCertFile, importResult and
 * requestXml fields. Every request carries the inherited ResponseToken as the package or file
 * identifier.
 */
using System;
using System.CodeDom.Compiler;
using System.Drawing;
using System.IO;
using System.Runtime.CompilerServices;
using System.Runtime.Remoting;
using System.Security;
using System.Security.Permissions;
using System.Text;
using System.Threading;
using System.Windows.Forms;
using System.Xml;
using Ionic.Zip;
using LicenseClient;
using WISE_Utility;
using WISE_Utility.LanResource;

namespace ConfigSync;

internal class ConfigSyncWorker : LicenseActivator
{
	/// <summary>
	/// Built from the model name in the constructor; for a model "A1" this is config_A1.conf, and
	/// certFileName is ExteriorCert_A1.dat.
	/// </summary>
	private string configFileName;

	private string certFileName;

	private string extraFilter;

	private string requestXml;

	private XmlDocument importResult;

	/// <summary>
	/// Tri-state flag shared by all import* fields: -1 means the item was not listed in the
	/// decompressed package, so ImportConfiguration omits its attribute; 0 means listed but not
	/// ticked; 1 means listed and ticked.
	/// </summary>
	private int importAll;

	private int importName;

	private int importNetwork;

	private int importAccount;

	private int importServer;

	private int importSnmp;

	private int importVpn;

	private int importDdns;

	private int importIotStarter;

	/// <summary>
	/// Stays null until a certificate upload in DecompressPackage succeeds; once set, it blocks
	/// further certificate uploads and is sent as the cert attribute.
	/// </summary>
	private string uploadedCertFile;

	[MethodImpl(MethodImplOptions.NoInlining)]
	public ConfigSyncWorker(Mutex mutex, Form1 mainForm, int rowIndex, string serverUrl, string credentials, string modelName, string extraFilterName)
		: base(mutex, mainForm, rowIndex, serverUrl, credentials)
	{
		// Every flag starts at -1 so that only items DecompressPackage finds in the package reach
		// the import request.
		importAll = -1;
		importName = -1;
		importNetwork = -1;
		importAccount = -1;
		importServer = -1;
		importSnmp = -1;
		importVpn = -1;
		importDdns = -1;
		importIotStarter = -1;
		configFileName = "config_" + modelName + ".conf";
		certFileName = "ExteriorCert_" + modelName + ".dat";
		extraFilter = extraFilterName;
	}

	[MethodImpl(MethodImplOptions.NoInlining)]
	public override void ResetState()
	{
		// Passed to FormatPercent as the total, with step numbers 1 through 6 marking progress.
		double p = 6.0;
		try
		{
			SingleInstanceMutex.WaitOne();
			if (ActivateLicense())
			{
				StartHeartbeat();
				MainForm.step2DataGridViewUpdateRowsValue(RowIndex, "connection", FormatPercent(1, p), Color.Black, flag: false);
				MainForm.step2DataGridViewUpdateRowsValue(RowIndex, "extCert", Locale.GetString("common.Loading"), Color.Blue, flag: true);
				// The tick count makes the upload identifier distinct for each run against the
				// same server.
				string p2 = "ImportFromXml-" + ServerUrl + "-" + DateTime.Now.Ticks;
				// Resolved against the process's current working directory, not the executable's
				// folder.
				string text = Directory.GetCurrentDirectory() + "\\" + configFileName;
				if (File.Exists(text))
				{
					if (UploadFile(p2, text, configFileName, "-1", "-1"))
					{
						MainForm.step2DataGridViewUpdateRowsValue(RowIndex, "configuration", FormatPercent(2, p), Color.Black, flag: false);
						try
						{
							// Each step writes its own red failure message before returning false,
							// so these branches need no else.
							if (DecompressPackage())
							{
								MainForm.step2DataGridViewUpdateRowsValue(RowIndex, "connection", FormatPercent(3, p), Color.Black, flag: false);
								if (ImportConfiguration())
								{
									MainForm.step2DataGridViewUpdateRowsValue(RowIndex, "extCert", FormatPercent(4, p), Color.Black, flag: false);
									if (UpdateExternalCertificate())
									{
										MainForm.step2DataGridViewUpdateRowsValue(RowIndex, "extCert", FormatPercent(5, p), Color.Black, flag: false);
										// The poll result is not checked; the row's final state
										// comes from the messages the poll writes.
										WaitForCertificateApply();
									}
								}
							}
						}
						catch (Exception ex)
						{
							// Catches XML parse errors and missing response nodes or attributes
							// thrown by any of the three steps above.
							MainForm.step2DataGridViewUpdateRowsValue(RowIndex, "connection", Locale.GetString("common.xmlError") + ex.Message, Color.Red, flag: true);
						}
					}
					else
					{
						// This branch does its own cleanup and returns, so it skips the shared
						// cleanup at the end of the method.
						MainForm.step2DataGridViewUpdateRowsValue(RowIndex, "configuration", Locale.GetString("common.Failed"), Color.Red, flag: true);
						if ("" != ResponseToken)
						{
							VerifyRegistration();
						}
						MainForm.step2DataGridViewUpdateRowsValue(RowIndex, "extCert", FormatPercent(6, p), Color.Black, flag: false);
						StopHeartbeat();
						SingleInstanceMutex.ReleaseMutex();
						return;
					}
				}
				else
				{
					// A missing local config file only marks the writeFile column; control falls
					// through to the shared cleanup.
					MainForm.step2DataGridViewUpdateRowsValue(RowIndex, "writeFile", Locale.GetString("common.Failed"), Color.Red, flag: true);
				}
			}
		}
		catch (Exception ex2)
		{
			Console.WriteLine("Error in Import:" + ex2.Message);
			MainForm.step2DataGridViewUpdateRowsValue(RowIndex, "configuration", Locale.GetString("common.Failed") + ex2.Message, Color.Red, flag: true);
		}
		// Runs on every path that reaches this point, including license failure and caught
		// exceptions.
		if (ResponseToken != null && "" != ResponseToken)
		{
			VerifyRegistration();
		}
		MainForm.step2DataGridViewUpdateRowsValue(RowIndex, "extCert", FormatPercent(6, p), Color.Black, flag: false);
		StopHeartbeat();
		SingleInstanceMutex.ReleaseMutex();
	}

	[MethodImpl(MethodImplOptions.NoInlining)]
	private bool DecompressPackage()
	{
		// Asks the server to extract only the model's config file and the extra filter from the
		// uploaded package; SecurityElement.Escape keeps quotes and angle brackets in the values
		// from breaking the markup.
		requestXml = "<ExecutionConfig><Zip Action=\"Decompress\" Source=\"" + SecurityElement.Escape(ResponseToken) + "\" Target=\"\" Overwrite=\"true\"><Filters><Filter>" + SecurityElement.Escape(configFileName) + "</Filter><Filter>" + SecurityElement.Escape(extraFilter) + "</Filter></Filters></Zip></ExecutionConfig>";
		string text = RequestText(requestXml, 10);
		if (text == null)
		{
			MainForm.step2DataGridViewUpdateRowsValue(RowIndex, "connection", Locale.GetString("common.Failed"), Color.Red, flag: true);
			return false;
		}
		XmlDocument xmlDocument = new XmlDocument();
		// With no resolver, parsing never fetches external DTDs or entities named in the response.
		xmlDocument.XmlResolver = null;
		xmlDocument.LoadXml(text);
		XmlNode xmlNode = xmlDocument.SelectSingleNode("/CallResult/Decompress");
		// If the Decompress node or its res attribute is missing, this throws and ResetState
		// reports it as an XML error.
		switch (xmlNode.Attributes["res"].Value)
		{
		case "done":
			if (MainForm.ImportForm.item_selectAll)
			{
				importAll = 1;
			}
			else
			{
				importAll = 0;
			}
			// Local guard that, together with uploadedCertFile, limits certificate uploads to one
			// per call, even if the package lists several certificate entries.
			bool flag = false;
			string text3 = Directory.GetCurrentDirectory() + "\\" + certFileName;
			string text4 = "CHECK_CERT-" + ServerUrl + "-" + DateTime.Now.Ticks;
			// The filters attribute is a comma-separated list of file names found in the package.
			// For filters "config.xml,config_VPN.xml" with name ticked and VPN unticked,
			// importName becomes 1 and importVpn becomes 0, and the rest stay -1; unknown names
			// are ignored.
			string[] array = xmlNode.Attributes["filters"].Value.Split(',');
			foreach (string text5 in array)
			{
				switch (text5)
				{
				case "config.xml":
					if (MainForm.ImportForm.item_name)
					{
						importName = 1;
					}
					else
					{
						importName = 0;
					}
					continue;
				case "config_Network.xml":
					if (MainForm.ImportForm.item_network)
					{
						importNetwork = 1;
					}
					else
					{
						importNetwork = 0;
					}
					continue;
				case "config_Account.xml":
					if (MainForm.ImportForm.item_account)
					{
						importAccount = 1;
					}
					else
					{
						importAccount = 0;
					}
					continue;
				case "config_Server.xml":
					if (MainForm.ImportForm.item_server)
					{
						importServer = 1;
					}
					else
					{
						importServer = 0;
					}
					continue;
				case "config_SNMP.xml":
					if (MainForm.ImportForm.item_snmp)
					{
						importSnmp = 1;
					}
					else
					{
						importSnmp = 0;
					}
					continue;
				case "config_VPN.xml":
					if (MainForm.ImportForm.item_vpn)
					{
						importVpn = 1;
					}
					else
					{
						importVpn = 0;
					}
					continue;
				case "config_DDNS.xml":
					if (MainForm.ImportForm.item_ddns)
					{
						importDdns = 1;
					}
					else
					{
						importDdns = 0;
					}
					continue;
				case "config_IoTStarter.xml":
					if (MainForm.ImportForm.item_iotstar)
					{
						importIotStarter = 1;
					}
					else
					{
						importIotStarter = 0;
					}
					continue;
				// The three certificate cases differ only in the type strings passed to UploadFile
				// and in which checkbox gates them. A missing local certificate file or a failed
				// upload aborts the whole step with false.
				case "ExteriorCert_Server":
					if (!MainForm.ImportForm.item_server && !MainForm.ImportForm.item_selectAll)
					{
						continue;
					}
					if (File.Exists(text3))
					{
						if (!string.IsNullOrEmpty(uploadedCertFile) || flag)
						{
							continue;
						}
						if (UploadFile(text4, text3, certFileName, "RAL_Server", "nx_internal"))
						{
							uploadedCertFile = certFileName;
							flag = true;
							continue;
						}
						MainForm.step2DataGridViewUpdateRowsValue(RowIndex, "extCert", Locale.GetString("common.Failed"), Color.Red, flag: true);
						return false;
					}
					MainForm.step2DataGridViewUpdateRowsValue(RowIndex, "extCert", Locale.GetString("extCert.FileNotFound"), Color.Red, flag: true);
					return false;
				case "ExteriorCert_VPN":
					if (!MainForm.ImportForm.item_vpn && !MainForm.ImportForm.item_selectAll)
					{
						continue;
					}
					if (File.Exists(text3))
					{
						if (!string.IsNullOrEmpty(uploadedCertFile) || flag)
						{
							continue;
						}
						if (UploadFile(text4, text3, certFileName, "RAL_OVPN", "nx_internal_VPN"))
						{
							uploadedCertFile = certFileName;
							flag = true;
							continue;
						}
						MainForm.step2DataGridViewUpdateRowsValue(RowIndex, "extCert", Locale.GetString("common.Failed"), Color.Red, flag: true);
						return false;
					}
					MainForm.step2DataGridViewUpdateRowsValue(RowIndex, "extCert", Locale.GetString("extCert.FileNotFound"), Color.Red, flag: true);
					return false;
				// Unlike the server and VPN entries, this one is not gated by any checkbox.
				case "ExteriorCert":
					if (File.Exists(text3))
					{
						if (!string.IsNullOrEmpty(uploadedCertFile) || flag)
						{
							continue;
						}
						if (UploadFile(text4, text3, certFileName, "RAL_CERT", "nx_internal_CERT"))
						{
							uploadedCertFile = certFileName;
							flag = true;
							continue;
						}
						MainForm.step2DataGridViewUpdateRowsValue(RowIndex, "extCert", Locale.GetString("common.Failed"), Color.Red, flag: true);
						return false;
					}
					MainForm.step2DataGridViewUpdateRowsValue(RowIndex, "extCert", Locale.GetString("extCert.FileNotFound"), Color.Red, flag: true);
					return false;
				default:
					continue;
				}
			}
			// Reached only when no certificate entry failed, whether or not a certificate was
			// uploaded.
			return true;
		case "failed":
			MainForm.step2DataGridViewUpdateRowsValue(RowIndex, "connection", Locale.GetString("common.Failed"), Color.Red, flag: true);
			return false;
		case "noData":
			MainForm.step2DataGridViewUpdateRowsValue(RowIndex, "connection", Locale.GetString("connection.fileNoCron"), Color.Red, flag: true);
			return false;
		case "noPower":
			MainForm.step2DataGridViewUpdateRowsValue(RowIndex, "connection", Locale.GetString("connection.fileNoPower"), Color.Red, flag: true);
			return false;
		case "noFile":
			MainForm.step2DataGridViewUpdateRowsValue(RowIndex, "connection", Locale.GetString("connection.fileNoFile"), Color.Red, flag: true);
			return false;
		default:
			// Unrecognized results show the raw response text to help diagnose the server reply.
			MainForm.step2DataGridViewUpdateRowsValue(RowIndex, "connection", Locale.GetString("connection.UnknowRes") + text, Color.Red, flag: true);
			return false;
		}
	}

	[MethodImpl(MethodImplOptions.NoInlining)]
	private bool ImportConfiguration()
	{
		XmlDocument xmlDocument = new XmlDocument();
		XmlElement xmlElement = xmlDocument.CreateElement("ImportConfig");
		xmlElement.SetAttribute("file", ResponseToken);
		// With all set to Yes, no per-item attributes are sent. Otherwise, with importName 1 and
		// importVpn 0 the request reads all="No" name="1" vpn="0".
		if (importAll == 1)
		{
			xmlElement.SetAttribute("all", "Yes");
		}
		else
		{
			xmlElement.SetAttribute("all", "No");
			if (importName != -1)
			{
				xmlElement.SetAttribute("name", importName.ToString());
			}
			if (importNetwork != -1)
			{
				xmlElement.SetAttribute("network", importNetwork.ToString());
			}
			if (importAccount != -1)
			{
				xmlElement.SetAttribute("account", importAccount.ToString());
			}
			if (importServer != -1)
			{
				xmlElement.SetAttribute("server", importServer.ToString());
			}
			if (importSnmp != -1)
			{
				xmlElement.SetAttribute("snmp", importSnmp.ToString());
			}
			if (importVpn != -1)
			{
				xmlElement.SetAttribute("vpn", importVpn.ToString());
			}
			if (importDdns != -1)
			{
				xmlElement.SetAttribute("ddns", importDdns.ToString());
			}
			if (importIotStarter != -1)
			{
				xmlElement.SetAttribute("iots", importIotStarter.ToString());
			}
		}
		// Both the certificates checkbox and an earlier successful certificate upload are required
		// before the cert attribute is added.
		if (MainForm.ImportForm.item_certificates && uploadedCertFile != null)
		{
			// Sends the name of the certificate file uploaded during DecompressPackage, when one
			// was uploaded.
			xmlElement.SetAttribute("cert", uploadedCertFile.ToString());
		}
		xmlDocument.AppendChild(xmlElement);
		// XmlWriter.Create with default settings writes an XML declaration before the ImportConfig
		// element.
		using (StringWriter stringWriter = new StringWriter())
		{
			using (XmlWriter xmlWriter = XmlWriter.Create(stringWriter))
			{
				xmlDocument.WriteTo(xmlWriter);
				// Flushing first makes sure the whole element is in the string builder before it
				// is read.
				xmlWriter.Flush();
				requestXml = stringWriter.GetStringBuilder().ToString();
			}
		}
		string text = RequestText(requestXml, 10);
		if (text == null)
		{
			MainForm.step2DataGridViewUpdateRowsValue(RowIndex, "connection", Locale.GetString("common.Failed"), Color.Red, flag: true);
			return false;
		}
		XmlDocument xmlDocument2 = new XmlDocument();
		xmlDocument2.XmlResolver = null;
		xmlDocument2.LoadXml(text);
		switch (xmlDocument2.SelectSingleNode("/CallResult/Import").Attributes["res"].Value)
		{
		case "done":
		{
			// Parses the inner markup of the response document's last top-level node as its own
			// document; UpdateExternalCertificate later requires its first node to be
			// ExteriorCertConfigInfo.
			string xml = xmlDocument2.LastChild.InnerXml;
			XmlDocument xmlDocument3 = new XmlDocument();
			xmlDocument3.XmlResolver = null;
			xmlDocument3.LoadXml(xml);
			importResult = xmlDocument3;
			return true;
		}
		case "failed":
			MainForm.step2DataGridViewUpdateRowsValue(RowIndex, "connection", Locale.GetString("common.Failed"), Color.Red, flag: true);
			return false;
		default:
			MainForm.step2DataGridViewUpdateRowsValue(RowIndex, "connection", Locale.GetString("connection.UnknowRes") + text, Color.Red, flag: true);
			return false;
		}
	}

	[MethodImpl(MethodImplOptions.NoInlining)]
	private bool UpdateExternalCertificate()
	{
		// Uses the document produced by ImportConfiguration, so this must not run unless that step
		// returned true.
		XmlNode xmlNode = importResult.ChildNodes[0];
		if (xmlNode.Name == "ExteriorCertConfigInfo")
		{
			((XmlElement)xmlNode).SetAttribute("fileId", ResponseToken);
		}
		else
		{
			MainForm.step2DataGridViewUpdateRowsValue(RowIndex, "extCert", Locale.GetString("extCert.InvalidXML"), Color.Red, flag: true);
			return false;
		}
		// The edited result document, now carrying fileId, is sent back unchanged as the request.
		string text = RequestText(importResult.InnerXml, 10);
		if (text == null)
		{
			MainForm.step2DataGridViewUpdateRowsValue(RowIndex, "extCert", Locale.GetString("common.Failed"), Color.Red, flag: true);
			return false;
		}
		XmlDocument xmlDocument = new XmlDocument();
		xmlDocument.XmlResolver = null;
		xmlDocument.LoadXml(text);
		switch (xmlDocument.SelectSingleNode("/CallResult/Update_ExternalCert").Attributes["res"].Value)
		{
		// Both processing and done count as success; only done shows the wait-for-apply message
		// before polling starts.
		case "processing":
			return true;
		case "done":
			MainForm.step2DataGridViewUpdateRowsValue(RowIndex, "extCert", Locale.GetString("extCert.WaitApply"), Color.Blue, flag: true);
			return true;
		case "failed":
			MainForm.step2DataGridViewUpdateRowsValue(RowIndex, "extCert", Locale.GetString("extCert.FailedWithoutApply"), Color.Red, flag: true);
			return false;
		case "noPower":
			MainForm.step2DataGridViewUpdateRowsValue(RowIndex, "extCert", Locale.GetString("extCert.FileNoPower"), Color.Red, flag: true);
			return false;
		default:
			MainForm.step2DataGridViewUpdateRowsValue(RowIndex, "extCert", Locale.GetString("connection.UnknowRes") + text, Color.Red, flag: true);
			return false;
		}
	}

	[MethodImpl(MethodImplOptions.NoInlining)]
	private bool WaitForCertificateApply()
	{
		// Counts failed status requests over the whole poll and is never reset. With the check num
		// > 12, the 14th null response ends the poll, after 13 extra waits of 5 seconds.
		int num = 0;
		// Gives the device time to begin applying the certificate before the first status request.
		Thread.Sleep(10000);
		while (true)
		{
			string text = "<ExternalCert_Status fileId=\"" + SecurityElement.Escape(ResponseToken) + "\" />";
			string text2 = RequestText(text, 10);
			if (text2 == null)
			{
				if (num > 12)
				{
					MainForm.step2DataGridViewUpdateRowsValue(RowIndex, "extCert", Locale.GetString("extCert.CheckApplyTimeout"), Color.Red, flag: true);
					return false;
				}
				num++;
				Thread.Sleep(5000);
				continue;
			}
			XmlDocument xmlDocument = new XmlDocument();
			xmlDocument.XmlResolver = null;
			xmlDocument.LoadXml(text2);
			switch (xmlDocument.SelectSingleNode("/CallResult/ExternalCert_Status").Attributes["res"].Value)
			{
			case "done":
				MainForm.step2DataGridViewUpdateRowsValue(RowIndex, "extCert", Locale.GetString("extCert.Success"), Color.Blue, flag: true);
				return true;
			// A processing reply has no retry limit, so polling continues until done, failed or an
			// unrecognized result.
			case "processing":
				Thread.Sleep(5000);
				continue;
			case "failed":
				MainForm.step2DataGridViewUpdateRowsValue(RowIndex, "extCert", Locale.GetString("extCert.Failed"), Color.Red, flag: true);
				return false;
			}
			// Unrecognized results show the raw reply and leave the loop, so the method returns
			// false.
			MainForm.step2DataGridViewUpdateRowsValue(RowIndex, "extCert", Locale.GetString("extCert.CheckApplyErr") + text2, Color.Red, flag: true);
			break;
		}
		return false;
	}
}
