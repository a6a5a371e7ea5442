/*
 * Stand-in for the helper that hid this program's strings: it hands back the text it is given and
 * decodes nothing.
 */
internal static class Module1
{
    public static string SERT(string text, int key) => text;
}
