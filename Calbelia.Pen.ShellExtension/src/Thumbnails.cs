using System;
using System.IO;
using System.Drawing;
using System.Diagnostics;
using System.Runtime.InteropServices;
using Calbelia.Pen.Utilities;
using Calbelia.Pen.HandwrittenData;
using Calbelia.Pen.Printing;
using Calbelia.Pen.PlugIns;
using Calbelia.Pen.HandwrittenData.Persistence;

namespace Calbelia.Pen.ShellExtension
{
    /// <remarks>
    /// This class implements the thumbnail extractor, which is the COM interface 
    /// that displays thumbnails for library items.
    /// It's run with 3 interface :
    /// gcIPersistFile lets the engine initialize object instance.
    /// gcIExtractImage2 is in charge of generating thumbnails.
    /// gcIRunnableTask is just here to fulfill gcIExtractImage2 requirements...
    /// </remarks>
    [Guid("C2A17701-A36C-42cd-B004-2DFF2C8CCCED")]
    [ComVisible(true)]
    public partial class Thumbnails : PersistFile, gcIExtractImage2, gcIRunnableTask
    {
        /// <summary>
        /// Creates the shared serializer and image manager
        /// </summary>
        static Thumbnails()
        {
            // Runs once per AppDomain before first use, so every Thumbnails instance shares one
            // serializer and one image manager.
            m_serializer = DocumentSerializerFactory.Create();
            m_createAsyncImageManager = new CreateAsyncImageManager();
        }

        #region Behaviour
        /// <summary>
        /// Extract thumbnails for document file
        /// </summary>
        /// <param name="phBmpThumbnail">the returned handle pointing to the thumbnail image</param>
        /// <returns>If a thumbnail was produced, the return value is S_OK. Otherwise, it is E_FAIL.</returns>
        public virtual unsafe int Extract(void** phBmpThumbnail)
        {
            try
            {
                m_createAsyncImageManager.Queue(m_asyncImage);
                *phBmpThumbnail = m_createAsyncImageManager.GetResult(m_asyncImage);
                m_asyncImage.Dispose();
                // -2147467259 is E_FAIL (0x80004005); a null bitmap handle is reported as a
                // failure rather than S_OK.
                return *phBmpThumbnail == null ? -2147467259 : 0;
            }
            catch (Exception ex)
            {
                Debug.WriteLine(ex.ToString());
                // Every exception becomes E_FAIL; the detail reaches only the Debug listener,
                // which is compiled out of release builds.
                return -2147467259;
            }
        }
#endregion

        #region Service
        /// <summary>Get the modification date stamp of the document</summary>
        /// <param name="pDateStamp">the returned date stamp</param>
        /// <returns>If this method succeeds, the return value is S_OK. Otherwise, it is E_FAIL.</returns>
        public virtual unsafe int GetDateStamp(_FILETIME* pDateStamp)
        {
            try
            {
                long dwFileTime;
                // A missing file does not throw here: GetLastWriteTime returns the 1601 epoch
                // adjusted to local time, so the stamp comes out as zero.
                DateTime modificationDate = File.GetLastWriteTime(FileName);
                
                // ToFileTime converts local time to UTC 100-ns ticks since 1601. FILETIME stores
                // the low 32 bits first and the high 32 bits second; e.g. 0x0000000100000002 gives
                // dwLowDateTime 2 and dwHighDateTime 1.
                dwFileTime = modificationDate.ToFileTime();
                
                *((int*)&*pDateStamp + 1) = (int)(dwFileTime >> 32);
                *(int*)pDateStamp = (int)dwFileTime;
                
                return 0;
            }
            catch (Exception ex)
            {
                Debug.WriteLine(ex.ToString());
                return -2147467259;
            }
        }
        #endregion

        #region Shell extension COM interface

        /// <summary>Starts the task</summary>
        /// <returns>If this method succeeds, the return value is S_OK. Otherwise, it is an error code.</returns>
        public virtual int Run()
        {
            Debug.WriteLine("Thumbails::Run");
            m_taskStatus = 1u;
            // -2147467263 is E_NOTIMPL (0x80004001). Run does no work, since thumbnails are
            // produced in Extract, but the running state is still recorded.
            return -2147467263;
        }

        /// <summary>Requests that the task end prematurely</summary>
        /// <param name="fWait">Value indicating whether wait</param>
        /// <returns>If this method succeeds, the return value is S_OK. Otherwise, it is an error code..</returns>
        public virtual int Kill(int fWait)
        {
            Debug.WriteLine("Thumbails::Kill");
            // 4 is the finished state; fWait is ignored.
            m_taskStatus = 4u;
            return -2147467263;
        }

        /// <summary>Suspends task execution</summary>
        /// <returns>If this method succeeds, the return value is S_OK. Otherwise, it is an error code.</returns>
        public virtual int Suspend()
        {
            Debug.WriteLine("Thumbails::Suspend");
            // 2 is the suspended state; Run and Resume store 1, the running state.
            m_taskStatus = 2u;
            return -2147467263;
        }

        /// <summary>Resumes execution of a task</summary>
        /// <returns>If this method succeeds, the return value is S_OK. Otherwise, it is an error code.</returns>
        public virtual int Resume()
        {
            Debug.WriteLine("Thumbails::Resume");
            m_taskStatus = 1u;
            return -2147467263;
        }

        /// <summary>Determines whether task is running</summary>
        /// <returns>The current task status.</returns>
        public virtual uint IsRunning()
        {
            Debug.WriteLine("Thumbails::IsRunning");
            // Reports whichever state the last Run, Kill, Suspend or Resume call stored, even
            // though each of them returned E_NOTIMPL.
            return m_taskStatus;
        }

        /// <summary>
        /// Removes the registration of this handler.
        /// </summary>
        public static void UnregisterServer()
        {
            Guid classId = typeof(Thumbnails).GUID;
            // Builds the same "{guid}" form as InfoTip does, from this class's Guid attribute.
            Module.UnregisterComServer(string.Format("{{{0}}}", classId.ToString()));
        }
        #endregion
    }
}
