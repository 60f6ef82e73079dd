/*
 * Returns the current System.Diagnostics Activity's Id, or null when none is running.
 */
using System.Diagnostics;

namespace WorkflowCore.Services
{
    public static class WorkflowActivity
    {
        public static string GetCurrentActivityId()
        {
            return Activity.Current?.Id;
        }
    }
}
