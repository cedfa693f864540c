/*
 * Reads a device's name and version without logging in and writes them into that device's row of
 * the step-2 grid. A cell shows N/A in red when its query fails or the device answers with no
 * usable value. start holds the mutex for the whole exchange and runs the alive timer while the
 * two queries are made.
 */
using System;
using System.Xml;
using System.Drawing;
using System.Threading;

namespace WISE_Utility
{
    class ActCheckInfo: action_base
    {
        public ActCheckInfo(Mutex _block_m, Form1 _main_F, int _cIndex, string _ip, string _pw) : base(_block_m, _main_F, _cIndex, _ip, _pw)
        {

        }

        public override void start()
        {
            try
            {
                // Waits for the mutex handed to the constructor, so actions built with the same
                // mutex run one after another; it is released after the catch, on both paths.
                Block_M.WaitOne();
                start_alive_timer();
                string nickname = get_nickname();
                string version = get_version();
                MAIN_F.step2DataGridViewUpdateRowsValue(Index, "step2_nickname", nickname, (nickname.Equals("N/A") ? Color.Red : Color.Black), true);
                MAIN_F.step2DataGridViewUpdateRowsValue(Index, "step2_version", version, (version.Equals("N/A") ? Color.Red : Color.Black), true);
            }
            catch (Exception ex)
            {
                Console.WriteLine("ActCheckInfo start Exception:" + ex.Message);
                MAIN_F.step2DataGridViewUpdateRowsValue(Index, "step2_nickname", "N/A", Color.Red, true);
                MAIN_F.step2DataGridViewUpdateRowsValue(Index, "step2_version", "N/A", Color.Red, true);
            }
            stop_alive_timer();
            Block_M.ReleaseMutex();
        }

        string get_nickname()
        {
            string CMD = "<NAME/>";
            // A 3-second timeout keeps an unreachable device from stalling the row; a null reply,
            // from a network error or timeout, becomes N/A.
            string ret = Do_Query_AddTimeout(CMD, 3);
            if (ret == null)
            {
                return "N/A";
            }

            XmlDocument doc = new XmlDocument();
            doc.XmlResolver = null;
            // A reply that is not well-formed XML throws here, outside the try below, and reaches
            // start's catch, which writes N/A to both cells.
            doc.LoadXml(ret);
            XmlNode node;
            node = doc.SelectSingleNode("NAME");
            try
            {
                string name = node.Attributes["name"].Value;
                // The device reports a missing name as the literal text null, which is shown as
                // N/A like any other failure.
                if (name == "null")
                {
                    return "N/A";
                }
                return name;
            }
            catch
            {
                return "N/A";
            }
        }

        string get_version()
        {
            string CMD = "<VERSION key=\"" + Login_PID + "\"/>";
            string ret = Do_Query_AddTimeout(CMD, 3);
            if (ret == null)
            {
                return "N/A";
            }

            XmlDocument doc = new XmlDocument();
            doc.XmlResolver = null;
            doc.LoadXml(ret);
            XmlNode node;
            node = doc.SelectSingleNode("VERSION");
            try
            {
                string ver = node.Attributes["ver"].Value;
                if (ver == "null")
                {
                    return "N/A";
                }
                return ver;
            }
            catch
            {
                return "N/A";
            }
        }
    }
}
