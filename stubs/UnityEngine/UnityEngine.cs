// Stand-in for the Unity engine, the host of 001_part; it is not rebuilt. Only the members that
// Entry uses are here.
using System;

namespace UnityEngine;

/// <summary>
/// The base class of a component; Unity creates it and calls its Start and Update messages.
/// </summary>
public class MonoBehaviour
{
}

/// <summary>
/// Unity's console; here standard output.
/// </summary>
public static class Debug
{
    public static void Log(object message) => Console.WriteLine(message);
}
