/*
 * Holds fixed tag name strings for groups, roads and tasks, plus a task's agent and caption.
 */
namespace Cynovan.Obmetra.Road
{
    internal static class RoadTagName
    {
        public const string Group = "Group";

        public const string Road = "Road";

        public const string Task = "Task";

        public const string TaskAgent = "Agent";

        public const string TaskCaption = "Caption";
    }
}
