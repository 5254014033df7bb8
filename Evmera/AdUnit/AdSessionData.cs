namespace Evmera.AdUnit
{
    /// <summary>
    /// The data gathered for one ad session, paired with each check result.
    /// </summary>
    internal class AdSessionData
    {
    }
}
