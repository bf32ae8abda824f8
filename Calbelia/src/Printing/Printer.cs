using System;
using System.ComponentModel;
using System.Runtime.InteropServices;
using Microsoft.Win32;

namespace Calbelia.Printing {
public class Printer: IDisposable {
  private IntPtr _handle;

  private Printer(IntPtr h) {
    _handle = h;
  }

  /// <summary>
  /// Opens a printer by name.
  /// </summary>
  /// <exception cref="PrinterException">The printer cannot be opened.</exception>
  public static unsafe Printer Create(string printerName) {
    IntPtr name = Marshal.StringToHGlobalAnsi(printerName);
    void* h = null;
    try {
      if(Module.OpenPrinterA((SByte*)name.ToPointer(), &h, null) == 0)
        throw new PrinterException(String.Format("Cannot open the printer '{0}'.", printerName), new Win32Exception((int)Module.GetLastError()));
    }
    finally {
      Marshal.FreeHGlobal(name);
    }
    return new Printer(new IntPtr(h));
  }

  // Implement IDisposable.
  public virtual void Dispose() {
    Dispose(true);  
    // Take yourself off of the finalization queue to prevent finalization code for this object from executing a second time.
    GC.SuppressFinalize(this);
  }

  protected unsafe virtual void Dispose([System.Runtime.InteropServices.MarshalAs(System.Runtime.InteropServices.UnmanagedType.U1)] bool disposing) {
    // The printer handle is released through the spooler call.
    Module.ClosePrinter(_handle.ToPointer());
    _handle = IntPtr.Zero;
  }

  public PrinterInfo Info {
    get {
      unsafe {
        // Each read builds a new PrinterInfo, so the caller must dispose every instance it gets.
        return new PrinterInfo(_handle.ToPointer());
      }
    }
  }
}
}
