using System.Collections.Generic;
using UnityEngine;
using UnityEngine.UI;

/// <summary>
/// The dropdown of one selector argument. x and y hold the point of the last one placed, so
/// Observer puts the next one 50 units to its right.
/// </summary>
public class ArgumentNList : MonoBehaviour
{
    public static float x;
    public static float y;

    public void CreateArgumentNList(SelectorType type)
    {
        List<string> options = new List<string>();
        switch (type)
        {
            case SelectorType.player:
                foreach (string name in System.Enum.GetNames(typeof(SelectorVarible)))
                {
                    options.Add("@" + name);
                }
                break;
            case SelectorType.item:
                options.AddRange(new[] { "stone", "diamond", "iron_ingot", "bread" });
                break;
        }
        GetComponent<Dropdown>().AddOptions(options);
        Vector2 position = GetComponent<RectTransform>().position;
        x = position.x;
        y = position.y;
    }
}
