/*
 * Wraps a work item id and an activity id as one JSON string, so both travel together through a
 * string-only queue and are rebuilt on the other side.
 */
using Newtonsoft.Json;

namespace WorkflowCore.Models
{
    public class QueueItem
    {
        public QueueItem(string itemId, string activityId)
        {
            ItemId = itemId;
            ActivityId = activityId;
        }
        public string ItemId { get; set; }
        public string ActivityId { get; set; }

        public override string ToString()
        {
            return JsonConvert.SerializeObject(this);
        }

        public static QueueItem Parse(string json)
        {
            // Null input returns null without reaching the deserializer, so an empty dequeue gives
            // no item.
            return json == null ? null : JsonConvert.DeserializeObject<QueueItem>(json);
        }
    }
}
