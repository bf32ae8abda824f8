/*
 * Wraps the native C runtime startup and shutdown calls on Module, turning any failure into a
 * CrtDllException; subclasses supply Dispose.
 */
using System;

namespace Calbelia.Pen.Pal
{
    public abstract class CrtDll : IDisposable
    {
        public abstract void Dispose();

        public static void Initialize()
        {
            try
            {
                // A zero return is treated as failure; the catch also converts any exception from
                // the native call into CrtDllException.
                if (Module.__crt_dll_initialize() == 0)
                {
                    throw new CrtDllException("Unable to initialize C Runtime");
                }
            }
            catch (Exception e)
            {
                throw new CrtDllException("Unable to initialize C Runtime", e);
            }
        }

        /// <summary>
        /// Mirrors Initialize for shutdown.
        /// </summary>
        public static void Terminate()
        {
            try
            {
                if (Module.__crt_dll_terminate() == 0)
                {
                    throw new CrtDllException("Unable to terminate C Runtime");
                }
            }
            catch (Exception e)
            {
                throw new CrtDllException("Unable to terminate C Runtime", e);
            }
        }
    }
}
