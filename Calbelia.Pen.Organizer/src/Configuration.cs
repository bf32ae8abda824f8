/*
 * Stores the main window's state, location and size in the current user's registry, under the
 * Organizer key below the product root, as small binary blobs. Each getter reads its blob and
 * falls back to a fixed default when the value is absent, has an unexpected length or cannot be
 * parsed. Each setter serializes its value with a BinaryWriter. Failures in either direction are
 * logged, not thrown. All three properties share the one static registry manager, and Startup
 * reuses the same root key through ApplicationRootKey.
 */
namespace Calbelia.Pen.Organizer
{
    using System;
    using System.Drawing;
    using System.Windows.Forms;
    using Calbelia.Configuration.Registry;
    using Calbelia.Diagnostics.Traces;

    /// <summary>
    /// Summary description for Configuration.
    /// </summary>
    public class Configuration
    {
        /// <summary>
        /// Trace
        /// </summary>
        private static LogTrace TRACE = new LogTrace(System.Diagnostics.TraceLevel.Error);

        /// <summary>
        /// Application registry manager
        /// </summary>
        private static ApplicationRegistryManager m_registry = new ApplicationRegistryManager(Microsoft.Win32.Registry.CurrentUser, Constants.Root);

        /// <summary>
        /// Constants class
        /// </summary>
        private class Constants
        {
            // Constants
            public const string WindowState = "WindowState";
            /// <summary>
            /// Registry value names; each value holds the raw bytes produced by the matching
            /// setter.
            /// </summary>
            public const string Location = "Location";
            public const string Size = "Size";

            // Root registry key
            public static readonly string Root = Calbelia.Pen.Configuration.ProductRootKey + @"Organizer\";
        } // class Constants

        /// <summary>
        /// Registry root key
        /// </summary>
        public static string ApplicationRootKey
        {
            // Startup passes this path to its base class as its registry key, so start-up markers
            // and window settings share one key.
            get
            {
                return Constants.Root;
            }
        }
        
        #region Window

        /// <summary>
        /// Window default state
        /// </summary>
        private static readonly FormWindowState WINDOW_STATE_DEFAULT = FormWindowState.Maximized;

        /// <summary>
        /// Write the window sate
        /// </summary>
        public static FormWindowState WindowState
        {
            set
            {
                try
                {
                    // The blob is the enum's int value in BinaryWriter's little-endian form; for
                    // example, Maximized (2) is stored as the four bytes 02 00 00 00.
                    System.IO.MemoryStream memoryStream = new System.IO.MemoryStream();
                    System.IO.BinaryWriter writer = new System.IO.BinaryWriter(memoryStream);

                    writer.Write((int)value);
                    writer.Flush();
                    // ToArray returns only the bytes written, not the stream's spare capacity, so
                    // the stored blob is exactly four bytes.
                    m_registry.SetObject(Constants.WindowState, memoryStream.ToArray());
                }
                catch
                {
                    // Any exception is only traced, so assigning the property never throws to the
                    // caller.
                    TRACE.Error("Impossible to serialize WindowState: {0}", value.ToString());
                }
            }
            // Read the registry to get the window state
            get
            {
                // Acquire default value
                FormWindowState state = WINDOW_STATE_DEFAULT;

                // Collect value
                byte[] buffer = (byte[])m_registry.GetObject(Constants.WindowState, null);

                // Return default value if nothing found
                if (buffer == null)
                {
                    // With no stored value the window opens maximized.
                    return state;
                }

                // Extract value
                try
                {
                    System.IO.MemoryStream memoryStream = new System.IO.MemoryStream(buffer);
                    System.IO.BinaryReader reader = new System.IO.BinaryReader(memoryStream);
                    // A blob shorter than four bytes makes ReadInt32 throw; the catch below then
                    // keeps the default.
                    int value = reader.ReadInt32();
                    // Only an exactly four-byte blob holding a defined enum value is accepted; an
                    // eight-byte blob, or a stored 7, yields Maximized.
                    if (buffer.Length == sizeof(int) && Enum.IsDefined(typeof(FormWindowState), value))
                    {
                        state = (FormWindowState)value;
                    }
                }
                catch
                {
                    // The traced value is the default being returned, not the unreadable bytes.
                    TRACE.Error("Impossible to deserialize WindowState: {0}", state);
                }
                
                return state;
            }
        }
		
        #endregion
        #region Location

        /// <summary>
        /// Window default location
        /// </summary>
        private static readonly Point LOCATION_DEFAULT = new Point(25, 40);

        /// <summary>
        /// Write the window location
        /// </summary>
        public static Point Location
        {
            get
            {
                // Acquire default value
                Point location = LOCATION_DEFAULT;

                // Collect value
                byte[] buffer = (byte[])m_registry.GetObject(Constants.Location, null);

                // Return default value if nothing found
                if (buffer == null)
                {
                    // With no stored value the window is placed at (25, 40).
                    return location;
                }

                // Extract value
                try
                {
                    System.IO.MemoryStream memoryStream = new System.IO.MemoryStream(buffer);
                    System.IO.BinaryReader reader = new System.IO.BinaryReader(memoryStream);
                    // Only an eight-byte blob is read; any other length returns the default
                    // without reading.
                    if (buffer.Length == 2 * sizeof(int))
                    {
                        // C# evaluates arguments left to right, so the first int read becomes X
                        // and the second Y, matching the setter's order.
                        location = new Point(reader.ReadInt32(), reader.ReadInt32());
                    }
                }
                catch
                {
                    TRACE.Error("Impossible to deserialize to Location: {0}", location);
                }
                
                return location;
            }
            set
            {
                try
                {
                    System.IO.MemoryStream memoryStream = new System.IO.MemoryStream();
                    System.IO.BinaryWriter writer = new System.IO.BinaryWriter(memoryStream);
                    // For example, (100, 200) is written as 64 00 00 00 C8 00 00 00: X first, then
                    // Y.
                    writer.Write(value.X);
                    writer.Write(value.Y);
                    writer.Flush();

                    m_registry.SetObject(Constants.Location, memoryStream.ToArray());
                }
                catch
                {
                    TRACE.Error("Impossible to serialize the Location: {0}", value.ToString());
                }
            }
        }
		
        #endregion
        #region Size

        /// <summary>
        /// Window default size
        /// </summary>
        private static readonly Size SIZE_DEFAULT = new Size(950, 650);

        /// <summary>
        /// Write the window size
        /// </summary>
        public static Size Size
        {
            get
            {
                // Acquire default value
                Size size = SIZE_DEFAULT;

                // Collect value
                byte[] buffer = (byte[])m_registry.GetObject(Constants.Size, null);

                // Return default value if nothing found
                if (buffer == null)
                {
                    // With no stored value the window is 950 by 650.
                    return size;
                }

                // Extract value
                try
                {
                    System.IO.MemoryStream memoryStream = new System.IO.MemoryStream(buffer);
                    System.IO.BinaryReader reader = new System.IO.BinaryReader(memoryStream);
                    // Eight bytes, width then height; no range check is made, so any two ints are
                    // returned as a size.
                    if (buffer.Length == 2 * sizeof(int))
                    {
                        // Left-to-right argument evaluation reads width before height, the order
                        // the setter writes them.
                        size = new Size(reader.ReadInt32(), reader.ReadInt32());
                    }
                }
                catch
                {
                    TRACE.Error("Impossible to deserialize Size: {0}", size);
                }

                return size;
            }
            set
            {
                try
                {
                    System.IO.MemoryStream memoryStream = new System.IO.MemoryStream();
                    System.IO.BinaryWriter writer = new System.IO.BinaryWriter(memoryStream);
                    // Width is written before height; the getter depends on this order.
                    writer.Write(value.Width);
                    writer.Write(value.Height);
                    writer.Flush();

                    m_registry.SetObject(Constants.Size, memoryStream.ToArray());
                }
                catch
                {
                    // As with the other setters, the error is only traced and the assignment does
                    // not fail.
                    TRACE.Error("Impossible to serialize Size: {0}", value.ToString());
                }
            }
		}
		#endregion
    } // class Configuration
} // namespace Calbelia.Pen.Organizer
