/// <summary>
/// Holds one shared flag, isForward, with no instance state.
/// </summary>
public class ToggleImage
{
    public static bool isForward;
}
