using System;
using System.IO;
using System.Linq;
using System.Reflection;
using UnityEngine;
using Xunit;

[assembly: CollectionBehavior(DisableTestParallelization = true)]

// Each test starts the game afresh as the example does, then plays the example's typed commands.
public abstract class GameTest {
    protected GameTest() {
        Restart();
    }

    protected static void Restart() {
        var statics = typeof(GameController).Assembly.GetTypes().Where(t => !t.ContainsGenericParameters)
            .SelectMany(t => t.GetFields(BindingFlags.Static | BindingFlags.Public | BindingFlags.NonPublic));
        foreach (FieldInfo f in statics.Where(f => !f.IsInitOnly && !f.IsLiteral)) f.SetValue(null, null);
        Host.Reset();
        Program.Start();
    }

    protected static string Play(params string[] commands) {
        return Output(() => {
            foreach (string command in commands) Program.Do(command);
        });
    }

    protected static string Output(Action action) {
        TextWriter console = Console.Out;
        StringWriter output = new StringWriter();
        Console.SetOut(output);
        try {
            action();
        } finally {
            Console.SetOut(console);
        }
        return output.ToString();
    }

    protected static GameObject Find(string name) {
        return UnityEngine.Object.FindObjectsOfType<Transform>().First(t => t.gameObject.name == name).gameObject;
    }

    protected static T Get<T>(string name) {
        return Find(name).GetComponent<T>();
    }

    protected static bool Shown(string name) {
        return UnityEngine.Object.FindObjectsOfType<Transform>().Any(t => t.gameObject.name == name);
    }

    protected static int Count(string text, string part) {
        return text.Split(part).Length - 1;
    }
}
