using UnityEngine;
using UnityEngine.UI;

/// <summary>
/// One per number that Parser.Separate finds: shows the number and its step, and on each line
/// BuildString makes writes the number into Parser.inputs, then raises it by the step.
/// </summary>
public class ChangerScript : MonoBehaviour
{
    public InputField number;
    public InputField step;

    private int index;

    /// <summary>
    /// i is the entry of Parser.inputs that holds the number; SplitString leaves one number an
    /// entry, so j, its place inside that entry, is not needed.
    /// </summary>
    public void InitText(string text, int i, int j)
    {
        number.text = text;
        index = i;
    }

    public void CopyWithUp()
    {
        Parser.inputs[index] = number.text;
        number.text = (int.Parse(number.text) + int.Parse(step.text)).ToString();
    }
}
