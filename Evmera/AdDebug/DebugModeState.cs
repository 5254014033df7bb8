/*
 * Lists three debug mode states, ordered OFF, CHECKING, ON as 0, 1, 2.
 */
namespace Evmera.AdDebug {
	internal enum DebugModeState {
		OFF,
		CHECKING,
		ON
	}
}
