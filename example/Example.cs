/*
 * Queues two work ids on the primary queue of an in-memory provider, one under the running
 * activity and one under a given activity id, then dequeues and prints both in first-in, first-out
 * order.
 */
#:project ../src/Queue.csproj
using System;
using System.Collections.Generic;
using System.Diagnostics;
using System.Threading;
using System.Threading.Tasks;
using WorkflowCore.Models;
using WorkflowCore.Services;

var provider = new MemoryQueueProvider();
// Starting the activity sets Activity.Current, which the first QueueWork call runs under.
new Activity("example").Start();
await provider.QueueWork("work-1", QueueType.Primary);
await provider.QueueWork("work-2", QueueType.Primary, "given-activity");
Console.WriteLine(await provider.DequeueWork(QueueType.Primary, default));
Console.WriteLine(await provider.DequeueWork(QueueType.Primary, default));

class MemoryQueueProvider : QueueProvider
{
    readonly Queue<string> _items = new Queue<string>();

    public override bool IsDequeueBlocking => false;
    public override void Dispose() { }
    public override Task Start() => Task.CompletedTask;
    public override Task Stop() => Task.CompletedTask;
    /// <summary>
    /// Queue.Dequeue throws on an empty queue, so each dequeue here needs an earlier enqueue.
    /// </summary>
    public override Task<string> Dequeue(QueueType queue, CancellationToken cancellationToken) => Task.FromResult(_items.Dequeue());

    public override Task EnqueueWork(string id, QueueType queue)
    {
        _items.Enqueue(id);
        return Task.CompletedTask;
    }
}
