/*
 * Opens each of the program's forms, round-trips stored tasks through two parameter editors and
 * drives modal editor dialogs from a timer. Opens creates and disposes the forms one at a time.
 * The nested Editor classes expose the protected load and save steps. CountWarnings presses
 * buttons in a dialog and closes and counts any message boxes the dialog raises. Field reads a
 * dialog's private controls by reflection, so the tests can fill them in.
 */
using System;
using System.Linq;
using System.Reflection;
using System.Windows.Forms;
using System.Xml;
using Cynovan.Obmetra.Agent;
using Cynovan.Obmetra.Gui;
using Xunit;

namespace F_Tool__DE.Tests
{
    /// <summary>Each form takes its layout from its resources as it is created.</summary>
    public class FormTests
    {
        /// <summary>
        /// A form laid out from its resources has a nonzero client width. Each form is disposed
        /// before the next one is created.
        /// </summary>
        private static void Opens(params Func<Form>[] forms)
        {
            foreach (Func<Form> create in forms)
            {
                using (Form form = create())
                {
                    Assert.NotEqual(0, form.ClientSize.Width);
                }
            }
        }

        [Fact]
        public void MainWindowAndSmallFormsOpen()
        {
            Opens(() => new F_Tool__DE.MainForm(), () => new TasksProgressForm(), () => new TaskEditorForm(),
                () => new Read502TaskEditorForm(), () => new AgentSelectorForm(), () => new WarningRulesForm(),
                () => new OptionsForm(), () => new Param556OptionsForm(), () => new Param566OptionsForm());
        }

        [Fact]
        public void ParamEditorsOf502To590Open()
        {
            Opens(() => new Param502TaskEditorForm(), () => new Param540TaskEditorForm(),
                () => new Param580TaskEditorForm(), () => new Param590TaskEditorForm());
        }

        [Fact]
        public void TabbedParamEditorsOpen()
        {
            Opens(() => new Param541TaskEditorForm(), () => new Param556TaskEditorForm(), () => new Param566TaskEditorForm());
        }

        private class Editor502 : Param502TaskEditorForm
        {
            /// <summary>
            /// LoadTaskInfo and SaveTaskInfo are protected, so the subclass calls them in turn: it
            /// shows the task in the form and then writes it straight back.
            /// </summary>
            internal void RoundTrip(XmlElement task) { LoadTaskInfo(task); SaveTaskInfo(task); }
        }

        [Fact]
        public void Param502SavesTheCheckedMonthsAndQuarters()
        {
            var doc = new XmlDocument();
            doc.LoadXml("<Task Caption='502'><Param><RadioAddr>00000502</RadioAddr><PeriodA>" +
                "<Item Month='3' Quarter='2' /><Item Month='12' Quarter='4' /></PeriodA></Param></Task>");
            // The stored XML is kept so the test can show that loading and then saving leaves the
            // task text exactly as it was.
            string stored = doc.OuterXml;
            using (var editor = new Editor502())
            {
                editor.RoundTrip(doc.DocumentElement);
                var periods = (ListView)typeof(Param502TaskEditorForm).GetField("_periodA",
                    System.Reflection.BindingFlags.Instance | System.Reflection.BindingFlags.NonPublic).GetValue(editor);

                Assert.Equal(stored, doc.OuterXml);
                // The list holds four quarters for each of the twelve months, ordered month by
                // month. Month=3 Quarter=2 sits at (3−1)×4+(2−1)=9, and Month=12 Quarter=4 sits at
                // 47.
                Assert.Equal(48, periods.Items.Count);
                Assert.Equal(2, periods.CheckedItems.Count);
                Assert.Contains("März", periods.Items[9].Text);
                Assert.True(periods.Items[9].Checked);
                Assert.Contains("Dezember", periods.Items[47].Text);
            }
        }

        private class Editor541 : Param541TaskEditorForm
        {
            internal void RoundTrip(XmlElement task) { LoadTaskInfo(task); SaveTaskInfo(task); }
        }

        [Fact]
        public void Param541KeepsAStoredTaskWithBothCounters()
        {
            var doc = new XmlDocument();
            doc.LoadXml("<Task Caption='541'><Param><RadioAddr>00000541</RadioAddr><Password>00000000</Password>" +
                "<IdNumber>11223344</IdNumber><SetDay>2000-06-30</SetDay>" +
                "<FlowReversal>0</FlowReversal><Counter2>1</Counter2><Fraud1>1</Fraud1><Fraud2>1</Fraud2>" +
                "<Counter SubUnit='1'><IdNumber>00000001</IdNumber><Medium>7</Medium><Unit>0.01 m3</Unit>" +
                "<InitialValue>12.34</InitialValue><PulseFactor>0.25</PulseFactor><ResetFraud>1</ResetFraud>" +
                "<FraudActivation>1</FraudActivation></Counter>" +
                "<Counter SubUnit='2'><IdNumber>00000002</IdNumber><Medium>6</Medium><Unit>0.1 kWh</Unit>" +
                "<InitialValue>5.5</InitialValue><PulseFactor>0.5</PulseFactor><FraudActivation>0</FraudActivation></Counter>" +
                "</Param></Task>");
            // Both counters must come back from the editor with the same text and order, including
            // their sub-units, fraud flags and decimal values.
            string stored = doc.OuterXml;
            using (var editor = new Editor541())
            {
                editor.RoundTrip(doc.DocumentElement);
            }
            Assert.Equal(stored, doc.OuterXml);
        }

        [Fact]
        public void ProgressShowsARunWithoutTasks()
        {
            using (var progress = new TasksProgressForm())
            {
                // With no tasks the error bar has no width to scale; the run must not throw.
                Assert.Null(Record.Exception(() => progress.Total = 0));
            }
        }

        private static T Field<T>(Form form, string name)
        {
            // GetField returns null for an unknown name, so a mistyped name makes this throw a
            // NullReferenceException.
            return (T)form.GetType().GetField(name, BindingFlags.Instance | BindingFlags.NonPublic).GetValue(form);
        }

        /// <summary>Runs <paramref name="edit"/>, which opens a dialog, and hands that dialog to <paramref name="press"/>
        /// every 50 ms with the count of message boxes so far. Each message box is closed as it comes up.</summary>
        private static int CountWarnings(Action edit, Action<Form, int> press)
        {
            int warnings = 0;
            bool pressing = false;
            // The timer ticks on the UI thread. The modal dialog opened by edit keeps pumping
            // messages, so ticks keep arriving while edit is blocked.
            using (var timer = new Timer { Interval = 50 })
            {
                timer.Tick += (s, e) =>
                {
                    // The last visible open form is taken as the one in front. A tick with no
                    // modal form in front does nothing.
                    Form top = Application.OpenForms.Cast<Form>().LastOrDefault(f => f.Visible);
                    if (top == null || !top.Modal)
                        return;
                    // A form is recognised as a message box by its type name. It is counted and
                    // closed so the dialog behind it can carry on.
                    if (top.GetType().Name == "MessageBoxForm")
                    {
                        warnings++;
                        top.Close();
                    }
                    else if (!pressing)
                    {
                        // Pressed outside the tick, so the timer still runs while a warning waits.
                        pressing = true;
                        // press gets the count as it stood when the call was queued. pressing is
                        // cleared only after press returns, so a slow press is never queued twice.
                        top.BeginInvoke((Action)(() => { press(top, warnings); pressing = false; }));
                    }
                };
                timer.Start();
                edit();
            }
            return warnings;
        }

        [Fact]
        public void CancelClosesEachEditorWithoutCheckingIt()
        {
            // Each kind starts with an empty radio address, which would raise a message box if
            // Cancel validated the form.
            foreach (string kind in new[] { "580-read", "502-read", "540-param", "541-param", "556-param", "590-param" })
            {
                Agent agent = ModemJobTests.AgentNamed(kind);
                XmlElement task = ModemStandIn.NewTask(agent, string.Empty);
                bool edited = true;
                int warnings = CountWarnings(() => edited = agent.EditTask(task), (dialog, shown) =>
                {
                    // A dialog that refused the cancel gets a valid address, so the run still ends.
                    if (shown > 0)
                        Field<TextBox>(dialog, "_radioAddress").Text = "1";
                    ((Button)dialog.CancelButton).PerformClick();
                });
                // Cancel must raise no message box, make EditTask return false and leave the
                // address empty, which shows that nothing was saved.
                Assert.True(warnings == 0, kind);
                Assert.False(edited, kind);
                Assert.Equal(string.Empty, task.SelectSingleNode("Param/RadioAddr").InnerText);
            }
        }

        [Fact]
        public void NewTaskAsksTheDeviceCountAndNumbersTheDevices()
        {
            foreach (string kind in new[] { "580-read", "566-read", "556-param" })
            {
                Agent agent = ModemJobTests.AgentNamed(kind);
                // A bare fragment collects the created Task elements so they can be counted and
                // queried afterwards.
                XmlDocumentFragment tasks = new XmlDocument().CreateDocumentFragment();
                bool asked = false;
                int created = 0;
                CountWarnings(() => created = agent.CreateTask(tasks), (dialog, shown) =>
                {
                    var count = Field<NumericUpDown>(dialog, "_numberOfDevices");
                    // asked records whether the count field was shown to the user.
                    asked = count.Visible;
                    count.Value = 3;
                    Field<TextBox>(dialog, "_radioAddress").Text = "100";
                    ((Button)dialog.AcceptButton).PerformClick();
                });
                Assert.True(asked, kind);
                Assert.Equal(3, created);
                // Address 100 is padded to eight digits and raised by one per device, so three
                // devices get 100, 101 and 102.
                Assert.Equal(new[] { "00000100", "00000101", "00000102" },
                    tasks.SelectNodes("Task/Param/RadioAddr").Cast<XmlNode>().Select(n => n.InnerText));
            }
        }
    }
}
