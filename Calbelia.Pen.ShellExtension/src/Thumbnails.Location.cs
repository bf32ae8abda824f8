using System;
using Calbelia.Pen.HandwrittenData.Persistence;

namespace Calbelia.Pen.ShellExtension
{
    public partial class Thumbnails
    {
        private static Guid m_classId = typeof(Thumbnails).GUID;
        private static DocumentSerializer m_serializer;
        private static CreateAsyncImageManager m_createAsyncImageManager;
        private CreateAsyncImage m_asyncImage;
        private uint m_taskStatus;

        public Thumbnails() : base(ref m_classId)
        {
        }

        /// <summary>
        /// Gives the shell the file's path and prepares the image of the requested size, which
        /// Extract then makes.
        /// </summary>
        /// <returns>S_OK, or E_FAIL if the image cannot be prepared.</returns>
        public virtual unsafe int GetLocation(ushort* pszPathBuffer, uint cch, uint* pdwPriority, tagSIZE* prgSize, uint dwRecClrDepth, uint* pdwFlags)
        {
            try
            {
                int length = Math.Min(FileName.Length, (int)cch - 1);
                for (int i = 0; i < length; i++)
                    pszPathBuffer[i] = FileName[i];
                pszPathBuffer[length] = 0;
                m_asyncImage = new CreateAsyncImage(FileName, prgSize);
                return 0;
            }
            catch (Exception)
            {
                return -2147467259;
            }
        }
    }
}
