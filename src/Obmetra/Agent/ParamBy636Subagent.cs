/*
 * Narrows ParamBy636Agent to the parametrize step alone. The support, device-error and final steps
 * all return NoError without radio traffic, so DoTask reduces to DoParametrizeDevice plus writing
 * the result. Every task-creation, editing, display, template and options member reports an
 * internal error through Trace.Fail and then carries on with a default return.
 */
using System.Xml;

using Cynovan.Utils;

namespace Cynovan.Obmetra.Agent
{
    internal abstract class ParamBy636Subagent : ParamBy636Agent
    {
        internal ParamBy636Subagent(string name) : base(name)
        {
        }


        internal override int CreateTask(XmlDocumentFragment container)
        {
            // Trace.Fail reports to the trace listeners and does not stop execution, so callers
            // still receive 0 here.
            System.Diagnostics.Trace.Fail("Internal error.",
                "CreateTask() not available for subagent.");
            return 0;
        }


        internal override void DisplayTaskProperties(XmlElement task)
        {
            System.Diagnostics.Trace.Fail("Internal error.",
                "DisplayTaskProperties() not available for subagent.");
        }


        protected override TaskResult DoCheckDeviceError(XmlElement task, Modem636 modem)
        {
            return TaskResult.NoError;
        }


        protected override TaskResult DoCheckSupportedDevice(XmlElement task, Modem636 modem)
        {
            // Because this skips the real check, DoTask on a subagent never sets
            // _checkedDeviceEntry.
            return TaskResult.NoError;
        }


        protected override TaskResult DoFinalParametrizeDevice(XmlElement task, Modem636 modem)
        {
            return TaskResult.NoError;
        }


        internal override void EditOptions()
        {
            System.Diagnostics.Trace.Fail("Internal error.",
                "EditOptions() not available for subagent.");
        }


        internal override bool EditTask(XmlElement task)
        {
            System.Diagnostics.Trace.Fail("Internal error.",
                "EditTask() not available for subagent.");
            return false;
        }


        protected override int EditTask(XmlElement task, bool isNewTask)
        {
            System.Diagnostics.Trace.Fail("Internal error.",
                "EditTask() not available for subagent.");
            return 0;
        }


        protected override XmlElement GetTaskTemplate()
        {
            System.Diagnostics.Trace.Fail("Internal error.",
                "GetTaskTemplate() not available for subagent.");
            // Execution continues after Trace.Fail, so the base template is still returned.
            return base.GetTaskTemplate();
        }


        /// <summary>
        /// Empty override: no agent information is loaded.
        /// </summary>
        protected override void LoadAgentInfo()
        {
        }


        protected override void ShowTaskProperties(XmlElement task, string xslStylesheet)
        {
            System.Diagnostics.Trace.Fail("Internal error.",
                "ShowTaskProperties() not available for subagent.");
        }
    }
}
