/*
 * Serializable ad unit mesh settings: a size, whether it matches width or height, and a ratio
 * category.
 */
using System;
using UnityEngine;

namespace Evmera.AdUnit {
	[Serializable]
	public struct MeshData {
		public enum UnitRatio {
			Box,

			Portrait,

			Landscape,

			WideLandscape
		}
		public enum WidthHeight {
			Width,

			Height
		}

		[SerializeField]
		public float Size;
		[SerializeField]
		public WidthHeight MatchWidthOrHeight;
		[SerializeField]
		public UnitRatio Ratio;
	}
}
