/// <summary>
/// Two levels, with Kolay fixed at 0 and Pro at 1.
/// </summary>
public enum OyunSeviye
{
    Kolay = 0,
    Pro = 1
}
