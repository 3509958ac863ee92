/*
 * Checks that Start, invoked by reflection as Unity would, writes exactly the greeting and one
 * newline to standard output, which is captured and then restored.
 */
using System;
using System.IO;
using System.Reflection;
using Xunit;

public class EntryTests
{
    [Fact]
    public void StartLogsTheGreetingOnce()
    {
        var console = Console.Out;
        var output = new StringWriter();
        Console.SetOut(output);
        try
        {
            typeof(Entry).GetMethod("Start", BindingFlags.Instance | BindingFlags.NonPublic)!.Invoke(new Entry(), null);
        }
        finally
        {
            Console.SetOut(console);
        }

        Assert.Equal("Hello from C#!" + Environment.NewLine, output.ToString());
    }
}
