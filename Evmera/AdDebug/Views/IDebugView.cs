/*
 * Minimal contract that lets callers show or hide a debug view.
 */
namespace Evmera.AdDebug.Views {
	internal interface IDebugView {
		void Show ();
		void Hide ();
	}
}
