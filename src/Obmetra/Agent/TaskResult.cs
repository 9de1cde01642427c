/*
 * Enumerates the results an agent task can report, from NoError through the failure kinds.
 */
namespace Cynovan.Obmetra.Agent
{
    internal enum TaskResult
    {
        NoError,
        CommunicationError,
        Unsupported636Version,
        RadioCommunicationError,
        UserBreak,
        UnsupportedDevice,
        BadPassword,
        InternalError,
    }
}
