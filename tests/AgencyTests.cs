/*
 * Checks the agents the program lists, the warning rules applied to a task and the XSL view each
 * agent renders for its task. Agents reads the list back from a filled ListBox. Template builds a
 * fresh task for one agent. View picks that agent's stylesheet from the resources and transforms
 * the task with it.
 */
using System.Linq;
using System.Reflection;
using System.Windows.Forms;
using System.Xml;
using Cynovan.Obmetra.Agent;
using Cynovan.Utils;
using Xunit;

namespace F_Tool__DE.Tests
{
    public class AgencyTests
    {
        private static XmlElement Template(Agent agent)
        {
            return ModemStandIn.NewTask(agent, "00000000");
        }

        /// <summary>
        /// The agents come back in the order FillListBox added them to the ListBox, and the index
        /// checks below depend on that order.
        /// </summary>
        internal static Agent[] Agents()
        {
            var list = new ListBox();
            Agency.FillListBox(list);
            return list.Items.Cast<Agent>().ToArray();
        }

        [Fact]
        public void StartListsTheNineteenAgentsByCaption()
        {
            Agent[] agents = Agents();
            Assert.Equal(19, agents.Length);
            // ToString shows the caption. The last agent in the list is the 590 parameter agent.
            Assert.Equal("502 auslesen", agents[0].ToString());
            Assert.Contains(agents, a => a.Name == "http://www.cynovan.com/Son590-read");
            Assert.Equal("http://www.cynovan.com/Son590-param", agents[18].Name);
            Assert.All(agents, a => Assert.False(string.IsNullOrEmpty(a.Caption)));
        }

        [Fact]
        public void WarningRuleAddsItsCaptionOnlyWhenItMatches()
        {
            XmlElement task = Template(Agents()[0]);
            // RadioDebug is created under Data if it is missing, so the rule sees a value of 0,
            // which must not produce a Warnings element.
            ExtraXml.GetElementOrCreate((XmlElement)task.SelectSingleNode("Data"), "RadioDebug").InnerText = "0";
            Agency.ApplyWarningRules(task);
            Assert.Null(task.SelectSingleNode("Warnings"));

            // With 18 the same task gets exactly one Warning, keyed by Code, whose Caption is the
            // rule's text.
            task.SelectSingleNode("Data/RadioDebug").InnerText = "18";
            Agency.ApplyWarningRules(task);
            Assert.Equal("Die Funkdiagnose meldet eine Störung", task.SelectSingleNode("Warnings/Warning[@Code='RadioDebug']/Caption").InnerText);
            Assert.Single(task.SelectNodes("Warnings/Warning"));
        }

        [Fact]
        public void EachTemplateShowsThroughItsAgentsView()
        {
            foreach (Agent agent in Agents())
            {
                Assert.Contains("<h3>" + agent.Caption + "</h3>", View(agent, Template(agent)));
            }
        }

        [Fact]
        public void ViewShowsParameterAttributesBesideTheText()
        {
            Agent param502 = Agents().Single(agent => agent.Name.EndsWith("502-param"));
            XmlElement task = Template(param502);
            XmlDocumentFragment values = task.OwnerDocument.CreateDocumentFragment();
            values.InnerXml = "<PeriodA><Item Month='3' Quarter='2' /></PeriodA><Input Channel='2'><IdNumber>1</IdNumber></Input>" +
                "<SummerPeriod SummerStart='2000-05-15'>1</SummerPeriod>";
            task.SelectSingleNode("Param").AppendChild(values);

            string html = View(param502, task);

            Assert.Contains("<td>Month=3 Quarter=2</td>", html);
            Assert.Contains("<td>Channel=2</td>", html);
            Assert.Contains("<td>1 SummerStart=2000-05-15</td>", html);
        }

        private static string View(Agent agent, XmlElement task)
        {
            // The kind skips the slash and the three letters before the model number. A name
            // ending "/Son590-read" gives "590-read" and the resource "Read590Xsl".
            string kind = agent.Name.Substring(agent.Name.LastIndexOf('/') + 4);
            string resource = (kind.EndsWith("-read") ? "Read" : "Param") + kind.Substring(0, 3) + "Xsl";
            // Resource strings are internal static properties, so NonPublic is needed. With a
            // wrong name GetProperty returns null, and the call then throws.
            string view = (string)typeof(Cynovan.Obmetra.Properties.Resources)
                .GetProperty(resource, BindingFlags.Static | BindingFlags.NonPublic).GetValue(null);
            // The default include path in the resource is replaced by Agency.CurrentPathForXsl, so
            // the stylesheet's includes resolve against the current path.
            return ExtraXml.XslTransformation(task.OuterXml, view.Replace(Agency.DefaultPathForXsl, Agency.CurrentPathForXsl));
        }
    }
}
