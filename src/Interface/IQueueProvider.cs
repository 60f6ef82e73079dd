/*
 * Contract for queues that carry workflow work ids, each optionally tagged with an activity id.
 */
using System;
using System.Threading;
using System.Threading.Tasks;
using WorkflowCore.Models;

namespace WorkflowCore.Interface
{
    public interface IQueueProvider : IDisposable
    {
        bool IsDequeueBlocking { get; }

        Task Start();
        Task Stop();
        Task QueueWork(string id, QueueType queue);
        /// <summary>
        /// Overload that tags the work with an explicit activity id.
        /// </summary>
        Task QueueWork(string id, QueueType queue, string activityId);
        Task<QueueItem> DequeueWork(QueueType queue, CancellationToken cancellationToken);
    }
}
