/*
 * Read-only record placed in a list view row's Tag, pairing a document with its file's last write
 * time and an optional extra object.
 */
using System;

namespace Calbelia.Pen.Organizer.Presentation
{
  /// <summary>
  /// Summary description for DocumentTag.
  /// </summary>
  class DocumentTag : IDocumentTag
  {
    /// <summary>
    /// The shorter constructors leave LastWriteTime at DateTime.MinValue and Data at null, so
    /// callers must treat those values as unset.
    /// </summary>
    public DocumentTag(Calbelia.Pen.HandwrittenData.Business.Document doc)
    {
      m_doc = doc;
      m_lastWriteTime = DateTime.MinValue;
      m_data = null;
    }

    public DocumentTag(Calbelia.Pen.HandwrittenData.Business.Document doc, DateTime lastWriteTime)
    {
      m_doc = doc;
      m_lastWriteTime = lastWriteTime;
      m_data = null;
    }

    public DocumentTag(Calbelia.Pen.HandwrittenData.Business.Document doc, DateTime lastWriteTime, object data)
    {
      m_doc = doc;
      m_lastWriteTime = lastWriteTime;
      m_data = data;
    }

    public Calbelia.Pen.HandwrittenData.Business.Document Document
    {
      get { return m_doc; }
    }

    public DateTime LastWriteTime
    {
      get { return m_lastWriteTime; }
    }

    public object Data
    {
      get { return m_data; }
    }

    private Calbelia.Pen.HandwrittenData.Business.Document m_doc;
    private object m_data;
    private DateTime m_lastWriteTime;
  }
}
