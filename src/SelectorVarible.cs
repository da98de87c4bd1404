/// <summary>
/// The target selectors: @p, @a, @r, @s, @e.
/// </summary>
public enum SelectorVarible
{
    p,
    a,
    r,
    s,
    e
}
