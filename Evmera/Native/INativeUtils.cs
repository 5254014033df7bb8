/*
 * Contract for naming the Unity receiver object and reading the system locale.
 */
namespace Evmera.Native {
	internal interface INativeUtils {
		void SetUnityReceiverObjectName (string name);
		string GetSystemLocale ();
	}
}
