namespace Evmera.NotifcationArgs {
	/// <summary>
	/// Arguments sent with an observer notification.
	/// </summary>
	internal interface IArgs {
	}
}
