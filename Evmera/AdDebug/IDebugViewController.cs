/*
 * Contract for a named debug view that callers can show, hide, toggle and query.
 */
namespace Evmera.AdDebug {
	internal interface IDebugViewController {
		string Name { get; }
		bool IsVisible { get; }
		void SwitchVisibility ();
		void Show ();
		void Hide ();
	}
}
