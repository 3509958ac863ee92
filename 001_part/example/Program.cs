using System.Reflection;

// Does Unity's part: creates the component, sends Start once, then Update for a few frames.
var entry = new Entry();
const BindingFlags messageFlags = BindingFlags.Instance | BindingFlags.NonPublic;
typeof(Entry).GetMethod("Start", messageFlags)!.Invoke(entry, null);
var update = typeof(Entry).GetMethod("Update", messageFlags)!;
for (var frame = 0; frame < 3; frame++)
{
    update.Invoke(entry, null);
}
