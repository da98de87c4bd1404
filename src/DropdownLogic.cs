using System;
using UnityEngine;
using UnityEngine.UI;

public class DropdownLogic : MonoBehaviour
{
    /// <summary>
    /// Takes the picked index in McCommands.Commands order; Observer subscribes in its Start.
    /// </summary>
    public static Action<int> onCommandPicked;

    public void CreateDropDownList(int count)
    {
        GetComponent<Dropdown>().AddOptions(McCommands.Commands.GetRange(0, count));
    }
}
