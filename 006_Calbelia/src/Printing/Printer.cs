using System;
using Microsoft.Win32;

namespace Calbelia.Printing {
public class Printer: IDisposable {
  private IntPtr _h;

  // Implement IDisposable.
  public virtual void Dispose() {
    Dispose(true);  
    // Take yourself off of the finalization queue to prevent finalization code for this object from executing a second time.
    GC.SuppressFinalize(this);
  }

  protected unsafe virtual void Dispose([System.Runtime.InteropServices.MarshalAs(System.Runtime.InteropServices.UnmanagedType.U1)] bool disposing) {
    // The printer handle is released through the spooler call first.
    Module.ClosePrinter(_h.ToPointer());
    Module.CloseHandle(_h.ToPointer());
  }

  public PrinterInfo Info {
    get {
      unsafe {
        // Each read builds a new PrinterInfo, so the caller must dispose every instance it gets.
        return new PrinterInfo(_h.ToPointer());
      }
    }
  }
}
}
