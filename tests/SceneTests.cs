/*
 * Drives the scene through Program's text protocol, as a user at the console would. The
 * constructor gives each test a freshly built scene, and the helpers find widgets by object name
 * and turn them into the index that Program.Enter expects. The tests then check field text, widget
 * counts, a saved file and the console output. Widgets lists only active objects in drawing order,
 * so each index is taken just before its Enter, after the previous line's frames have run. All
 * tests share Program's one static scene.
 */
using System;
using System.Collections.Generic;
using System.IO;
using System.Linq;
using UnityEngine.UI;
using Xunit;

// The scene is one per process, as in the engine.
[assembly: CollectionBehavior(DisableTestParallelization = true)]

public class SceneTests
{
    public SceneTests()
    {
        // Build destroys the previous test's scene and clears DropdownLogic.onCommandPicked before
        // building anew.
        Program.Build();
    }

    /// <summary>
    /// Empty when the object is hidden, as the prefabs are, or has been destroyed.
    /// </summary>
    static List<Selectable> Named(string name)
    {
        return Program.Widgets().Where(w => w.gameObject.name == name).ToList();
    }

    /// <summary>
    /// nth picks among widgets with the same name, such as the second Selector made from the
    /// prefab.
    /// </summary>
    static string At(string name, int nth = 0)
    {
        return Program.Widgets().IndexOf(Named(name)[nth]).ToString();
    }

    static string Text(string name)
    {
        return ((InputField)Named(name)[0]).text;
    }

    [Fact]
    public void SplitStringKeepsDelimitersAndSplitsDigitRuns()
    {
        Parser parser = UnityEngine.Object.FindObjectsOfType<Parser>()[0];
        Assert.Equal(new[] { "tp", " ", "10", ",", "5" }, parser.SplitString("tp 10,5", ", ".ToCharArray(), true, false));
        Assert.Equal(new[] { "ab", "12", "c" }, parser.SplitString("ab12c", ", ".ToCharArray(), true, false));
        // trimEnds drops the delimiters and keeps the trimmed text, empty too.
        Assert.Equal(new[] { "a", "", "b" }, parser.SplitString("a ,,b", ",".ToCharArray(), true, true));
    }

    [Fact]
    public void NumberWriterStepsEachNumberPerLine()
    {
        // Return presses Next, so Separate makes one changer for each of 10, 64 and 5.
        Program.Enter(At("Command") + " tp @p 10 64 5");
        Assert.Equal(3, Named("Number").Count);
        // The first Step belongs to 10, so 10 stays put while 64 and 5 keep the prefab's step of
        // 1: 64, 65, 66 and 5, 6, 7.
        Program.Enter(At("Step") + " 0");
        Program.Enter(At("Repeats") + " 3");
        Program.Enter(At("Build"));
        Assert.Equal("tp @p 10 64 5\ntp @p 10 65 6\ntp @p 10 66 7\n", Text("Output"));
    }

    [Fact]
    public void NumberWriterEdges()
    {
        // Return on an empty command presses nothing: Next stays hidden.
        Parser.inputs = null;
        // "N " splits into the index and an empty text.
        Program.Enter(At("Command") + " ");
        Assert.Empty(Named("Next"));
        Assert.Null(Parser.inputs);

        // A second Separate leaves only its own changers once the frame ends.
        Program.Enter(At("Command") + " tp 1 2");
        // The first changers are destroyed at the end of the frame that Enter plays, leaving only
        // the one for 7.
        Program.Enter(At("Command") + " say 7");
        Assert.Equal("7", Text("Number"));
        Assert.Single(Named("Number"));

        // Repeats was never filled in this test; Enter's finally still plays a frame before the
        // exception reaches Assert.Throws.
        Assert.Throws<FormatException>(() => Program.Enter(At("Build")));
        Assert.Equal("", Text("Output"));
    }

    [Fact]
    public void CommandBuilderSavesThePickedCommand()
    {
        // Index 4 is give, which adds two Selector dropdowns and a Count field: option 3 of the
        // selectors is @s and option 1 of the items is diamond.
        Program.Enter(At("Commands") + " 4");
        Program.Enter(At("Selector", 0) + " 3");
        Program.Enter(At("Selector", 1) + " 1");
        Program.Enter(At("Count") + " 5");
        string data = UnityEngine.Application.persistentDataPath;
        // The files from before are listed so that the new one can be found by difference.
        string[] before = Directory.GetFiles(data, "*.mcfunction", SearchOption.AllDirectories);
        Program.Enter(At("Save"));
        string saved = Directory.GetFiles(data, "*.mcfunction", SearchOption.AllDirectories).Except(before).Single();
        string command = File.ReadAllText(saved);
        // Deleted before the asserts, so a failing assert leaves no file behind.
        File.Delete(saved);
        Assert.Equal("give @s diamond 5" + Environment.NewLine, command);
        Assert.Equal(Path.Combine(data, "Temp"), Path.GetDirectoryName(saved));
    }

    [Fact]
    public void PickOtherThanGiveAddsNoArgument()
    {
        int count = Program.Widgets().Count;
        // Index 2 is fill.
        Program.Enter(At("Commands") + " 2");
        Assert.Equal(count, Program.Widgets().Count);
    }

    [Fact]
    public void SmallLogsTheSelectorRoundTripAtStart()
    {
        TextWriter console = Console.Out;
        StringWriter log = new StringWriter();
        // The stub's Debug.Log writes to the console, and Build's first frame runs Small's Start.
        Console.SetOut(log);
        try
        {
            Program.Build();
        }
        finally
        {
            Console.SetOut(console);
        }
        // a is 4, the fifth SelectorVarible, e.
        string json = "{\"a\":4,\"b\":[{\"valueName\":\"coordinate\",\"operation\":\"=\",\"value\":\"2\"}]}";
        Assert.Equal(new[] { json, "coordinate", "clone" }, log.ToString().Split(Environment.NewLine, StringSplitOptions.RemoveEmptyEntries));
    }
}
