using System.Collections.Generic;

/// <summary>
/// A target selector with its arguments, as Small round-trips it through JsonUtility.
/// </summary>
[System.Serializable]
public class Target
{
    public SelectorVarible a;
    public List<SelectorArguments> b;
}
