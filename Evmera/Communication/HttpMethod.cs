/*
 * Enumerates the two HTTP verbs available here, GET and POST.
 */
namespace Evmera.Communication {
	internal enum HttpMethod {
		GET,

		POST,
	}
}
