/*
 * Anything carrying an integer Id; base of IRenderable and IVisible.
 */
namespace Evmera.NotifcationArgs {
	public interface IIdentified {
		int Id { get; }
	}
}
