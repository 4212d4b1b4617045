using System;
using System.IO;
using System.Collections.Generic;
using System.Linq;
using System.Reflection;
using System.Runtime.CompilerServices;
using UnityEngine;
using Xunit;

// The tests share the engine stand-in and the scripts' statics.
[assembly: CollectionBehavior(DisableTestParallelization = true)]

static class Engine
{
    // Every static field of the game's scripts with the value its initializer gave it.
    static readonly List<(FieldInfo field, object value)> initial = Initial();

    /// <summary>
    /// The player loop is reset before every class constructor is forced, so initializers run
    /// against a fresh loop; const and readonly fields stay out of the snapshot and are never
    /// restored.
    /// </summary>
    static List<(FieldInfo, object)> Initial()
    {
        PlayerLoop.Reset();
        var types = typeof(PlayerControll).Assembly.GetTypes().Where(t => !t.ContainsGenericParameters).ToList();
        types.ForEach(t => RuntimeHelpers.RunClassConstructor(t.TypeHandle));
        return types.SelectMany(t => t.GetFields(BindingFlags.Static | BindingFlags.Public | BindingFlags.NonPublic | BindingFlags.DeclaredOnly))
            .Where(f => !f.IsLiteral && !f.IsInitOnly).Select(f => (f, f.GetValue(null))).ToList();
    }

    // Sets the engine and the scripts' statics back.
    public static void Reset()
    {
        PlayerLoop.Reset();
        foreach (var (field, value) in initial)
            field.SetValue(null, value is Array array ? array.Clone() : value);
    }

    public static GameScene Game()
    {
        Reset();
        return new GameScene();
    }

    public static GuiExample Gui()
    {
        Reset();
        return GuiExample.Build();
    }

    // Runs the frames and returns what they printed.
    public static string Run(int frames = 1, Action before = null)
    {
        var output = new StringWriter();
        var console = Console.Out;
        Console.SetOut(output);
        try
        {
            // before runs after the console is redirected and ahead of the first frame, so its
            // output is returned too.
            before?.Invoke();
            for (int i = 0; i < frames && !PlayerLoop.QuitRequested; i++)
                PlayerLoop.Frame();
        }
        finally
        {
            Console.SetOut(console);
        }
        return output.ToString();
    }

    /// <summary>
    /// Counts non-overlapping occurrences: "a-b-a".Split("a") gives three pieces, so the result is
    /// 2.
    /// </summary>
    public static int Count(this string text, string part) => text.Split(part).Length - 1;

    public static void Near(float expected, float actual) => Assert.Equal(expected, actual, 3);

    public static void Near(Vector3 expected, Vector3 actual)
    {
        Near(expected.x, actual.x);
        Near(expected.y, actual.y);
        Near(expected.z, actual.z);
    }
}
