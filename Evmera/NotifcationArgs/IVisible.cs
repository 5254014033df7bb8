/*
 * Identified object that also reports whether it is visible.
 */
namespace Evmera.NotifcationArgs {
public interface IVisible : IIdentified
	{
		bool IsVisible { get; }
	}
}
