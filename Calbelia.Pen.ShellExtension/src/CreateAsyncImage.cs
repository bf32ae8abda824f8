/*
 * Renders thumbnails of .pen files on one background worker thread. A caller builds a
 * CreateAsyncImage with the target size, passes it to CreateAsyncImageManager.Queue, then calls
 * GetResult, which blocks until the worker has run Run on it. The manager's thread drains a
 * synchronized queue each time its data event is set, and exits once the kill event is set.
 * Dispose sets that event and joins the thread.
 */
using System;
using System.IO;
using System.Drawing;
using System.Resources;
using System.Threading;
using Calbelia.Pen.Preview;
using Calbelia.Pen.HandwrittenData.Persistence;
using Calbelia.Pen.HandwrittenData.Business;

namespace Calbelia.Pen.ShellExtension
{
	class CreateAsyncImage : IDisposable
	{
		private static DocumentSerializer m_serializer;

		private Bitmap m_bitmap;
		private string m_fileName;
		private ManualResetEvent m_evDone;

		static CreateAsyncImage()
		{
			m_serializer = DocumentSerializerFactory.Create();
		}

		public unsafe CreateAsyncImage(string filename, tagSIZE* prgSize)
		{
			m_fileName = filename;
			m_evDone = new ManualResetEvent(false);
			// Run draws into this bitmap, so its size is the requested thumbnail size in pixels.
			m_bitmap = new Bitmap(prgSize->cx, prgSize->cy);
		}

		public void Run()
		{
			try
			{
				Document cdoc = m_serializer.Load(m_fileName, Document.ModelType.All);
				Graphics graph = Graphics.FromImage(m_bitmap);
				graph.Clear(Color.FromArgb(214, 223, 247));

				Image thumb = ThumbnailMaker.MakeThumbnail(cdoc);

				// Fits the thumbnail into the bitmap while keeping its physical aspect. A 200x100
				// px thumb at 100 dpi is 2x1 in, so for a 101x80 bitmap zoom = min(100/2, 80/1) =
				// 50. That gives 100x50 drawn at x = 0*0.5+1 = 1 and y = 15.
				SizeF inImageSzSize = new SizeF(thumb.Width   / thumb.HorizontalResolution, thumb.Height  / thumb.VerticalResolution);
				float zoom = Math.Min((m_bitmap.Width-1)     / inImageSzSize.Width, m_bitmap.Height    / inImageSzSize.Height);
				inImageSzSize.Width  *= zoom;
				inImageSzSize.Height *= zoom;
				float cxBitmapWidth = (float)(m_bitmap.Width - 1);
				graph.DrawImage(thumb, (cxBitmapWidth - inImageSzSize.Width) * 0.5f + 1, (m_bitmap.Height - inImageSzSize.Height) * 0.5f, inImageSzSize.Width, inImageSzSize.Height);
			}
			catch (Exception)
			{
				// A null bitmap makes GetResult return null.
				m_bitmap = null;
			}

			// The event is set after both success and failure, so GetResult's wait ends once Run
			// has finished.
			m_evDone.Set();
		}

		/// <summary>
		/// Waits until Run has made the image and returns it as an HBITMAP, or null if it failed.
		/// </summary>
		public unsafe void* GetResult()
		{
			m_evDone.WaitOne();
			// GetHbitmap creates a new GDI bitmap on each call, and the caller owns that handle.
			return m_bitmap == null ? null : m_bitmap.GetHbitmap().ToPointer();
		}

		protected virtual void Dispose(bool disposing)
		{
			if (disposing && m_bitmap != null)
				m_bitmap.Dispose();
		}

		public virtual void Dispose()
		{
			Dispose(true);
			GC.SuppressFinalize(this);
		}
	}

	class CreateAsyncImageManager : IDisposable
	{
		private Thread m_thread;
		private System.Collections.Queue m_queue;
		private ManualResetEvent m_evDataAvailable;
		private ManualResetEvent m_evKilled;

		public CreateAsyncImageManager()
		{
			m_queue = System.Collections.Queue.Synchronized(new System.Collections.Queue());
			m_evKilled = new ManualResetEvent(false);
			m_evDataAvailable = new ManualResetEvent(false);
			m_thread = new Thread(new ThreadStart(RunThread));
			m_thread.Start();
		}

		public void Queue(CreateAsyncImage image)
		{
			m_queue.Enqueue(image);
			m_evDataAvailable.Set();
		}

		public unsafe void *GetResult(CreateAsyncImage image)
		{
			return image.GetResult();
		}

		protected virtual void Dispose(bool disposing)
		{
			m_evKilled.Set();
			// Join waits for any drain already in progress to finish.
			m_thread.Join();
		}

		public virtual void Dispose()
		{
			Dispose(true);
			GC.SuppressFinalize(this);
		}

		private void RunThread()
		{
			WaitHandle[] evs = new WaitHandle[2];
			evs[0] = m_evKilled;
			evs[1] = m_evDataAvailable;
			while (WaitHandle.WaitAny(evs) != 0)
			{
				// The event is reset before draining, so an item queued during the drain sets it
				// again and is picked up on the next pass.
				m_evDataAvailable.Reset();
				try
				{
					do
					{
						// Dequeue throws once the queue is empty, and the empty catch below ends
						// the drain and goes back to waiting.
						object oImage = m_queue.Dequeue();
						CreateAsyncImage image = (CreateAsyncImage)oImage;
						image.Run();
					} while (true);
				}
				catch(Exception)
				{}
			}
		}
	}
}
