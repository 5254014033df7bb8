/*
 * Combines the rendering, identity and visibility contracts with access to a mesh renderer and
 * mesh filter.
 */
using UnityEngine;
using Evmera.NotifcationArgs;

namespace Evmera{
	internal interface ICheckable:IRenderable, IIdentified, IVisible{
		MeshRenderer MeshRenderer{get;}
		MeshFilter MeshFilter{get;}
	}
}
