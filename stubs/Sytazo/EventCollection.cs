// Stand-in for the whiteboard host's event collection service: it keeps each reported event.
using System.Collections.Concurrent;
using System.Collections.Generic;

namespace Sytazo.Net.WebServices.EventReport;

public class EventCollection
{
    /// <summary>
    /// Each reported event with its values, in the order reported.
    /// </summary>
    public BlockingCollection<KeyValuePair<string, object>> Reported { get; } = new();

    public virtual void ReportEvent(string eventId, Dictionary<string, object> eventParams)
        => Reported.Add(new(eventId, eventParams));

    public virtual void ReportEvent(string eventId, string eventValue)
        => Reported.Add(new(eventId, eventValue));
}
