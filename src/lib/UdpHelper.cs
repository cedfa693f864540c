/*
 * Wraps a native search library that broadcasts over UDP and lists the modules that answer.
 * do_scan clears the shared static lists, initialises the library once, and starts a broadcast. It
 * then polls the found count, fetching each new module by index through Get_Usearch_Node_State.
 * Only modules whose alias begins with DeviceNamePrefix are stored, one entry per list at the same
 * position. Callers read the lists after do_scan returns.
 */
using System;
using System.Collections.Generic;
using System.Text;
using System.Windows.Forms;
using System.Threading;

namespace lib
{
    public class UdpHelper
    {

        [System.Runtime.InteropServices.DllImport("USearch.dll", EntryPoint = "USearch_Init")]
        public static extern int USearch_Init(int iListenPort);

        [System.Runtime.InteropServices.DllImport("USearch.dll", EntryPoint = "USearch_Close")]
        public static extern void USearch_Close();

        [System.Runtime.InteropServices.DllImport("USearch.dll", EntryPoint = "USearch_BroadcastStart")]
        public static extern int USearch_BroadcastStart(string sBroadcastIP, int iSearchPort, string sCommand);

        [System.Runtime.InteropServices.DllImport("USearch.dll", EntryPoint = "USearch_BroadcastStop")]
        public static extern int USearch_BroadcastStop();

        [System.Runtime.InteropServices.DllImport("USearch.dll", EntryPoint = "USearch_GetCount")]
        public static extern int USearch_GetCount();

        [System.Runtime.InteropServices.DllImport("USearch.dll", EntryPoint = "USearch_GetModuleInfo")]
        public static extern int USearch_GetModuleInfo(int NodeIndex, StringBuilder sName, StringBuilder sAlias, StringBuilder sIP, StringBuilder sMask, StringBuilder sGate, StringBuilder sMac, ref int iDhcp);

        [System.Runtime.InteropServices.DllImport("USearch.dll", EntryPoint = "USearch_ConfigModule")]
        public static extern int USearch_ConfigModule(int NodeIndex, StringBuilder sIP, StringBuilder sMask, StringBuilder sGate, StringBuilder sMac, int iDhcp, StringBuilder sAlias);

        [System.Runtime.InteropServices.DllImport("USearch.dll", EntryPoint = "USearch_GetState")]
        public static extern int USearch_GetState();

        [System.Runtime.InteropServices.DllImport("USearch.dll", EntryPoint = "USearch_SetOptions")]
        public static extern int USearch_SetOptions(UInt64 searchtimeout, int findNumber);


        /// <summary>
        /// This flag is set only after USearch_Init returns 0. It is cleared when a broadcast fails
        /// to start, so the next scan initialises again.
        /// </summary>
        public static bool IsUdpInited = false;

        public static string DeviceNamePrefix = "WISE-28";

        /// <summary>
        /// These lists run in parallel: entry k of each describes the same module. U_Index holds
        /// the search index that module was fetched with.
        /// </summary>
        public static List<string> U_Name = new List<string>();
        public static List<string> U_Alias = new List<string>();
        public static List<string> ModuleIps = new List<string>();
        public static List<string> U_Mask = new List<string>();
        public static List<string> U_Gateway = new List<string>();
        public static List<string> U_MAC = new List<string>();
        public static List<int> ModuleDhcpFlags = new List<int>();
        public static List<int> U_Index = new List<int>();

        /// <summary>
        /// Because the lists are cleared first, a failed init or a swallowed exception leaves only
        /// what was gathered before it. Passing false leaves the broadcast running after the scan.
        /// </summary>
        public static void do_scan(bool stop_Broadcast)
        {
            U_Name.Clear();
            U_Alias.Clear();
            ModuleIps.Clear();
            U_Mask.Clear();
            U_Gateway.Clear();
            U_MAC.Clear();
            ModuleDhcpFlags.Clear();
            U_Index.Clear();

            // +++++ UDP (USearch) +++++
            try
            {
                if (IsUdpInited == false)
                {
                    if (USearch_Init(54321) != 0)
                    {
                        return;
                    }
                    IsUdpInited = true;
                }

                USearch_SetOptions(3000, 0); //timeout(ms)
                Thread.Sleep(100);

                string sBroadcastIP = "255.255.255.255";
                if (USearch_BroadcastStart(sBroadcastIP, 57188, "this is WagicBroadcast") < 0)
                {
                    IsUdpInited = false;
                    return;
                }

                // we C# code.Wait the search to complete
                int x = 0;
                int iFindNumber = 0;
                int iIdleCount = 0;

                for (; ; )
                {
                    iFindNumber = USearch_GetCount();
                    // x counts the indices fetched so far, and fetching starts at 1. If the count
                    // reads 2, one pass fetches index 1 and the next fetches index 2. Only then
                    // does the idle branch run.
                    if (x < iFindNumber)
                    {
                        x++;
                        if (Get_Usearch_Node_State(x) < 0)
                        {
                            // A failed fetch undoes the increment and ends the scan, so modules at
                            // later indices are not fetched.
                            x--;
                            break;
                        }
                        Thread.Sleep(200);
                    }
                    else
                    {
                        Thread.Sleep(200);

                        // Each idle 200 ms pass with state not 1 adds one; after four such passes
                        // (about 800 ms with no new modules) the loop gives up. A pass where state
                        // is 1 ends the loop, as every module found has been fetched.
                        if (USearch_GetState() != 1)// 0 is updating,1 is had done.
                        {
                            iIdleCount++;
                        }
                        else
                            break;
                        // iIdleCount is never reset when new modules arrive. The limit of four
                        // therefore counts idle passes over the whole scan, not only consecutive
                        // ones.
                        if (iIdleCount > 3)
                            break;
                    }
                }

                if (stop_Broadcast)
                    USearch_BroadcastStop();
            }
            catch { }
        }
        /// <summary>
        /// Returns the native error code unchanged when it is negative. Otherwise it returns 0
        /// whether or not the module was kept, so the lists can hold fewer entries than the indices
        /// fetched.
        /// </summary>
        private static int Get_Usearch_Node_State(int i)// i is index,max value is the value of usearch_getcount
        {
            int iRet;
            int iDhcp = 0;

            // These capacities fix the size of each buffer the native call writes into.
            StringBuilder sName = new StringBuilder(30);
            StringBuilder sAlias = new StringBuilder(40);
            StringBuilder sIP = new StringBuilder(20);
            StringBuilder sMask = new StringBuilder(20);
            StringBuilder sGate = new StringBuilder(20);
            StringBuilder sMac = new StringBuilder(20);
            iRet = USearch_GetModuleInfo(i ,sName, sAlias, sIP, sMask, sGate, sMac, ref iDhcp);
            if (iRet < 0)
            {
                return iRet;
            }
            else
            {
                if (sAlias.ToString().StartsWith(DeviceNamePrefix))
                {
                    U_Name.Add(sName.ToString());
                    U_Alias.Add(sAlias.ToString());
                    ModuleIps.Add(sIP.ToString());
                    U_Mask.Add(sMask.ToString());
                    U_Gateway.Add(sGate.ToString());
                    // The MAC is stored in lower case, whatever case the native side returns.
                    U_MAC.Add(sMac.ToString().ToLower());
                    ModuleDhcpFlags.Add(iDhcp);
                    U_Index.Add(i);
                }
                return 0;
            }
        }
    }
}
