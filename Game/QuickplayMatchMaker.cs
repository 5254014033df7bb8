using UnityEngine;

public class QuickplayMatchMaker : MonoBehaviour
{
    /// <summary>
    /// Every quickplay match is created and found under this name.
    /// </summary>
    public static string MatchName = "Quickplay";
}
