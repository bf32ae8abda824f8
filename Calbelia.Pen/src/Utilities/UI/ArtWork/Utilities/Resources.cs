/*
 * Exposes one shared resource stack, built for this assembly, together with named frame and button
 * images drawn from its base table. The stack is created once by the static constructor on first
 * use of any member. Manager returns the stack itself, Base returns its base table, and every
 * image getter asks Base by resource name each time it is read. Close disposes the shared stack.
 */
using System.Drawing;
using System.Reflection;
using Calbelia.Resources;

namespace Calbelia.Pen.Utilities.UI.ArtWork.Utilities
{
    public class Resources
    {
        #region Fields
        /// <summary>
        /// Assigned only in the static constructor, so after Close every member still refers to the
        /// disposed stack.
        /// </summary>
        static ResourceStack m_stack;
        #endregion

        #region Constructor
        static Resources()
        {
            // GetExecutingAssembly returns the assembly this class is compiled into, so lookups
            // resolve against its embedded resources.
            m_stack = new ResourceStack(Assembly.GetExecutingAssembly(), false);
        }
        #endregion

        #region Methods
        public static void Close()
        {
            m_stack.Dispose();
        }
        #endregion

        #region Propriétés
        /// <summary>
        /// Returns the stack itself, typed as IResourceTable. AboutBox reads its dialog title
        /// through this property.
        /// </summary>
        public static IResourceTable Manager
        {
            get { return m_stack; }
        }

        /// <summary>
        /// Image getters go through this base table rather than through Manager.
        /// </summary>
        public static IResourceTable Base
        {
            get { return m_stack.BaseTable; }
        }
        #region Frame images
        /// <summary>
        /// Eight frame pieces, three corners and one edge for each row. The middle row has only
        /// left and right. Each name is a dotted resource path matched when the getter runs, so
        /// renaming an embedded image means changing the string here.
        /// </summary>
        public static Image ImageLowLeft
        {
            get { return Base.GetImage("Frames.cadre_bas_gauche.png"); }
        }

        public static Image ImageLowMidle
        {
            get { return Base.GetImage("Frames.cadre_bas.png"); }
        }
        public static Image ImageLowRight
        {
            get { return Base.GetImage("Frames.cadre_bas_droite.png"); }
        }
        public static Image ImageMidleLeft
        {
            get { return Base.GetImage("Frames.cadre_gauche.png"); }
        }
        public static Image ImageMidleRight
        {
            get { return Base.GetImage("Frames.cadre_droite.png"); }
        }

        public static Image ImageUpLeft
        {
            get { return Base.GetImage("Frames.cadre_haut_gauche.png"); }
        }
        public static Image ImageUpMidle
        {
            get { return Base.GetImage("Frames.cadre_haut.png"); }
        }
        public static Image ImageUpRight
        {
            get { return Base.GetImage("Frames.cadre_haut_droite.png"); }
        }

        /// <summary>
        /// An alternative top row for the same three positions, stored under separate resource
        /// names.
        /// </summary>
        public static Image ImageUpLeftSmall
        {
            get { return Base.GetImage("Frames.cadre_haut_gauche_petite.png"); }
        }
        public static Image ImageUpMidleSmall
        {
            get { return Base.GetImage("Frames.cadre_haut_petite.png"); }
        }
        public static Image ImageUpRightSmall
        {
            get { return Base.GetImage("Frames.cadre_haut_droite_petite.png"); }
        }
        #endregion
        #region Button Images (Frames)

        /// <summary>
        /// Three frame buttons (Down, Up, Close), each with four state images: On, Normal, Click
        /// and Disabled. The property names do not match the resource names, so check the string,
        /// not the property name, when swapping images.
        /// </summary>
        public static Image ImageBtnDownOn
        {
            get { return Base.GetImage("Buttons.For_Frames.btn_apres_dessus.png"); }
        }
        public static Image ImageBtnDownNormal
        {
            get { return Base.GetImage("Buttons.For_Frames.btn_apres_normal.png"); }
        }
        public static Image ImageBtnDownClick
        {
            get { return Base.GetImage("Buttons.For_Frames.btn_apres_pression.png"); }
        }
        public static Image ImageBtnDownDisabled
        {
            get { return Base.GetImage("Buttons.For_Frames.btn_apres_disabled.png"); }
        }


        /// <summary>
        /// Second button set. It has the same four states as the Down set above.
        /// </summary>
        public static Image ImageBtnUpOn
        {
            get { return Base.GetImage("Buttons.For_Frames.btn_precedent_dessus.png"); }
        }
        public static Image ImageBtnUpNormal
        {
            get { return Base.GetImage("Buttons.For_Frames.btn_precedent_normal.png"); }
        }
        public static Image ImageBtnUpClick
        {
            get { return Base.GetImage("Buttons.For_Frames.btn_precedent_pression.png"); }
        }
        public static Image ImageBtnUpDisabled
        {
            get { return Base.GetImage("Buttons.For_Frames.btn_precedent_disabled.png"); }
        }

        /// <summary>
        /// Third button set. It completes the four-state pattern for Close.
        /// </summary>
        public static Image ImageBtnCloseOn
        {
            get { return Base.GetImage("Buttons.For_Frames.btn_fermez_dessus.png"); }
        }
        public static Image ImageBtnCloseNormal
        {
            get { return Base.GetImage("Buttons.For_Frames.btn_fermez_normal.png"); }
        }
        public static Image ImageBtnCloseClick
        {
            get { return Base.GetImage("Buttons.For_Frames.btn_fermez_pression.png"); }
        }
        public static Image ImageBtnCloseDisabled
        {
            get { return Base.GetImage("Buttons.For_Frames.btn_fermez_disabled.png"); }
        }
        #endregion
        #endregion
    }
}
