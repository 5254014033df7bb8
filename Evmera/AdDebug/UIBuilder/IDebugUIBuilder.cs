/*
 * Contract for assembling the debug overlay from Unity UI parts: game objects, input and event
 * systems, images, buttons, text, log containers, a log message template and scroll views.
 */
using Evmera.AdDebug.Views;
using UnityEngine;
using UnityEngine.UI;

namespace Evmera.AdDebug.UIBuilder {
	internal interface IDebugUIBuilder {
		Camera Camera { get; }
		Text LogMessageTemplate { get; }
		/// <summary>
		/// The parent argument defaults to null, so callers may omit it.
		/// </summary>
		GameObject CreateGameObject (string name, GameObject parent = null);
		void AddInputSystem (GameObject gameObject);
		void AddEventSystem (GameObject gameObject);
		Image AddImage (GameObject gameObject);
		DebugButton CreateButton (GameObject parent, string name);
		Text CreateText (GameObject parent, string textContent);
		VerticalLayoutGroup CreateLogContainer (GameObject parent);
		void CreateLogMessageTemplate (GameObject parent);
		VerticalLayoutGroup CreateScrollView (GameObject parent);
	}
}
