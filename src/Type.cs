/// <summary>
/// The kinds of command argument that Observer.CreateOptions builds.
/// </summary>
public enum Type
{
    target,
    item,
    count,
    vector,
    block,
    fillOptions,
    clone
}
