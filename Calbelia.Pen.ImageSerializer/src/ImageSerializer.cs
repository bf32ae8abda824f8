/*
 * Writes a metafile or a bitmap to disk and returns the path it actually used. Both public SaveAs
 * overloads first pass the requested path through CheckFileName, which clears and deletes any
 * existing file or, if that fails, picks a sibling name. Any failure while writing is rethrown as
 * SaveImageException. Bitmaps go through SaveBitmapImage, which looks up a GDI+ encoder by MIME
 * type and applies one fixed set of encoder parameters.
 */
using System;
using System.Windows.Forms;
using System.Drawing;
using System.Drawing.Imaging;
using System.IO;
using Calbelia.Pen.ImageSerializer.Exceptions;

namespace Calbelia.Pen.ImageSerializer
{
	public class ImageSerializer
	{
		private const string JPEG_MIMETYPE = "image/jpeg";
		private const string PNG_MIMETYPE = "image/png";
		private const string GIF_MIMETYPE = "image/gif";
		private const string TIF_MIMETYPE = "image/tiff";

		static ImageSerializer()
		{
		}

		/// <summary>
		/// Copies the metafile into a new EMF+ dual metafile written to the stream. A throwaway
		/// UserControl supplies the reference device context that the Metafile constructor needs.
		/// The HDC is released right after construction, and hdc is zeroed so the catch block does
		/// not release it a second time.
		/// </summary>
		public static string SaveAs(Metafile metaFileImage, string originalFile,  ImageFormat imageFormat)
		{	
			string saveFile = CheckFileName(originalFile);
			UserControl	userCtrl = new UserControl();
			Graphics tempGraphic = userCtrl.CreateGraphics();
			IntPtr hdc = tempGraphic.GetHdc();
			FileStream fs = null;

			try
			{
				fs	= new FileStream(saveFile,FileMode.OpenOrCreate);
				Metafile emfFile = new Metafile(fs, hdc,new Rectangle(0, 0, metaFileImage.Width, metaFileImage.Height), MetafileFrameUnit.Pixel, EmfType.EmfPlusDual);
				tempGraphic.ReleaseHdc(hdc);
				hdc = IntPtr.Zero;
				tempGraphic.Dispose();
				// The new frame was sized in pixels from the source's width and height, so drawing
				// at the origin lines the copy up with that frame.
				tempGraphic = Graphics.FromImage(emfFile);
				tempGraphic.DrawImage(metaFileImage, 0, 0);
				tempGraphic.Dispose();
				emfFile.Dispose();
				fs.Close();
			}
			catch(Exception ex)
			{
				if (hdc != IntPtr.Zero)
				{
					tempGraphic.ReleaseHdc(hdc);
				}
				tempGraphic.Dispose();
				if (fs != null)
				{
					fs.Close();
				}
				userCtrl.Dispose();
				throw new SaveImageException("Unable to Save Image", ex);
			}

			userCtrl.Dispose();
			return saveFile;
		}


		/// <summary>
		/// The returned path can differ from originalFile when CheckFileName could not remove the
		/// existing file.
		/// </summary>
		public static string SaveAs(Bitmap bitmapImage, string originalFile,  ImageFormat imageFormat)
		{
			string saveFile = CheckFileName(originalFile);
			try
			{
				SaveBitmapImage(bitmapImage, saveFile, imageFormat);
			}
			catch(Exception ex)
			{
				throw new SaveImageException(ex.Message, ex);
			}
			return saveFile;
		}


		/// <summary>
		/// Clears attributes such as read-only so the delete can succeed; any exception falls
		/// through to building a new name in the same directory. Example: for out\pic.png and a
		/// temp file tmp1A2B.tmp, the result is out\pic~1A2B.png, and the empty temp file that
		/// GetTempFileName created is deleted again.
		/// </summary>
		private static string CheckFileName(string originalFile)
		{
			FileInfo fileInformation;
			try
			{
				fileInformation = new FileInfo(originalFile);
				if (fileInformation.Exists)
				{
					fileInformation.Attributes = FileAttributes.Normal;
				}
				File.Delete(originalFile);
				return originalFile;
			}
			catch 
			{
				string tempFileName = Path.GetTempFileName();
				string fileAppend = "~" + Path.GetFileNameWithoutExtension(tempFileName).Replace("tmp","") + Path.GetExtension(originalFile);
				string newFileName = Path.Combine(Path.GetDirectoryName(originalFile),Path.GetFileNameWithoutExtension(originalFile) + fileAppend);
				File.Delete(tempFileName);
				return newFileName;
			}
		}

		private static void SaveBitmapImage(Bitmap bitmapImage, string saveFileName, ImageFormat imageFormat)
		{
			ImageCodecInfo imageEncoder;
			EncoderParameters encoderParameters;
			GetEncoderParameters(out encoderParameters);

			// Formats are compared by Guid. Each of the four known formats gets its encoder by
			// MIME type plus the shared parameters, while any other format falls back to the plain
			// Save.
			if(imageFormat.Guid == ImageFormat.Jpeg.Guid)
			{
				imageEncoder = GetImageCodecInfo(JPEG_MIMETYPE);
				bitmapImage.Save(saveFileName, imageEncoder, encoderParameters);
				return;
			}
			if(imageFormat.Guid == ImageFormat.Png.Guid)
			{
				imageEncoder = GetImageCodecInfo(PNG_MIMETYPE);
				bitmapImage.Save(saveFileName, imageEncoder, encoderParameters);
				return;
			}
			if(imageFormat.Guid == ImageFormat.Tiff.Guid)
			{
				imageEncoder = GetImageCodecInfo(TIF_MIMETYPE);
				bitmapImage.Save(saveFileName, imageEncoder, encoderParameters);
				return;
			}
			if(imageFormat.Guid == ImageFormat.Gif.Guid)
			{
				imageEncoder = GetImageCodecInfo(GIF_MIMETYPE);
				bitmapImage.Save(saveFileName, imageEncoder, encoderParameters);
				return;
			}
			bitmapImage.Save(saveFileName, imageFormat);
		}


		private static void GetEncoderParameters(out EncoderParameters encoderParameters)
		{
			encoderParameters				= new EncoderParameters(3);
			encoderParameters.Param[0]	= new EncoderParameter(System.Drawing.Imaging.Encoder.Quality, (long)100); 
			encoderParameters.Param[1]	= new EncoderParameter(System.Drawing.Imaging.Encoder.Compression, (long)EncoderValue.CompressionLZW);
			encoderParameters.Param[2]	= new EncoderParameter(System.Drawing.Imaging.Encoder.ColorDepth, (long)24);
		}

		/// <summary>
		/// Returns the first installed encoder whose MimeType matches exactly, or null when none
		/// does.
		/// </summary>
		private static ImageCodecInfo GetImageCodecInfo(string mimeType)
		{
			ImageCodecInfo[] encoders;
			encoders = ImageCodecInfo.GetImageEncoders();

			for(int j = 0; j < encoders.Length; j++)
			{
				if(encoders[j].MimeType == mimeType) 
				{ 
					return encoders[j];
				}
			}
			return null;
		}
	}
}
