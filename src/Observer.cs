/*
 * Builds a command editor from UI prefabs and writes the finished command to a file. Start
 * subscribes Decide to DropdownLogic.onCommandPicked and creates the first panel, whose command
 * dropdown raises that callback with the picked index. Decide turns an index into a list of
 * argument kinds, and CreateOptions instantiates one widget per kind under curParent.
 * SaveCurrentCommand then reads curParent's children in order and joins their texts into one line.
 * curParent is the state they share, so a panel must exist before either of those runs.
 */
using System.Collections.Generic;
using UnityEngine;
using UnityEngine.UI;
using System.IO;

public class Observer : MonoBehaviour
{
    public GameObject commandsDropdown;
    /// <summary>
    /// The panel that new widgets go under and that SaveCurrentCommand reads; each CreateNewPanel
    /// call replaces it.
    /// </summary>
    public GameObject curParent;
    public GameObject panelPrefab;
    public GameObject content;
    public GameObject selectorPrefab;
    public GameObject inputFieldPrefab;
    void Start()
    {
        DropdownLogic.onCommandPicked += Decide;
        CreateNewPanel();
    }

    public void Decide(int index)
    {
        switch (index)
        {
            // Only index 4 builds widgets: a target selector, an item selector and a count field,
            // in that order; any other index adds nothing.
            case 4:
                List<Type> arguments = new List<Type>
                {
                    Type.target,
                    Type.item,
                    Type.count
                };
                CreateOptions(arguments);
                break;
        }
    }

    /// <summary>
    /// Widgets are created in list order, so their sibling order under curParent matches the
    /// argument order that SaveCurrentCommand joins.
    /// </summary>
    void CreateOptions(List<Type> items)
    {
        for (int i = 0; i < items.Count; i++)
        {
            switch (items[i])
            {
                case Type.target:
                    GameObject target = Instantiate(selectorPrefab, curParent.transform);
                    // Placed 50 units to the right of the position held in ArgumentNList's static
                    // x and y.
                    target.GetComponent<RectTransform>().position = new Vector2(ArgumentNList.x + 50, ArgumentNList.y);
                    target.GetComponent<ArgumentNList>().CreateArgumentNList(SelectorType.player);
                    break;
                case Type.item:
                    GameObject item = Instantiate(selectorPrefab, curParent.transform);
                    item.GetComponent<RectTransform>().position = new Vector2(ArgumentNList.x + 50, ArgumentNList.y);
                    item.GetComponent<ArgumentNList>().CreateArgumentNList(SelectorType.item);
                    break;
                case Type.count:
                    // The count field keeps the position its prefab gives it.
                    Instantiate(inputFieldPrefab, curParent.transform);
                    break;
                case Type.vector:
                    GameObject vector = Instantiate(commandsDropdown, curParent.transform);
                    vector.GetComponent<DropdownLogic>().CreateDropDownList(McCommands.Count);
                    break;
                case Type.block:
                    GameObject block = Instantiate(commandsDropdown, curParent.transform);
                    block.GetComponent<DropdownLogic>().CreateDropDownList(McCommands.Count);
                    break;
                case Type.fillOptions:
                    GameObject fillOptions = Instantiate(commandsDropdown, curParent.transform);
                    fillOptions.GetComponent<DropdownLogic>().CreateDropDownList(McCommands.Count);
                    break;
            }
        }
    }

    void CreateNewPanel()
    {
        GameObject panel = Instantiate(panelPrefab, content.transform);//Создаем панель для будущей комманды
        // Set before the dropdown is added, so the command dropdown becomes the panel's first
        // child and its text leads the saved command.
        curParent = panel;
        GameObject temp = Instantiate(commandsDropdown, curParent.transform);
        temp.GetComponent<Dropdown>().AddOptions(McCommands.Commands); //заполняем список комманд
        // The closure captures this panel's own dropdown, so the callback reports that dropdown's
        // value.
        temp.GetComponent<Dropdown>().onValueChanged.AddListener(delegate
        {
            DropdownLogic.onCommandPicked(temp.GetComponent<Dropdown>().value);
        });
    }

    public void SaveCurrentCommand()
    {
        // Each child's text, a dropdown's picked option or a field's text, makes the command.
        string command = "";
        for (int i = 0; i < curParent.transform.childCount; i++)
        {
            GameObject child = curParent.transform.GetChild(i).gameObject;
            Dropdown dropdown = child.GetComponent<Dropdown>();
            // A child without a Dropdown must carry an InputField; otherwise GetComponent returns
            // null and reading .text throws.
            string text = dropdown != null ? dropdown.options[dropdown.value].text : child.GetComponent<InputField>().text;
            // A space goes only between texts, so a dropdown showing "give" followed by a field
            // holding "64" yields "give 64".
            command += i > 0 ? " " + text : text;
        }
        //Записываем результат в лог
        string folderPath = Path.Combine(Application.persistentDataPath, "Temp");
        if (!Directory.Exists(folderPath))
        {
            Directory.CreateDirectory(folderPath);
        }
        
        // The name comes from the seconds since startup; a second save with the same value hits
        // the exists check below and is skipped with a log.
        string fileNameForContents = Time.realtimeSinceStartup.ToString() + "podarok" + ".mcfunction";
        string pathToSaveContents = Path.Combine(folderPath, fileNameForContents);

        if (File.Exists(pathToSaveContents))
        {
            Debug.Log(pathToSaveContents + " already exists.");
            return;
        }
        
        // The append flag has no effect here because the file was just shown not to exist, so a
        // new file is created.
        StreamWriter writer = new StreamWriter(pathToSaveContents, true);
        writer.WriteLine(command);
        writer.Close();
        
        // Read back only after Close, so the written line has been flushed to disk.
        Debug.Log(File.ReadAllText(pathToSaveContents));
    }

}
