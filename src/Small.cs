/*
 * Start builds a Target with selector variable e and one "coordinate = 2" argument, round-trips it
 * through JsonUtility, and logs the JSON, the restored first argument's name and Type.clone.
 */
using System.Collections.Generic;
using UnityEngine;
using UnityEngine.UI.Extensions;

public class Small : MonoBehaviour
{
    public AutoCompleteComboBox AutoCompleteComboBox;
    // Start is called before the first frame update
    void Start()
    {
        Target t = new Target
        {
            a = SelectorVarible.e,
            b = new List<SelectorArguments>
            {
                new SelectorArguments
                {
                    valueName = "coordinate",
                    operation = "=",
                    value = "2"
                }
            }
        };
        // JsonUtility writes only public or SerializeField fields of serializable types, so the
        // restored value shows which of them survive.
        var json = JsonUtility.ToJson(t);
        Debug.LogWarning(json);
        var tar = JsonUtility.FromJson<Target>(json);
        Debug.LogWarning(tar.b[0].valueName);
        Debug.LogWarning(Type.clone);
    }


    private void Awake()
    {
        
    }
}
