/*
 * Moves the selected strokes of the current page onto a new page inserted right after it, as an
 * undoable command. SetUp records the page index, a clone of the page's drawing manager and the
 * two modified flags. Execute must follow SetUp: it extracts the selected strokes from that clone,
 * deletes the selection from the live page and inserts the extracted strokes at index + 1. Undo
 * puts the clone back, removes the inserted page and restores both flags from the SetUp snapshot.
 */
using System;
using Calbelia.Pen.DocumentPreview.Applicative;
using Calbelia.Pen.PageEditor;
using Calbelia.CommandManagement;
using RM = Calbelia.Pen.DocumentPreview.Resources.Manager;

namespace Calbelia.Pen.DocumentPreview.Presentation
{
  /// <summary>
  /// This command implements the split operation of selection.
  /// </summary>
  public class CommandSplitPage : AbstractReversibleCommand
  {
    #region Private members
    /// <summary>
    /// Index of the page being split, captured in SetUp; the new page goes at this index plus one,
    /// and Undo removes that same slot.
    /// </summary>
    private int m_currentIndex = 0;
    private DrawingManager m_originalDrawingManager = null; // all the strokes of the original page
    private DrawingManager m_drawingManager = null; // the strokes to move on the new page
    #endregion Private members

    #region Protected members
    /// <summary>
    /// Modified flags as they stood before the split, so Undo restores their exact earlier values
    /// instead of simply clearing them.
    /// </summary>
    protected bool m_somePagesPreviouslyModified = false;
    private bool m_documentPreviouslyModified = false;
    protected IDocumentPreview m_controller = null;
    #endregion Protected members

    #region Constructors
    /// <summary>
    /// Constructor.
    /// </summary>
    /// <param name="commandName">The name of the command to create and deserve</param>
    public CommandSplitPage(string commandName,IDocumentPreview controller) 
      : base(commandName)
    {
      m_controller=controller;
    }
    #endregion Constructors

    #region AbstractReversibleCommand overrides
    /// <see cref="AbstractCommand.Runnable"/>
    public override bool Runnable
    {
      // Runnable only with an open document, a drawing manager on the selected page and a
      // non-empty selection on it.
      get { return (m_controller.Document != null && m_controller.SelectedPageControl.DrawingManager != null && !m_controller.SelectedPageControl.DrawingManager.Selection.IsEmpty); }
    }

    /// <see cref="Calbelia.CommandManagement.AbstractCommand.SetUp"/>
    public override void SetUp(object commandArgs)
    {
        m_currentIndex = m_controller.SelectedPageIndex;
        // The clone is taken before Execute changes anything, so it serves both as the source for
        // stroke extraction and as the page that Undo puts back.
        m_originalDrawingManager = m_controller.SelectedPageControl.DrawingManager.Clone();
        m_somePagesPreviouslyModified = m_controller.SomePagesAreModified;
        m_documentPreviouslyModified = m_controller.DocumentIsModified;
    }

    /// <see cref="Calbelia.CommandManagement.ICommand"/>
    public override void Execute(object sender, EventArgs e)
    {
      // Extraction reads the SetUp clone rather than the live page, so it filters on the selection
      // as it was at SetUp.
      Extractor strokesExtractor = new Extractor(m_originalDrawingManager);
      // strokes which is in the selection
      m_drawingManager = strokesExtractor.ExtractDrawingManager(
        65535, Extractor.StrokesFilterType.SelectedStrokes);
      // Both the extracted page and the trimmed current page are marked non-synchronizable before
      // they are handed to the controller.
      m_drawingManager.GraphicsPage.Page.Synchronizable=false;
      DrawingManager currentPage = (DrawingManager)m_controller.DrawingManagerList[m_currentIndex];
      currentPage.DeleteSelection(); // extract the strokes in the selection
      currentPage.GraphicsPage.Page.Synchronizable=false;
      m_controller.UpdatePage(m_currentIndex,currentPage.GraphicsPage.Page);
      m_controller.InsertPage(m_drawingManager, m_currentIndex+1);
      // The synchronizable flag is read from the page of m_originalDrawingManager: if it is set,
      // only SomePagesAreModified is raised; otherwise the whole document is marked modified.
      if (m_originalDrawingManager.GraphicsPage.Page.Synchronizable)
      {
        m_controller.SomePagesAreModified = true;
      }
      else
      {
        m_controller.DocumentIsModified = true;
      }
       m_controller.FilmStrip.RefreshPage(m_currentIndex,currentPage);
   }
    

    /// <see cref="Calbelia.CommandManagement.ICommand"/>
    public override string ToolTip
    {
      get {return RM.GetString("CommandSplitPageToolTip");}
    }

    /// <see cref="Calbelia.CommandManagement.ICommand"/>
    public override string Description
    {
      get {return RM.GetString("CommandSplitPageDescription");}
    }

    /// <see cref="Calbelia.CommandManagement.ICommand"/>
    public override void Undo()
    {
      // restore the original page
      m_controller.DrawingManagerList[m_currentIndex] = m_originalDrawingManager;
			m_controller.UpdatePage(m_currentIndex,m_originalDrawingManager.GraphicsPage.Page);
      // Removes the page Execute inserted at index + 1, which relies on the page list having the
      // same layout it had right after Execute.
      m_controller.RemovePage(m_currentIndex+1);
      m_controller.SomePagesAreModified = m_somePagesPreviouslyModified;
      m_controller.DocumentIsModified = m_documentPreviouslyModified;
      m_controller.FilmStrip.RefreshPage(m_currentIndex,m_originalDrawingManager);
    }

    /// <see cref="Calbelia.CommandManagement.ICommand"/>
    public override object Clone()
    {
      // The captured state is copied and both drawing managers are cloned, so the copy holds its
      // own stroke sets. SetUp and Execute must have run first, because both managers are
      // dereferenced here without a check.
      CommandSplitPage commandClone = new CommandSplitPage(CommandName,m_controller);
      commandClone.m_currentIndex = m_currentIndex;
      commandClone.m_originalDrawingManager = m_originalDrawingManager.Clone();
      commandClone.m_drawingManager = m_drawingManager.Clone();
      commandClone.m_somePagesPreviouslyModified = m_somePagesPreviouslyModified;
      commandClone.m_documentPreviouslyModified = m_documentPreviouslyModified;

      CopyTo(commandClone);
      return commandClone;
    }
    #endregion AbstractReversibleCommand overrides
  }
}
