namespace Evmera.AdDebug.Views {
	/// <summary>
	/// A button of the debug overlay, made by IDebugUIBuilder.
	/// </summary>
	internal class DebugButton {
	}
}
