/*
 * Starts socat to create a raw pseudo-terminal in a fresh temp folder, with Modem636.exe running
 * under mono on the other end. Agent tasks then run against that port through the Modem636 class.
 * The constructor blocks until the child reports ready and the port link exists. Dispose stops the
 * process and deletes the folder, including the write log the tests read. Static helpers build
 * tasks from agent templates in Settings and read results back by XPath.
 */
using System;
using System.Diagnostics;
using System.IO;
using System.Xml;
using Cynovan.Obmetra;
using Cynovan.Obmetra.Agent;

namespace F_Tool__DE.Tests
{
    /// <summary>
    /// Starts the modem stand-in behind a pty (socat) and runs agents' tasks through Modem636 as
    /// Agency.DoTask does. The test process needs the line library preloaded (see the README).
    /// </summary>
    internal sealed class ModemStandIn : IDisposable
    {
        private readonly Process _socat;
        private readonly string _folder = Path.Combine(Path.GetTempPath(), Guid.NewGuid().ToString("N"));

        internal ModemStandIn(string arguments = "")
        {
            Directory.CreateDirectory(_folder);
            string standIn = Path.Combine(Path.GetDirectoryName(typeof(ModemStandIn).Assembly.Location), "Modem636.exe");
            var start = new ProcessStartInfo("socat", string.Format(
                "pty,raw,echo=0,link={0} \"EXEC:mono {1} --log {2} {3}\"", PortName, standIn, LogPath, arguments));
            start.UseShellExecute = false;
            // Standard error is redirected so the constructor can wait for the "ready" line.
            start.RedirectStandardError = true;
            _socat = Process.Start(start);
            string line;
            // Reads standard error until a line contains "ready" or the stream ends, then polls
            // every 20 ms for the pty link.
            while ((line = _socat.StandardError.ReadLine()) != null && !line.Contains("ready")) { }
            while (!File.Exists(PortName) && !_socat.HasExited) System.Threading.Thread.Sleep(20);
            if (_socat.HasExited) throw new InvalidOperationException("The modem stand-in did not start.");
        }

        internal string PortName { get { return Path.Combine(_folder, "ttyM636"); } }

        internal string LogPath { get { return Path.Combine(_folder, "writes.log"); } }

        internal string Log { get { return File.Exists(LogPath) ? File.ReadAllText(LogPath) : string.Empty; } }

        /// <summary>A new task of the agent, from its template, for the given radio address.</summary>
        internal static XmlElement NewTask(Agent agent, string radioAddress)
        {
            var doc = new XmlDocument();
            // Deep-imports the template so edits to the task never change Settings. The template
            // must have a Param/RadioAddr element.
            var task = (XmlElement)doc.AppendChild(doc.ImportNode(
                Settings.GetNode("/Settings/Agents/Agent[@Name='" + agent.Name + "']/Template/Task"), true));
            task.SelectSingleNode("Param/RadioAddr").InnerText = radioAddress;
            return task;
        }

        internal static void SetParam(XmlElement task, string path, string value)
        {
            XmlElement element = (XmlElement)task.SelectSingleNode("Param");
            // Walks the path from Param and creates each missing element.
            foreach (string name in path.Split('/'))
            {
                XmlElement child = (XmlElement)element.SelectSingleNode(name);
                if (child == null)
                {
                    // For a step like "Counter[@SubUnit='1']", 11 is the length of "[@SubUnit='",
                    // so the element is Counter and the single character 1 becomes the SubUnit
                    // attribute.
                    int at = name.IndexOf("[@SubUnit='");
                    child = task.OwnerDocument.CreateElement(at < 0 ? name : name.Substring(0, at));
                    if (at >= 0) child.SetAttribute("SubUnit", name.Substring(at + 11, 1));
                    element.AppendChild(child);
                }
                element = child;
            }
            element.InnerText = value;
        }

        /// <summary>Runs the task as Agency.DoTask does: opens the modem, runs it, closes.</summary>
        internal bool Run(Agent agent, XmlElement task)
        {
            // Uses a new modem per run, closed in the finally block even when DoTask throws.
            var modem = new Modem636();
            modem.PortName = PortName;
            try
            {
                modem.Open();
                return agent.DoTask(task, modem);
            }
            finally
            {
                modem.Close();
            }
        }

        internal static string Result(XmlElement task)
        {
            return task.SelectSingleNode("Data/Result").InnerText;
        }

        internal static string Value(XmlElement task, string accessKey)
        {
            // The "//" matches records at any depth under Data, such as inside MbusBlock, and
            // takes the first match. Returns null if there is none.
            XmlNode value = task.SelectSingleNode("Data//MbusRecord[@AccessKey='" + accessKey + "']/Value");
            return value == null ? null : value.InnerText;
        }

        public void Dispose()
        {
            if (!_socat.HasExited) _socat.Kill();
            // Waits for the process to end before deleting the folder it logs into.
            _socat.WaitForExit();
            Directory.Delete(_folder, true);
        }
    }
}
