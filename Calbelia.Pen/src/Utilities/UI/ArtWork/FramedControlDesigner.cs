/*
 * Gives the Visual Studio Windows Forms designer a parent-control designer for framed controls. It
 * lets the control be resized and moved, refuses to drop it into a Panel, and adds one context
 * verb that shows a placement hint.
 */
using System;
using System.ComponentModel;
using System.ComponentModel.Design;
using System.Windows.Forms.Design;
using System.Windows.Forms;
using System.Drawing;
using System.Resources;

using Calbelia.Resources;
using System.Runtime.Remoting;

namespace Calbelia.Pen.Utilities.UI.ArtWork
{
    internal class FramedControlDesigner : ParentControlDesigner
    {
        public override System.Windows.Forms.Design.SelectionRules SelectionRules
        {
            get
            {

                // AllSizeable already covers every edge, so the single-edge flags add nothing.
                // Moveable and Visible allow dragging and show the selection glyphs.
                return 
                    System.Windows.Forms.Design.SelectionRules.AllSizeable
                    | System.Windows.Forms.Design.SelectionRules.BottomSizeable
                    | System.Windows.Forms.Design.SelectionRules.LeftSizeable
                    | System.Windows.Forms.Design.SelectionRules.RightSizeable
                    | System.Windows.Forms.Design.SelectionRules.Moveable
                    | System.Windows.Forms.Design.SelectionRules.Visible;
            }
        }

        public override bool CanBeParentedTo(IDesigner parentDesigner)
        {
            // The is test also matches classes derived from Panel, so the designer rejects any of
            // them as a direct parent.
            if (parentDesigner.Component is System.Windows.Forms.Panel)
                return false;
            return true;
        }



        public override DesignerVerbCollection Verbs
        {
            get
            {
                // A new collection is built on every get, and it holds one verb.
                DesignerVerbCollection verbs = new DesignerVerbCollection();
                verbs.Add(new DesignerVerb("Suggestion",
                    new EventHandler(this.SuggestionVerbHandler)));
                return verbs;
            }
        }

        private void SuggestionVerbHandler(object sender, EventArgs e)
        {
            MessageBox.Show("First add a Panel and set its Dock property to 'Fill'");
        }
    }
}
