using System;

using System.Windows.Forms;

namespace Calbelia.CommandManagement
{
	/// <summary>
	/// Holds the control associated with a drag drop
	/// </summary>
	public class DragDrop
	{
		/// <summary>
		/// C'tor
		/// </summary>
		/// <param name="associatedControl">Control used for the drag drop</param>
		public DragDrop(Control associatedControl)
		{
			AssociatedControl = associatedControl;
		}

		/// <summary>
		/// Gets or sets the associated control
		/// </summary>
		public Control AssociatedControl
		{
			get
			{
				return m_associatedControl;
			}

			set
			{
				m_associatedControl = value;
			}
		}

		/// <summary>
		/// equals hook
		/// </summary>
		/// <param name="o">the other object</param>
		/// <returns>is equal</returns>
		public override bool Equals(object o)
		{
			// If the other object isn't a drag drop we're done
			if (!(o is DragDrop))
			{
				return false;
			}

			// The type test above ensures this cast never yields null.
			DragDrop d = o as DragDrop;

			// Equality rests only on the wrapped control, so two wrappers of one control are
			// equal.
			return d.AssociatedControl.Equals(m_associatedControl);
		}

		/// <summary>
		/// hash code override
		/// </summary>
		/// <returns>hash code</returns>
		public override int GetHashCode()
		{
			// Hashes the same control Equals compares, so equal instances share a hash code.
			return m_associatedControl.GetHashCode();
		}

		/// <summary>
		/// Member containing the control used for drag drop
		/// </summary>
		private Control m_associatedControl;
	}
}
