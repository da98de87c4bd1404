/// <summary>
/// One selector argument, such as valueName "distance", operation "=", value "2".
/// </summary>
[System.Serializable]
public class SelectorArguments
{
    public string valueName;
    public string operation;
    public string value;
}
