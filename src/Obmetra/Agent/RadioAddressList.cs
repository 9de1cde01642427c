/*
 * Plain mutable list of radio addresses held as unsigned integers, adding no members.
 */
using System.Collections.ObjectModel;

namespace Cynovan.Obmetra.Agent
{
    internal class RadioAddressList : Collection<uint>
    {
    }
}
