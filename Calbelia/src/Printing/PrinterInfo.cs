using System;
using System.ComponentModel;
using Microsoft.Win32;

namespace Calbelia.Printing {
public sealed class PrinterInfo
{
	/// <summary>
	/// Points to a PRINTER_INFO_2A block that this object frees with GlobalFree, so it must come
	/// from GlobalAlloc.
	/// </summary>
	unsafe _PRINTER_INFO_2A* _pInfo;

	/// <summary>
	/// Reads the PRINTER_INFO_2A of an open printer into a GlobalAlloc block.
	/// </summary>
	/// <exception cref="PrinterException">The information cannot be read.</exception>
	internal unsafe PrinterInfo(void* hPrinter) {
		uint needed = 0;
		Module.GetPrinterA(hPrinter, 2, null, 0, &needed);
		// GPTR: fixed, zero-initialized memory.
		_pInfo = (_PRINTER_INFO_2A*)Module.GlobalAlloc(0x40, needed);
		if(_pInfo == null || Module.GetPrinterA(hPrinter, 2, (byte*)_pInfo, needed, &needed) == 0)
			throw new PrinterException("Cannot read the printer information.", new Win32Exception((int)Module.GetLastError()));
	}

	// Use C# destructor syntax for finalization code.
	~PrinterInfo() {      
    // The finalizer frees the block if Dispose was never called.
    this.Dispose();
  }

	public void Dispose() {
    unsafe {
  	  Module.GlobalFree((void*)_pInfo);
    }
    // After the block is freed, the finalizer must not run and free it a second time.
    GC.SuppressFinalize(this);
  }

  public string ServerName {
    get { 
      unsafe { 
        return new string(_pInfo->pServerName);
      }
    } 
  }

  public string PortName {
    get { 
      unsafe { 
        return new string(_pInfo->pPortName);
      }
    }
  }

  public string Comment {
    get { 
      unsafe {
        return new string(_pInfo->pComment);
      }
    }
  }

  public string Location {
    get { 
      unsafe {
       return new string(_pInfo->pLocation);
      }
    }
  }

  public uint Status {
    get { 
      unsafe {
        return _pInfo->Status;
      }
    }
  }

}
}
