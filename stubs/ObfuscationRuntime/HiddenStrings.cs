/*
 * Stand-in for the obfuscator's runtime that the update service (006, 008) calls: its string
 * tables and its start-up hook. Nothing is decoded: each hidden string is a placeholder made
 * only from its argument, and the server stand-in and the shipped settings use the same
 * placeholders wherever such a string names a key, path or field.
 */
namespace StringTable
{
    public static class LocalizedStrings
    {
        public static string GetString(int id)
        {
            return "S" + id;
        }
    }
}

namespace fAbeECiEEXNgnTyhuX
{
    public static class I78aogwRFGIm6ffv1U
    {
        public static string elIYLVPQc(int id)
        {
            return "S" + id;
        }
    }
}

namespace App.Startup
{
    public static class Bootstrap2
    {
        public static void Initialize()
        {
        }
    }
}

public static class GS
{
    public static string Q(string key)
    {
        return key;
    }
}
