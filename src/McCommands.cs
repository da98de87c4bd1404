using System.Collections.Generic;

public static class McCommands
{
    // The order fixes the indices Observer.Decide switches on: 4 is give.
    public static List<string> Commands = new List<string>
    {
        "clone",
        "effect",
        "fill",
        "gamemode",
        "give",
        "kill",
        "say",
        "setblock",
        "summon",
        "tp"
    };

    public static int Count => Commands.Count;
}
