/*
 * Contract for creating, updating and reading the texture id of an Android surface texture.
 */
using System;

namespace Evmera.Native {
	public interface IAndroidSurfaceTexturePlugin : INativeClass {
		IntPtr NativeCreateSurfaceTexture (IntPtr jniEnv);
		void NativeSurfaceTextureUpdate (IntPtr surfaceTexture);
		int NativeSurfaceTextureGetTextureId (IntPtr surfaceTexture);
	}
}
