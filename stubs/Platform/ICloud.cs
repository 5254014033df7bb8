// Stand-in for the iOS iCloud plug-in and the platform cloud's key-value store. There is no iCloud
// here: a permission check always answers that the permission is missing, and the cloud keeps its
// keys and values in memory.
using System.Collections.Generic;
using UnityEngine;

public static class iOSICloudPermission
{
    // Answers by sending the named method to the named object, as native code does.
    public static void VerifyPermission(string objectName, string methodName)
    {
        GameObject.Find(objectName).SendMessage(methodName, "PermissionMissing");
    }
}

public static class PlatformCloud
{
    internal static readonly Dictionary<string, string> s_values = new Dictionary<string, string>();

    public static IReadOnlyDictionary<string, string> Values { get { return s_values; } }

    public static void SetString(string key, string value) { s_values[key] = value; }
}
