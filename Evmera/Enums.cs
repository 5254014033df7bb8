/*
 * Holds nested enums; RenderingState has three values, and NONE is the default, zero.
 */
using UnityEngine;
using UnityEngine.Networking;
using LitJson;
namespace Evmera{
	internal static class Enums{
		public enum RenderingState{
			NONE,
			RENDERING,
			RENDERED
		}
		
	}
}
