using System;
using System.Diagnostics;
using System.IO.Ports;
using System.Media;
using System.Windows.Forms;
using System.Xml;
using Cynovan.Obmetra.Road;
using Cynovan.Utils;

namespace Cynovan.Obmetra.Agent {
    internal static class Agency {
        private static IWin32Window _owner;
        private static AgentList _agentList;
        public static readonly string CurrentPathForXsl;
        public const string DefaultPathForXsl = @"file://\Program Files\Cynovan916\";

        static Agency() {
            _owner = null;
            _agentList = new AgentList();

            CurrentPathForXsl = 
                "file://" + ApplicationCF.StartupPath + System.IO.Path.DirectorySeparatorChar;

            // This order is the order shown in the agent lists and selector forms.
            _agentList.Add(new Read502Agent());
            _agentList.Add(new Read531Agent());
            _agentList.Add(new Read539Agent());
            _agentList.Add(new Read540Agent());
            _agentList.Add(new Read541Agent());
            _agentList.Add(new Read556Agent());
            _agentList.Add(new Read566Agent());
            _agentList.Add(new Read580Agent());
            _agentList.Add(new Read581Agent());
            _agentList.Add(new Read590Agent());
            _agentList.Add(new Read739Agent());
            _agentList.Add(new Param502Agent());
            _agentList.Add(new Param540Agent());
            _agentList.Add(new Param541Agent());
            _agentList.Add(new Param556Agent());
            _agentList.Add(new Param566Agent());
            _agentList.Add(new Param580Agent());
            _agentList.Add(new Param581Agent());
            _agentList.Add(new Param590Agent());
        }

        /// <summary>Fills the specified ListBox control with the contents of the 
        /// internal Agent list.</summary>
        /// <param name="lb">Target ListBox control.</param>
        internal static void FillListBox(ListBox lb) {
            lb.Items.Clear();

            foreach (Agent agent in _agentList) {
                lb.Items.Add(agent);
            }
        }

        /// <summary>This function will cause an agent selector form to appear on the
        /// screen, and after the user has selected an agent and clicked OK, it will
        /// cause the agent to present it's new task form. The agent will append the 
        /// new task to the specified container.</summary>
        /// <param name="container">An XmlDocumentFragment to which a new task will
        /// be appended.</param>
        internal static void AddTask(XmlDocumentFragment container) {
            AgentSelectorForm selector = new AgentSelectorForm();
            Agent selectedAgent = selector.SelectAnAgent(_agentList);

            if (selectedAgent != null) {
                selectedAgent.CreateTask(container);
            }
        }

        /// <summary>This function will cause an agent selector form to appear on the
        /// screen, and after the user has selected an agent and clicked OK, it will
        /// cause the agent to present it's options form. The agent will remember the 
        /// options automatically when the form is exited.</summary>
        internal static void AgentOptions() {
            /*
             * first, we make a smaller list of only those agents that actually have options
             */
            AgentList smallAgentList = new AgentList();

            foreach (Agent agent in _agentList) {
                if (agent.HasOptions) {
                    smallAgentList.Add(agent);
                }
            }

            AgentSelectorForm selector = new AgentSelectorForm();
            Agent selectedAgent = selector.SelectAnAgent(smallAgentList);
            selector.Dispose();

            if (selectedAgent != null) {
                selectedAgent.EditOptions();
            }
        }

        /// <summary>This function will cause each agent to query its list of warning
        /// rules and append any applicable warnings to the provided task. If there are
        /// no applicable warnings, no Warnings element is appended. If the specified
        /// task already contains a Warnings element, it is deleted.
        /// </summary>
        /// <param name="task">An XmlElement representing the task to be checked for 
        /// warnings.</param>
        internal static void ApplyWarningRules(XmlElement task) {
            /*
             * this will tell us which agent we are working with
             */
            string agentName = task.GetAttribute("Agent");

            /*
             * this will destroy any Warnings element that is already there
             */
            ExtraXml.RemoveChildElement(task, "Warnings");

            /*
             * here we will build a new Warnings element off the one specified
             */
            XmlElement warningsElem = task.OwnerDocument.CreateElement("Warnings");

            /*
             * now we go through each warning in the settings file for this agent, so
             * that the warnings will be appended in the order they appear in the settings
             */
            foreach (XmlElement warningElem in Settings.SelectNodes(
                    string.Format(
                        "/Settings/Agents/Agent[@Name='{0}']/Warnings/Warning[@Apply=1 and @Code]",
                        agentName), false)) {
                /*
                 * we retrieve the warning rule from the settings, by warning code
                 */
                XmlElement ruleElem = (XmlElement) Settings.GetNode(
                    string.Format(
                        "/Settings/Agents/Agent[@Name='{0}']/Warnings/Warning[@Code='{1}' and Rule and Caption]",
                        agentName, warningElem.GetAttribute("Code")));

                // The Rule text is an XPath evaluated against the task; any match raises the
                // warning.
                if (task.SelectNodes(ruleElem.SelectSingleNode("Rule").InnerText).Count > 0) {
                    /*
                     * we add the warning into the new Warnings element
                     */
                    XmlElement newWarningElem = warningsElem.OwnerDocument.CreateElement("Warning");

                    newWarningElem.SetAttribute("Code", ruleElem.GetAttribute("Code"));
                    // The caption belongs to the settings document, so it must be imported before
                    // it can join the task.
                    newWarningElem.AppendChild(newWarningElem.OwnerDocument.ImportNode(ruleElem.SelectSingleNode("Caption"), true));

                    warningsElem.AppendChild(newWarningElem);
                }
            }

            /*
             * if there were any warnings, add the Warnings element 
             */
            if (warningsElem.HasChildNodes) {
                task.AppendChild(warningsElem);
            }
        }

        /// <summary>Identifies the correct agent for a task, and then causes that agent
        /// to present a form describing the meaning of the task and its parameters.</summary>
        /// <param name="task">An XmlElement that represents the task to be displayed.</param>
        internal static void DisplayTaskProperties(XmlElement task) {
            Agent agent = _agentList.Find(task.GetAttribute("Agent"));
            if (agent != null) {
                agent.DisplayTaskProperties(task);
            }
        }

        /// <summary>Performs a series of tasks in the task list.</summary>
        /// <param name="owner">Identifies the window which will own child windows created by
        /// this function, including the tasks progress window, and any message boxes.</param>
        /// <param name="taskList">An array of tasks to be executed.</param>
        internal static void DoTask(IWin32Window owner, XmlNodeList taskList) {
            // Declared outside the try so the exception report can name the agent and task that
            // failed.
            XmlElement task = null;
            Agent agent = null;
            TasksProgressForm progressForm = new TasksProgressForm();

            progressForm.Clear();
            progressForm.Total = taskList.Count;

            /*
             * we have to cache the owner so that we can pass it to the message box 
             * function later on
             */
            _owner = owner;

            /*
             * we display a tasks progress form so that the user can follow the steps
             * that are being performed; this is important because the user might consider
             * moving the meters away from the radio before the procedure is finished
             */
            progressForm.Show(_owner);

            /*
             * serial Communications port
             */
            Modem636 modem = new Modem636();

            /*
             * we want to monitor any changes in radio status from the 636 modem
             */
            modem.RadioStateChanged +=
                new RadioStateChangedEventHandler(progressForm.Modem636_RadioStateChanged);

            try {
                /*
                 * we fetch the port name from the application settings and set that
                 * as the port name in the 636 modem. any error will be reported as an
                 * exception.
                 */
                modem.PortName = Settings.GetString("/Settings/SerialPort");
                modem.Open();

                for (int taskIndex = 0; taskIndex < taskList.Count; ++taskIndex) {
                    task = (XmlElement) taskList.Item(taskIndex);

                    progressForm.Text1 = task.GetAttribute("Caption");
                    // A task without Param/RadioAddr throws here and ends the whole run through
                    // the catch below.
                    progressForm.Text2 = task.SelectSingleNode("Param/RadioAddr").InnerText;

                    agent = _agentList.Find(task.GetAttribute("Agent"));

                    if (agent != null) {
                        Trace.WriteLine(
                            string.Format(
                                "DoTask, Agent: {0}, RadioAddr: {1}",
                                agent.Name, task.SelectSingleNode("Param/RadioAddr").InnerText),
                            "Info");

                        if (agent.DoTask(task, modem)) {
                            task.SetAttribute("Status", "Done");

                            /*
                             * try to create warnings for this task
                             */
                            Agency.ApplyWarningRules(task);

                            /*
                             * beep
                             */
                            SystemSounds.Beep.Play();

                            progressForm.Done = progressForm.Done + 1;
                        } else {
                            /*
                             * beep
                             */
                            SystemSounds.Exclamation.Play();

                            progressForm.Done = progressForm.Done + 1;
                            progressForm.Error = progressForm.Error + 1;
                        }
                    } else {
                        Trace.WriteLine(
                            string.Concat("Agency.DoTask, agent not found: '",
                            task.GetAttribute("Agent"), "'."), "Error");
                    }

                    // Abort is checked only between tasks; the current task always runs to its
                    // end.
                    if (progressForm.AbortRequested) {
                        break;
                    }
                }
            } catch (System.IO.IOException exc) {
                ReportDoTaskException(exc, agent, task);
            } catch (Exception exc) {
                ReportDoTaskException(exc, agent, task);
            } finally {
                // Closing in finally releases the serial port even after an error, so the next run
                // can open it.
                modem.Close();

                /*
                 * cleanup the event, because otherwise we keep a reference to the 
                 * progress form until the application exits
                 */
                modem.RadioStateChanged -=
                    new RadioStateChangedEventHandler(progressForm.Modem636_RadioStateChanged);
            }

            progressForm.Hide();
            progressForm.Dispose();
        }

        /// <summary>Identifies the correct agent for a task, and then causes that agent
        /// to present a form to the user in order to let the user edit the paramter
        /// settings.</summary>
        /// <param name="task">An XmlElement that represents the task to be displayed.</param>
        internal static void EditTask(XmlElement task) {
            Agent agent = _agentList.Find(task.GetAttribute("Agent"));
            if (agent != null) {
                agent.EditTask(task);
            }
        }

        /// <summary>Lets user specify rules for conditional warnings.</summary>
        internal static void EditWarningRules() {
            /*
             * first, we make a smaller list of only those agents that actually have conditional
             * warnings
             */
            AgentList smallAgentList = new AgentList();

            foreach (Agent agent in _agentList) {
                if (agent.HasWarningRules) {
                    smallAgentList.Add(agent);
                }
            }

            /*
             * now, we invoke the WarningRulesForm object and let the user play around with
             * warning rules
             */
            WarningRulesForm form = new WarningRulesForm();
            form.EditWarningRules(smallAgentList);
            form.Dispose();
        }

        internal static void Initialize() {
        }

        /// <summary>
        /// The indent is restored before the message box so later trace output is not left nested.
        /// </summary>
        private static void ReportDoTaskException(Exception except, Agent agent, XmlElement task) {
            Trace.WriteLine(except, "Error");
            Trace.IndentLevel = Trace.IndentLevel + 1;

            if (agent != null) {
                Trace.WriteLine(agent.Name, "agent");
            } else {
                Trace.WriteLine("null", "agent");
            }

            if (task != null) {
                Trace.WriteLine(task.OuterXml, "task");
            } else {
                Trace.WriteLine("null", "task");
            }

            Trace.IndentLevel = Trace.IndentLevel - 1;

            MessageBox.Show(
                _owner,
                except.Message,
                Cynovan.Obmetra.Properties.Resources.ErrorTitle,
                MessageBoxButtons.OK,
                MessageBoxIcon.Hand,
                MessageBoxDefaultButton.Button1);
        }
    }
}
