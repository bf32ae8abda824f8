/*
 * Static helpers that report on the host: the Internet Explorer version, the default mail client,
 * and doubles stored under the messenger's UPVariables key. They also give the system and drivers
 * folders, and which Windows family, release and edition is running. The release properties decode
 * System.Environment.OSVersion, and each one narrows a family check by major, minor or build
 * number.
 */
using System;
using System.Diagnostics;

using Calbelia.Configuration.Registry;
using Microsoft.Win32;


namespace Calbelia.Core
{
  public class Environment
  {
    public class Constants
    {
      public const string InternetExplorer = @"Software\Microsoft\Internet Explorer\";
      public const string MailClients = @"Software\Clients\Mail\";
      public const string Ldm = @"Software\Calbelia\DesktopMessenger\";
      public const string LdmUPVariables = @"Software\Calbelia\DesktopMessenger\UPVariables\";
    }

    /// <summary>
    /// One registry manager shared by every static member, created with the current-user hive and
    /// an empty string.
    /// </summary>
    private static ApplicationRegistryManager m_registry = new ApplicationRegistryManager(Microsoft.Win32.Registry.CurrentUser, string.Empty);

    public static string InternetExplorerVersion
    {
      get
      {
        // An empty result covers both a missing value and an empty one, since string.Empty is also
        // the default; in either case the file version of IExplore.exe under Program Files is used
        // instead.
        string ieVersion = m_registry.LocalMachine.GetString(Constants.InternetExplorer + "Version", string.Empty);
        if (ieVersion == string.Empty)
        {
          FileVersionInfo versionInfo = FileVersionInfo.GetVersionInfo(System.Environment.GetFolderPath(System.Environment.SpecialFolder.ProgramFiles) + @"\Internet Explorer\IExplore.exe");
          ieVersion = versionInfo.FileVersion.ToString();
        }
        return ieVersion;
      }
    }

    public static string DefaultMailClient
    {
      get
      {
        return m_registry.LocalMachine.GetString(Constants.MailClients, string.Empty);
      }
      set
      {
        m_registry.LocalMachine.SetString(Constants.MailClients, value);
      }
    }
    
    public static double LdmGetDouble(string key, double defVal)
    {
      // Example: key "Volume" reads Software\Calbelia\DesktopMessenger\UPVariables\Volume, going
      // through m_registry itself rather than its LocalMachine view.
      return m_registry.GetDouble(Constants.LdmUPVariables + key, defVal); 
    }

    public static void LdmSetDouble(string key, double val)
    {
      m_registry.SetDouble(Constants.LdmUPVariables + key, val); 
    }

    public static string GetSystem32Directory()
    {
      string dir = System.Environment.GetFolderPath(System.Environment.SpecialFolder.System);

      // On the 9x family "32" is appended, so a System folder of C:\WINDOWS\SYSTEM becomes
      // C:\WINDOWS\SYSTEM32.
      if (Win9x)
      {
        dir += "32";
      }

      return dir;
    }

    public static string GetDriversDirectory()
    {
      return GetSystem32Directory() + @"\Drivers";
    }

    public static bool Win31
    {
      get
      {
        return (System.Environment.OSVersion.Platform == PlatformID.Win32S);
      }
    }

    public static bool Win9x
    {
      get
      {
        return (System.Environment.OSVersion.Platform == PlatformID.Win32Windows);
      }
    }

    public static bool WinNT
    {
      get
      {
        return (System.Environment.OSVersion.Platform == PlatformID.Win32NT);
      }
    }

    public static bool WinCE
    {
      get
      {
        return (System.Environment.OSVersion.Platform == PlatformID.WinCE);
      }
    }

    public static bool Win95
    {
      get
      {
        Version version = System.Environment.OSVersion.Version;

        // The 9x family is split by minor version alone: 0 to 9 is Windows 95, 10 to 89 is Windows
        // 98, and 90 and above is Windows Me.
        return Win9x && ((0 <= version.Minor) && (version.Minor < 10));
      }
    }

    public static bool Win98
    {
      get
      {
        Version version = System.Environment.OSVersion.Version;

        return Win9x && ((10 <= version.Minor) && (version.Minor < 90));
      }
    }

    public static bool WinME
    {
      get
      {
        Version version = System.Environment.OSVersion.Version;

        return Win9x && ((90 <= version.Minor));
      }
    }

    public static bool Win2K
    {
      get
      {
        Version version = System.Environment.OSVersion.Version;

        return WinNT && ((5 == version.Major) && (0 == version.Minor));
      }
    }

    public static bool WinXP
    {
      get
      {
        Version version = System.Environment.OSVersion.Version;

        // Any NT 5.x with minor version 1 or higher passes, so version 5.2 also reports true here.
        return WinNT && ((5 == version.Major) && (1 <= version.Minor));
      }
    }

    public static bool Win95Standard
    {
      get
      {
        return Win95 && !Win95Osr2;
      }
    }

    public static bool Win95Osr2
    {
      get
      {
        // Editions are told apart by build: above 1000 marks 95 OSR2, and 2222 or more marks 98
        // Second Edition. The Standard and FirstEdition properties are their complements within
        // each release.
        return Win95 && (System.Environment.OSVersion.Version.Build > 1000);
      }
    }

    public static bool Win98FirstEdition
    {
      get
      {
        return Win98 && !Win98SecondEdition;
      }
    }

    public static bool Win98SecondEdition
    {
      get
      {
        return Win98 && (System.Environment.OSVersion.Version.Build >= 2222);
      }
    }
  }
}
