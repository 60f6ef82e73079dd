/*
 * Tests that work ids keep their activity id through the queue, using the test class itself as an
 * in-memory QueueProvider so the inherited QueueWork and DequeueWork run against its own queue.
 * xUnit creates a new instance for each test, so each test starts with an empty queue.
 */
using System.Collections.Generic;
using System.Diagnostics;
using System.Threading;
using System.Threading.Tasks;
using WorkflowCore.Models;
using WorkflowCore.Services;
using Xunit;

namespace WorkflowCore.Tests
{
    public class QueueProviderTests : QueueProvider
    {
        readonly Queue<string> _items = new Queue<string>();

        public override bool IsDequeueBlocking => false;
        public override void Dispose() { }
        public override Task Start() => Task.CompletedTask;
        public override Task Stop() => Task.CompletedTask;
        /// <summary>
        /// TryDequeue gives null on an empty queue instead of throwing, which the first test's
        /// final assertion relies on.
        /// </summary>
        public override Task<string> Dequeue(QueueType queue, CancellationToken cancellationToken) => Task.FromResult(_items.TryDequeue(out var id) ? id : null);

        public override Task EnqueueWork(string id, QueueType queue)
        {
            _items.Enqueue(id);
            return Task.CompletedTask;
        }

        [Fact]
        public async Task WorkComesBackWithTheActivityItWasQueuedUnder()
        {
            using (var activity = new Activity("test").Start())
            {
                await QueueWork("work-1", QueueType.Primary);
                var item = await DequeueWork(QueueType.Primary, default);
                Assert.Equal("work-1", item.ItemId);
                Assert.Equal(activity.Id, item.ActivityId);
                // A second dequeue must find nothing, so one QueueWork call is expected to add
                // exactly one entry.
                Assert.Null(await DequeueWork(QueueType.Primary, default));
            }
        }

        [Fact]
        public async Task GivenActivityIdIsKeptAndEmptyOneFallsBackToCurrent()
        {
            using (var activity = new Activity("test").Start())
            {
                await QueueWork("work-1", QueueType.Primary, "given");
                // An empty activity id is expected to be replaced by the current activity's Id
                // rather than kept.
                await QueueWork("work-2", QueueType.Primary, "");
                Assert.Equal("given", (await DequeueWork(QueueType.Primary, default)).ActivityId);
                Assert.Equal(activity.Id, (await DequeueWork(QueueType.Primary, default)).ActivityId);
            }
        }
    }
}
