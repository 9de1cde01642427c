/*
 * Collection of agents with a lookup that returns the first agent whose name equals the given text
 * exactly, or null when no agent matches.
 */
using System.Collections.ObjectModel;

namespace Cynovan.Obmetra.Agent
{
    internal class AgentList : Collection<Agent>
    {
        #region Methods

        internal Agent Find(string name)
        {
            foreach (Agent item in this)
            {
                if (name == item.Name)
                {
                    return item;
                }
            }
            return null;
        }

        #endregion
    }
}
