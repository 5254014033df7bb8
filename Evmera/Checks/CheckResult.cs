namespace Evmera.Checks
{
    /// <summary>
    /// The outcome of one units check.
    /// </summary>
    internal class CheckResult
    {
    }
}
