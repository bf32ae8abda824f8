using System;
using System.Diagnostics;
using System.Drawing;
using System.Drawing.Imaging;
using System.Windows.Forms;

using Calbelia.Diagnostics.Traces;

namespace Calbelia.OS
{
	/// <summary>
	/// Summary description for Clipboard.
	/// </summary>
	public class Clipboard
	{
        protected static LogTrace t = new LogTrace(TraceLevel.Warning);

        public Clipboard()
		{
		}

        /// <summary>
        /// Returns true only when the clipboard was opened, emptied and closed. The clipboard is
        /// closed even when emptying fails.
        /// </summary>
        public static bool Empty()
        {
            System.Threading.Thread.Sleep(50);
            int r = User32.OpenClipboard();
            if (r != 0)
            {
                r = User32.EmptyClipboard();
                if (r == 0)
                {
                    t.Error("Failed to empty the ClipBoard");
                    User32.CloseClipboard();
                    return false;
                }
                else
                {
                    r = User32.CloseClipboard();
                    if (r != 0)
                    {
                        return true;
                    }
                    return false;
                }
            }
            t.Error("Failed to open the ClipBoard");
            return false;
        }

        /// <summary>
        /// Slot 0 always holds Data. When a metafile is present, it is added along with a bitmap
        /// rendered from it, so paste targets can pick a format. Returns false when co or its Data
        /// is null.
        /// </summary>
        public static bool CopyMultiFormat(ClipboardObject co, int resolution)
        {
            bool succeeded = true;

            if ((co != null) && (co.Data != null))
            {
                object[] objects = null;

                // Get a bitmap from a folded metafile.
                Metafile mf = co.Metafile;
                if (mf != null)
                {
                    Bitmap bmp = GetBitmap(mf, resolution);                
                    objects = new object[3];
                    objects[1] = mf;
                    objects[2] = bmp;
                }
                else
                {
                    // No metafile, lets copy just the type format
                    objects = new object[1];
                }
                objects[0] = co.Data;

                // Copy all to clipboard
                succeeded = CopyToClipboard(objects);
            }
            else
            {
                succeeded = false;
            }

            return succeeded;
        }

        public static bool CopyMultiFormatImage(System.Drawing.Image image, int resolution)
        {
            if (image == null)
            {
                return false;
            }
            
            System.Drawing.Image[] images;
            // A metafile is also offered as a bitmap, so targets that accept only bitmaps can
            // still paste it.
            if (image is System.Drawing.Imaging.Metafile)
            {
                images = new System.Drawing.Image[2];
                images[0] = GetBitmap((System.Drawing.Imaging.Metafile)image, resolution);
                images[1] = (System.Drawing.Imaging.Metafile)image;
            }
            else
            {
                images = new System.Drawing.Image[1];
                images[0] = image;
            }
            return CopyToClipboard(images);
        }
		
		/// <summary>
		/// Places all objects through a DataObject, then again under the native formats. Any
		/// exception gives false.
		/// </summary>
		static private bool CopyToClipboard(object[] objects)
		{
			bool succeeded = true;
			if ((objects != null))
			{
				IntPtr hWnd2 = new System.Windows.Forms.Form().Handle;
		
				try
				{
					// Copy Standard data objects (Metafiles and DIB's both failed)
					User32.OpenClipboard(hWnd2);
					User32.EmptyClipboard();
					User32.CloseClipboard();

					System.Windows.Forms.DataObject dataObject = new System.Windows.Forms.DataObject();
					for (int i = 0; i < objects.Length; i++)
					{
						if (objects[i].GetType() == typeof(System.Drawing.Imaging.Metafile))
						{
							// Mono's clipboard saves each object for every program that asks for
							// its format, and libgdiplus cannot save a metafile (the exception
							// ends the owner): there the metafile goes only as CF_ENHMETAFILE below.
							if (Type.GetType("Mono.Runtime") == null)
							{
								dataObject.SetData("EnhancedMetafile", true, objects[i]);
							}
						}
						else if (objects[i].GetType() == typeof(System.Drawing.Bitmap))
						{
							dataObject.SetData("Bitmap", true, objects[i]);
						}
						else
						{
							dataObject.SetData(objects[i].GetType(), objects[i]);
						}
					}
					System.Windows.Forms.Clipboard.SetDataObject(dataObject);

					for (int i = 0; i < objects.Length; i++)
					{
						if (objects[i].GetType() == typeof(System.Drawing.Imaging.Metafile))
						{
							//Handle to current metafile
							IntPtr H = ((Metafile)((Metafile)objects[i]).Clone()).GetHenhmetafile();

							// Handle to copy of current metafile
							// I have to do this since GetHEnhMetaFile will invalidate the handle
							IntPtr hHandle = Gdi32.CopyEnhMetaFile(H, new System.IntPtr(0));
							if (!hHandle.Equals(new System.IntPtr(0)))
							{
								IntPtr hWnd = new System.Windows.Forms.Form().Handle;

								//Try to open the clipboard
								if (User32.OpenClipboard(hWnd).Equals(true))
								{
									// 0x0E is CF_ENHMETAFILE. Once it is set, the system owns
									// hHandle, so it must not be deleted here.
									User32.SetClipboardData(0x0E, hHandle);
									User32.CloseClipboard();
								}
							}
							//Relase the current metafile
							Gdi32.DeleteEnhMetaFile(H);
						}
						else if (objects[i].GetType() == typeof(System.Drawing.Bitmap))
						{
							IntPtr hHandle = ((Bitmap)objects[i]).GetHbitmap();
							
							//Try to open the clipboard
							User32.OpenClipboard(hWnd2);
							// Format 2 is CF_BITMAP.
							User32.SetClipboardData(2, hHandle);
							User32.CloseClipboard();
						}
					}
				}
				catch
				{
					succeeded = false;
				}
			}
			else
			{
				succeeded = false;
			}
			return succeeded;
		}

        /// <summary> 
        /// Returns an bitmap from a folded metafile (EMF EnhancedMetafile).
        /// </summary> 
        /// <param name="mf">Metafile to render some pixels.</param> 
        /// <param name="resolution">Resolution to use for rendering.</param> 
        /// <returns>Bitmap from a folded metafile.</returns> 
        private static Bitmap GetBitmap(Metafile mf, int resolution)
        {
            // The control gives screen Graphics for the default DPI and the pixel format of the
            // bitmap.
            System.Windows.Forms.UserControl tempControl = new System.Windows.Forms.UserControl();
            Graphics g = tempControl.CreateGraphics();

            // Defaults resolution to screen resolution
            if (resolution == 0)
            {
                resolution = (int)g.DpiX;
            }
            // Scales pixel size to the target DPI. A 960 px wide metafile at 96 dpi rendered at
            // 192 gives 1920 px.
            // libgdiplus leaves the resolution of a recorded metafile unset (any value), where
            // Windows gives that of its reference device: the screen, for the metafiles copied here.
            bool unset = Type.GetType("Mono.Runtime") != null;
            int width = (int) ((resolution * mf.Width) / (unset ? g.DpiX : mf.HorizontalResolution));
            int height = (int) ((resolution * mf.Height) / (unset ? g.DpiY : mf.VerticalResolution));

            // Create new bitmap with white background
            Bitmap bm = new Bitmap(width, height, g);
            g.Dispose();
            g = Graphics.FromImage(bm);
            // White fill, so transparent areas do not paste as black.
            g.Clear(Color.White);

            // Assign the new desired resolution
            bm.SetResolution(75, 75);

            // Draw the Metafile into it's container
            g.DrawImage(mf, 0, 0, width, height);
            g.Dispose();

            return bm;
        }
    }
    /// <summary>
    /// Summary description for ClipboardObject.
    /// </summary>
    public class ClipboardObject
    {
        public ClipboardObject() : this(null, null)
        {
        }

        public ClipboardObject(object data, Metafile metafile)
        {
            m_data = data;
            m_metafile = metafile;
        }

        public object Data
        {
            get { return m_data; }
            set { m_data = value; }
        }

        public Metafile Metafile
        {
            get { return m_metafile; }
            set { m_metafile = value; }
        }
        //Object conatiner for Metafile Clipboard Object
        private object m_data;

        //Metafile Container
        private Metafile m_metafile;

    }	
}
