/*
 * A WinForms combo box that keeps a pen list and its Items texts in the same order, so one index
 * addresses both. Each text is the pen's IdString, followed by " | " and the password text when
 * the pen supports passwords and that text is non-empty. Adding or removing selects the first
 * entry whenever nothing is selected, and the selection handler records the index selected before
 * the latest change.
 */
using System;
using System.Drawing;
using System.Windows.Forms;
using System.Collections;
using Calbelia.Pen.Device;

namespace Calbelia.Pen.ControlPanel.Presentation;

//-----------------------------------------------------------------
// Type ComboBox
//-----------------------------------------------------------------
public class ComboBox : System.Windows.Forms.ComboBox
{
    // Ctor
    public ComboBox()
    {
    }
    /// <summary>
    /// Returns the new pen count. For example, a pen with IdString P1 and password abc shows as "P1
    /// | abc", and with an empty password it shows as just "P1".
    /// </summary>
    public int AddPen(IPen pen)
    {
        string data = pen.IdString;
        if (pen.HasPasswordSupport)
            data += (pen.PasswordText.Length != 0 ? " | " + pen.PasswordText : string.Empty);

        m_dataSet.Add(pen);
        Items.Add(data);
        if(SelectedIndex == -1 && Items.Count != 0)
            SelectedIndex = 0;
        return m_dataSet.Count;
    }
    
    /// <summary>
    /// Pens are matched by Id rather than by reference, and an unknown pen leaves both lists as
    /// they are.
    /// </summary>
    public int RemovePen(IPen pen)
    {
        int index = PenToIndex(pen);
        if(index != -1)
        {
            m_dataSet.RemoveAt(index);
            Items.RemoveAt(index);
        }
        
        if(SelectedIndex == -1 && Items.Count != 0)
            SelectedIndex = 0;
        return m_dataSet.Count;
    }
    
    public IPen SelectedPen
    {
        get
        {
            if(SelectedIndex == -1)
                return null;
            else
                return (IPen) m_dataSet[SelectedIndex];
        }
    }
    
    public int PensCount
    {
        get
        {
            return m_dataSet.Count;
        }
    }
    
    public int PreviousIndex
    {
        get
        {
            return m_previousIndex;
        }
    }
    
    /// <summary>
    /// Only an index at or past the end yields null.
    /// </summary>
    public IPen IndexToPen(int index)
    {
        return (IPen)((index < m_dataSet.Count)? m_dataSet[index] : null);
    }

    public int PenToIndex(IPen pen)
    {
        for (int i=0; i<m_dataSet.Count ; i++)
        {
            if(((IPen)m_dataSet[i]).Id.Equals(pen.Id))
                return i;
        }        
        return -1;
    }
    
    protected override void OnSelectedIndexChanged(System.EventArgs e) 
    {
        // PreviousIndex starts at -1 and takes the old current index, which starts at 0, on each
        // selection change.
        m_previousIndex = m_currentIndex;
        m_currentIndex = this.SelectedIndex;
        
        base.OnSelectedIndexChanged(e);
    }
    
    // Refresh
    public override void Refresh()
    {
        // Recomputes every pen's text, since its IdString or password may have changed, before the
        // base repaint.
        for(int i=0; i<m_dataSet.Count; i++)
        {
            IPen pen = (IPen)m_dataSet[i];
            string data = pen.IdString;
            if (pen.HasPasswordSupport)  
                data += (pen.PasswordText.Length != 0) ? " | " + pen.PasswordText : string.Empty;
            // Replacing the selected item refreshes the box again under Mono, so only a changed
            // text is replaced.
            if (!data.Equals(this.Items[i]))
                this.Items[i] = data;
        }
            
        base.Refresh();
    }

    // Reset
    public override void ResetText()
    {
        // Refreshes only the selected entry's text, using the same format as AddPen.
        IPen pen = (IPen) m_dataSet[SelectedIndex];
        string data = pen.IdString;
        if (pen.HasPasswordSupport)  
            data += (pen.PasswordText.Length != 0? " | " + pen.PasswordText : string.Empty);

        if (!data.Equals(this.Items[SelectedIndex]))
            this.Items[SelectedIndex] = data;
        base.ResetText();
    }
   
    private ArrayList m_dataSet = new ArrayList();
    private int m_previousIndex = -1;
    private int m_currentIndex = 0;
}
