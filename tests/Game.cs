using System;
using System.IO;
using UnityEngine;
using Xunit;

// The engine stand-in keeps its state in statics: one test at a time.
[assembly: CollectionBehavior(DisableTestParallelization = true)]

/// <summary>
/// Starts a scene as the example builds it and keeps what the game prints.
/// </summary>
internal sealed class Game
{
    private readonly StringWriter output = new StringWriter();

    public Game(string scene)
    {
        Console.SetOut(output);
        Program.RegisterScenes();
        Engine.Start(scene);
    }

    public string Printed => output.ToString();

    public void Do(params string[] lines)
    {
        foreach (string line in lines)
        {
            Assert.True(Program.Command(line), line);
        }
    }

    public static GameObject Tagged(string tag) => GameObject.FindGameObjectWithTag(tag);

    public static bool Bool(string tag, string name) => Tagged(tag).GetComponent<Animator>().GetBool(name);

    /// <summary>
    /// Which of these animator bools of the tagged object are set.
    /// </summary>
    public static string[] Set(string tag, params string[] names) => Array.FindAll(names, name => Bool(tag, name));

    public static bool Shown(string tag) => Tagged(tag).renderer.enabled;

    public static bool Touchable(string tag) => Tagged(tag).GetComponent<MeshCollider>().enabled;

    public static float Turn => Tagged("colorman").transform.rotation.eulerAngles.y;

    public static Vector3 Place => Tagged("colorman").transform.position;

    public static int Count(string text, string part) => text.Split(part).Length - 1;
}
