using System;
using Microsoft.Win32;

namespace Calbelia.Printing {
public sealed class PrinterInfo
{
	/// <summary>
	/// Points to a PRINTER_INFO_2A block that this object frees with GlobalFree, so it must come
	/// from GlobalAlloc.
	/// </summary>
	unsafe _PRINTER_INFO_2A* _pInfo;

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
        // Offsets count 4 bytes per pointer field, which matches the 32-bit layout. ServerName is
        // the first field, at 0.
        return new string(*(SByte **)((byte *)_pInfo + 0));
      }
    } 
  }

  public string PortName {
    get { 
      unsafe { 
        // PortName is the fourth pointer field: 3 × 4 = 12.
        return new string(*(SByte **)((byte *)_pInfo + 12));
      }
    }
  }

  public string Comment {
    get { 
      unsafe {
        return new string(*(SByte**)((byte*)_pInfo + 20));
      }
    }
  }

  public string Location {
    get { 
      unsafe {
       return new string(*(SByte**)((byte*)_pInfo + 24));
      }
    }
  }

  public uint Status {
    get { 
      unsafe {
        // Status follows the 4-byte fields that come before it, at 72 in the 32-bit layout.
        return *(UInt32 *)((byte *) _pInfo + 72);
      }
    }
  }

}
}
