/// <summary>
/// Picks CreateArgumentNList's options: @-selectors for player, a fixed item list for item.
/// </summary>
public enum SelectorType
{
    player,
    item
}
