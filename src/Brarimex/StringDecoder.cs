/// <summary>
/// Gives back the strings the code passes through it, unchanged. The literals handed to it are
/// used as written: data read under them (resource names and keys, object ids, file names) is
/// keyed by the literal itself.
/// </summary>
public static class StringDecoder
{
    public static string Decode(string value)
    {
        return value;
    }

    public static string tu(string value)
    {
        return value;
    }
}
