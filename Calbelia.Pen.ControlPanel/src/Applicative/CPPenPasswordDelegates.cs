/*
 * Declares the callback signatures for the control panel's events: one with no arguments, three
 * taking an IPen, and one taking six address strings.
 */
using Calbelia.Pen.Device;

namespace Calbelia.Pen.ControlPanel.Applicative
{
  public delegate void ClearSelectionHandler     ();
  public delegate void EnableDisableHandler      (IPen pen);
  public delegate void AddressHandler            (string streetLine1, string streetLine2, string postalCode, string city, string state, string country);
  public delegate void PenSelectionHandler       (IPen pen);
  public delegate void PenChangeHandler(IPen pen);
}
