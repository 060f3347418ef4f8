/// <summary>
/// The shared time: 20 at the start, set back to 20 on the start screen and before each run.
/// </summary>
public static class GlobalTime
{
    public static float globalTime = 20f;
}
