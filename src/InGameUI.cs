/// <summary>
/// Whether the game in play is won: cleared when a game starts, set when it is won.
/// </summary>
public static class InGameUI
{
    public static bool win;
}
