/*
 * Android plugin contract creating a native surface from a JNI environment and surface texture.
 */
using System;

namespace Evmera.Native {
	public interface IAndroidSurfacePlugin : INativeClass {
		IntPtr NativeCreateSurface (IntPtr jniEnv, IntPtr surfaceTexture);
	}
}
