/*
 * Base for queue backends that move only plain strings, adding a typed work-item envelope on top.
 * Callers queue an id, which is paired with an activity id, serialized to JSON and passed to
 * EnqueueWork. DequeueWork reverses this by parsing whatever string Dequeue returns.
 */
using System;
using System.Threading;
using System.Threading.Tasks;
using WorkflowCore.Interface;
using WorkflowCore.Models;

namespace WorkflowCore.Services
{
    public abstract class QueueProvider : IQueueProvider
    {
        public abstract bool IsDequeueBlocking { get; }

        public abstract void Dispose();
        public abstract Task Start();
        public abstract Task Stop();
        public abstract Task EnqueueWork(string id, QueueType queue);
        public abstract Task<string> Dequeue(QueueType queue, CancellationToken cancellationToken);

        public async Task<QueueItem> DequeueWork(QueueType queue, CancellationToken cancellationToken)
        {
            // A null string from Dequeue becomes a null item through Parse.
            return QueueItem.Parse(await Dequeue(queue, cancellationToken));
        }

        public Task QueueWork(string id, QueueType queue)
        {
            var item = new QueueItem(id, WorkflowActivity.GetCurrentActivityId());
            return EnqueueWork(item.ToString(), queue);
        }

        public Task QueueWork(string id, QueueType queue, string activityId)
        {
            // A null or empty activityId falls back to the current activity id, so passing ""
            // behaves like the two-argument overload.
            var item = new QueueItem(id, !string.IsNullOrEmpty(activityId) ? activityId : WorkflowActivity.GetCurrentActivityId());
            return EnqueueWork(item.ToString(), queue);
        }
    }
}
