// Plays the engine's part for the scripts in src/: builds the objects that the scene would hold,
// plays frames, prints the screen and turns the user's lines into typing, picks and clicks.
using System.Collections.Generic;
using UnityEngine;
using UnityEngine.Events;
using UnityEngine.EventSystems;
using UnityEngine.UI;
using Object = UnityEngine.Object;

public static class Program
{
    static GameObject scene;

    public static void Main()
    {
        Build();
        while (true)
        {
            List<Selectable> widgets = Widgets();
            for (int n = 0; n < widgets.Count; n++)
            {
                System.Console.WriteLine(n + " " + Describe(widgets[n]));
            }
            string line = System.Console.ReadLine();
            if (line == null)
            {
                return;
            }
            try
            {
                Enter(line);
            }
            catch (System.Exception e)
            {
                Debug.LogWarning(e);
            }
        }
    }

    /// <summary>
    /// Clears what an earlier scene left, builds the scene's objects and plays its first frame.
    /// The prefabs stay under an inactive object, so that they are neither started nor found.
    /// </summary>
    public static void Build()
    {
        if (scene != null)
        {
            Object.Destroy(scene);
            Object.PlayFrame();
        }
        // Statics outlive a scene; a new run starts without the old Observer's subscription.
        DropdownLogic.onCommandPicked = null;
        scene = new GameObject("Scene");
        GameObject prefabs = Child("Prefabs", scene);
        prefabs.SetActive(false);
        EventSystem.current = Child("EventSystem", scene).AddComponent<EventSystem>();
        Child("Small", scene).AddComponent<Small>();

        Parser parser = Child("Parser", scene).AddComponent<Parser>();
        parser.inputField = Field("Command", parser.gameObject);
        Button next = AddButton("Next", parser.gameObject, parser.Separate);
        parser.inputField.gameObject.AddComponent<ReturnKeyTriggersButton>().button = next;
        parser.nextButton = next.gameObject;
        parser.nextButton.SetActive(false);
        parser.content = Child("Changers", parser.gameObject).transform;
        parser.repeats = Field("Repeats", parser.gameObject);
        AddButton("Build", parser.gameObject, parser.BuildString);
        parser.output = Field("Output", parser.gameObject);
        parser.changerPrefab = Child("Changer", prefabs);
        ChangerScript changer = parser.changerPrefab.AddComponent<ChangerScript>();
        changer.number = Field("Number", parser.changerPrefab);
        changer.step = Field("Step", parser.changerPrefab);
        changer.step.text = "1";

        Observer observer = Child("Observer", scene).AddComponent<Observer>();
        observer.content = Child("Panels", observer.gameObject);
        AddButton("Save", observer.gameObject, observer.SaveCurrentCommand);
        observer.panelPrefab = Child("Panel", prefabs);
        observer.commandsDropdown = Child("Commands", prefabs);
        observer.commandsDropdown.AddComponent<Dropdown>();
        observer.commandsDropdown.AddComponent<DropdownLogic>();
        observer.selectorPrefab = Child("Selector", prefabs);
        observer.selectorPrefab.AddComponent<Dropdown>();
        observer.selectorPrefab.AddComponent<ArgumentNList>();
        observer.inputFieldPrefab = Field("Count", prefabs).gameObject;
        Object.PlayFrame();
    }

    /// <summary>The active fields, dropdowns and buttons, in drawing order.</summary>
    public static List<Selectable> Widgets()
    {
        List<Selectable> widgets = new List<Selectable>();
        Collect(scene.transform, widgets);
        return widgets;
    }

    /// <summary>
    /// "N text" types the text into field N, then presses Return; "N k" picks option k of
    /// dropdown N; "N" clicks button N. A frame runs after each line, and one while typing.
    /// </summary>
    public static void Enter(string line)
    {
        try
        {
            string[] parts = line.Split(' ', 2);
            Selectable widget = Widgets()[int.Parse(parts[0])];
            if (widget is InputField field)
            {
                field.text = parts.Length > 1 ? parts[1] : "";
                Object.PlayFrame();
                field.GetComponent<ISubmitHandler>()?.OnSubmit(new BaseEventData(EventSystem.current));
            }
            else if (widget is Dropdown dropdown)
            {
                dropdown.value = int.Parse(parts[1]);
            }
            else
            {
                ((Button)widget).OnPointerClick(new PointerEventData(EventSystem.current));
            }
        }
        finally
        {
            Object.PlayFrame();
        }
    }

    static void Collect(Transform transform, List<Selectable> widgets)
    {
        if (!transform.gameObject.activeSelf)
        {
            return;
        }
        Selectable widget = transform.GetComponent<Selectable>();
        if (widget != null)
        {
            widgets.Add(widget);
        }
        for (int i = 0; i < transform.childCount; i++)
        {
            Collect(transform.GetChild(i), widgets);
        }
    }

    static string Describe(Selectable widget)
    {
        string name = widget.gameObject.name;
        if (widget is InputField field)
        {
            return name + ": " + field.text;
        }
        if (widget is Dropdown dropdown)
        {
            List<string> options = new List<string>();
            for (int k = 0; k < dropdown.options.Count; k++)
            {
                string option = k + " " + dropdown.options[k].text;
                options.Add(k == dropdown.value ? "[" + option + "]" : option);
            }
            return name + ": " + string.Join(", ", options);
        }
        return "[" + name + "]";
    }

    static GameObject Child(string name, GameObject parent)
    {
        GameObject child = new GameObject(name);
        child.transform.SetParent(parent.transform);
        return child;
    }

    static InputField Field(string name, GameObject parent)
    {
        return Child(name, parent).AddComponent<InputField>();
    }

    static Button AddButton(string name, GameObject parent, UnityAction onClick)
    {
        Button button = Child(name, parent).AddComponent<Button>();
        button.onClick.AddListener(onClick);
        return button;
    }
}
