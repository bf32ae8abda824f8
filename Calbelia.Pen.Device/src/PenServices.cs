using System.Windows.Forms;
using LplsLib;

namespace Calbelia.Pen.Device
{
  /// <summary>
  /// Provides pen related services.
  /// </summary>
  public class PenServices
  {
    /// <summary>
    /// Prompts the user for password, or a new password if none set.
    /// </summary>
    public static void SetOrChangePassword(IPen pen, IWin32Window owner)
    {
      // Check if UI is supported.
      if (!pen.AllowPasswordUI())
        return;

      // A pen without a password gets the new-password dialog, otherwise the change dialog.
      PasswordMode mode = (pen.IsPasswordSet) ? PasswordMode.Change : PasswordMode.New;
      PasswordDialog dialog = new PasswordDialog(mode, pen);
      dialog.ShowDialog(owner);
      // Disposed straight after the modal dialog closes; the dialog's result is not used.
      dialog.Dispose();
    }

    /// <summary>
    /// Shows a dialog for removing password.
    /// </summary>
    public static void RemovePassword(IPen pen, IWin32Window owner)
    {
      // Check if a password actually has been set and that UI is supported.
      if (!pen.IsPasswordSet || !pen.AllowPasswordUI())
        return;

      PasswordDialog dialog = new PasswordDialog(PasswordMode.Remove, pen);
      dialog.ShowDialog(owner);
      dialog.Dispose();
    }

    /// <summary>
    /// Prompt the user for a password if not in access.
    /// </summary>
		/// <exception cref="PasswordCanceledException">If user cancels password dialog</exception>
		public static void Authenticate(IPen pen, IWin32Window owner)
    {
      // Returns at once when access is already granted, with no prompt and no use of a remembered
      // password.
      if (pen.IsAccessGranted)
        return;

      // Retrieve remembered password or show UI.
      int[] password = pen.RememberedPassword;
      if (password != null)
      {
        try
        {
          // A remembered password is tried first; only a rejected one leads to the dialog.
          pen.Authenticate(password);
        }
        catch (InvalidPasswordException)
        {
          // This path shows the dialog without checking AllowPasswordUI, unlike the branch below.
          PasswordDialog dialog = new PasswordDialog(PasswordMode.Authenticate, pen);
          DialogResult result = dialog.ShowDialog(owner);
          dialog.Dispose();
          if (result == DialogResult.Cancel)
            throw new PasswordCanceledException(Resources.Manager.GetString("PasswordCanceledException"));
          // Reads the entered password after Dispose and stores it, so the next call can skip the
          // dialog.
          pen.RememberPassword(dialog.CurrentPassword);
        }
      }
      else
      {
        // With nothing remembered and no UI allowed there is no way to authenticate, so it is
        // reported as a cancel.
        if (!pen.AllowPasswordUI())
          throw new PasswordCanceledException(Resources.Manager.GetString("PasswordCanceledException"));

        PasswordDialog dialog = new PasswordDialog(PasswordMode.Authenticate, pen);
        DialogResult result = dialog.ShowDialog(owner);
        dialog.Dispose();
        // The password entered here is not remembered, unlike after a rejected remembered
        // password.
        if (result == DialogResult.Cancel)
          throw new PasswordCanceledException(Resources.Manager.GetString("PasswordCanceledException"));
      }
    }
  }
}
