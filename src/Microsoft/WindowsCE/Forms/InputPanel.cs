using System.ComponentModel;

namespace Microsoft.WindowsCE.Forms
{
    /// <summary>
    /// Desktop stand-in for the input panel of mobile devices.
    /// </summary>
    public class InputPanel
    {
        /// <summary>
        /// Kept only so that code written for mobile devices still compiles; nothing here reads it.
        /// </summary>
        public bool Enabled = false;

        /// <summary>
        /// The container is ignored, so nothing gets disposed with it.
        /// </summary>
        public InputPanel(IContainer container)
        {
        }
    }
}
