/*
 * Contract for building a debug view under a given parent object.
 */
using Evmera.AdDebug.Views;
using UnityEngine;

namespace Evmera.AdDebug.UIBuilder {
	internal interface IDebugViewBuilder {
		IDebugView Build (GameObject parent);
	}
}
