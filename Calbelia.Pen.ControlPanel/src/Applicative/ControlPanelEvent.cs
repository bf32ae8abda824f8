/*
 * Relays control-panel notifications about pens, address copying, enabling and disabling of
 * controls, and selection clearing to whatever handlers subscribe, and records whether a pen has
 * been marked modified. Each On method raises its event only when at least one handler is
 * attached, so calling it with no subscribers does nothing.
 */
using System;
using Calbelia.Pen.Device;

namespace Calbelia.Pen.ControlPanel.Applicative;

//-----------------------------------------------------------------
// Type ControlPanelEvent
//-----------------------------------------------------------------
public class ControlPanelEvent
{
    // Delegates
    public event PenSelectionHandler LoadPenSelection;
    public event PenSelectionHandler ApplyPenSelection;
    public event PenSelectionHandler DirtyPenSelection;
    public event PenChangeHandler PenChanged;
    public event AddressHandler SameAddress;
    public event EnableDisableHandler EnableControls;
    public event EnableDisableHandler DisableControls;
    public event ClearSelectionHandler ClearSelection;
    
    /// <summary>
    /// Set to true by OnDirtyPenSelection and stays true until a caller clears it through this
    /// setter; nothing in this class resets it.
    /// </summary>
    public bool IsPenModified
    {
        get
        {
            return m_isPenModified;
        }
        
        set
        {
            m_isPenModified = value;
        }
    }
    
    public void OnLoadPenSelection(IPen pen)
    {
        if(LoadPenSelection != null)
            LoadPenSelection(pen);
    }
    
    
    public void OnApplyPenSelection(IPen pen)
    {
        if(ApplyPenSelection != null)
            ApplyPenSelection(pen);
    }
    
    public void OnDirtyPenSelection(IPen pen)
    {
        // The modified flag is raised only when a handler is attached, so a dirty notification
        // with no subscribers leaves IsPenModified unchanged.
        if(DirtyPenSelection != null)
        {
            m_isPenModified = true;
            DirtyPenSelection(pen);
        }
    }
    
    /// <summary>
    /// Forwards the six address parts unchanged, and in this order, to the SameAddress handlers.
    /// </summary>
    public void OnSameAddress(string streetLine1, string streetLine2, string postalCode, string city, string state, string country)
    {
        if(SameAddress != null)
            SameAddress(streetLine1, streetLine2, postalCode, city, state, country);
    }
    
    public void OnPenChanged(IPen pen)
    {
        if(PenChanged != null)
            PenChanged(pen);
    }
    
    public void OnEnableControls(IPen pen)
    {
        if(EnableControls != null)
            EnableControls(pen);
    }
    
    public void OnDisableControls(IPen pen)
    {
        if(DisableControls != null)
            DisableControls(pen);
    }
    
    public void OnClearSelection()
    {
        if(ClearSelection != null)
            ClearSelection();
    }

    // deal with modified 
    private bool m_isPenModified = false;
}
