/*
 * Wraps start-up and shut-down of the C runtime in static CrtDll calls that turn a zero status
 * from Module's hooks into a CrtDllException, a serializable exception type.
 */
using System;
using System.Reflection;
using System.Runtime.CompilerServices;

namespace Calbelia.Pen.HandwritingRecognition.VisionObjectsWrapper
{
	[Serializable]
	public class CrtDllException : ApplicationException {
		public CrtDllException(System.Runtime.Serialization.SerializationInfo info, System.Runtime.Serialization.StreamingContext context) : base(info,context) {
		}
		public CrtDllException(string message,Exception innerException) : base(message,innerException) {
		}
		public CrtDllException(string message) : base(message) {
		}
		public CrtDllException() {
		}
	}

	public abstract class CrtDll : IDisposable {
		public abstract void Dispose();

		public static void Initialize() {
			try {
				if (Module.__crt_dll_initialize() == 0) {
					throw new CrtDllException("Unable to initialize C Runtime");
				}
			} catch (Exception ex) {
				// A CrtDllException thrown inside the try is caught by this same handler, so a
				// zero status reaches the caller as an outer CrtDllException wrapping the inner
				// one.
				throw new CrtDllException("Unable to initialize C Runtime",ex);
			}
		}

		public static void Terminate() {
			try {
				if (Module.__crt_dll_terminate() == 0) {
					throw new CrtDllException("Unable to terminate C Runtime");
				}
			} catch (Exception ex) {
				throw new CrtDllException("Unable to terminate C Runtime",ex);
			}
		}
	}
}
