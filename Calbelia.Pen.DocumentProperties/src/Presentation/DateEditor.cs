/*
 * Property grid editor that edits a date through a drop-down DateTimePicker. EditValue shows the
 * picker and waits until the drop-down closes. It returns the picked value only when the user
 * changed it to a different day; otherwise the original value comes back.
 */
using System;
using System.ComponentModel;
using System.Windows.Forms;
using System.Drawing.Design;
using System.Windows.Forms.Design;

namespace Calbelia.Pen.DocumentProperties.Presentation
{
   internal class DateEditor : UITypeEditor
   {
      private IWindowsFormsEditorService m_service;

      public override object  EditValue(ITypeDescriptorContext context, IServiceProvider provider, object val) 
      {
         if ( context != null && context.Instance != null && provider != null )
         {
            m_service = (IWindowsFormsEditorService) provider.GetService(typeof(IWindowsFormsEditorService));
            if(m_service != null) 
            {
               DateTimePicker picker = new DateTimePicker();
               picker.Format = DateTimePickerFormat.Short;

               // DateTime.MinValue counts as no date, so the picker keeps its own default value
               // instead.
               if( (DateTime) val != DateTime.MinValue)
               {
                  picker.Value = (DateTime) val;
               }

               // The flag is reset and the handler attached after the initial value is set, so
               // that assignment does not count as a user change.
               m_dateChanged = false;
               picker.ValueChanged += new EventHandler(OnDateChanged);
               
               // Blocks until the drop-down is closed.
               m_service.DropDownControl(picker);

               if(DateChanged)
               {
                  // Compares only the date part, so changing just the time leaves val unchanged.
                  // When the day differs, the picker's full value is returned.
                  if( ((DateTime) val).Date != picker.Value.Date )
                  {
                     val = picker.Value;
                  }
               }
            }
         }

         return val;
      }

      private bool m_dateChanged = false;

      private readonly TimeSpan TwentyFourHours = new TimeSpan(1, 0, 0, 0);

      bool DateChanged
      {
         get
         {
            return m_dateChanged;
         }
      }

      void OnDateChanged(object sender, EventArgs e)
      {
         m_dateChanged = true;
      }

      public override UITypeEditorEditStyle GetEditStyle(ITypeDescriptorContext context) 
      {
         // Without a context and an instance, the base edit style is used instead of the
         // drop-down.
         if(context != null && context.Instance != null)
         {
               return UITypeEditorEditStyle.DropDown;
         }
         return base.GetEditStyle(context);
      }
   }
}
