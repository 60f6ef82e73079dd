/*
 * Names the two queues a provider can take work from.
 */
namespace WorkflowCore.Models
{
    public enum QueueType
    {
        Primary,
        Secondary
    }
}
