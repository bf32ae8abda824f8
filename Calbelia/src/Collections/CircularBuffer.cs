using System;
using System.Collections;
using Calbelia.Diagnostics.DesignByContract;

namespace Calbelia.Collections
{
	/// <summary>
	/// Circular buffer
	/// </summary>
	public class CircularBuffer
	{
		#region Private fields
		/// <summary>
		/// Slots are never cleared on Pop or Dequeue, so removed items stay referenced until
		/// overwritten.
		/// </summary>
		private System.Array m_circularBuffer = null;
		private int m_count = 0;
		private int m_firstItemIndex = 0;
		private int m_nextFreeSlotIndex = 0;
		#endregion
		
		#region Constructor
		public CircularBuffer(int maxSize)
		{
			// A size of zero is refused because every index is taken modulo MaxSize.
			Check.Require.IsTrue( maxSize > 0 );
			
			m_circularBuffer = System.Array.CreateInstance( typeof(object), maxSize );
		}
		#endregion 
		
		#region Properties
		//-------------------------------------------------------------------------
		// MaxSize
		//
		/// <summary>
		/// Returns the max size of the buffer
		/// </summary>
		//-------------------------------------------------------------------------
		public int MaxSize 
		{
			get
			{
				return m_circularBuffer.Length;
			}
		}
		
		//-------------------------------------------------------------------------
		// Count
		//
		/// <summary>
		/// Returns the number of items in the buffer
		/// </summary>
		//-------------------------------------------------------------------------
		public int Count
		{
			get
			{
				return m_count;
			}
		}
		
		//-------------------------------------------------------------------------
		// Peek
		//
		/// <summary>
		/// Returns the object currently at the top of the buffer
		/// </summary>
		/// <remarks>The object is not modified</remarks>
		//-------------------------------------------------------------------------
		public object Peek()
		{
			Check.Require.IsTrue( !Empty );
			
			// Adding MaxSize before the modulo keeps the index non-negative when the next free
			// slot is 0; with a size of 5, (0 - 1 + 5) % 5 = 4.
			object itemToReturn = m_circularBuffer.GetValue((m_nextFreeSlotIndex - 1 + MaxSize) % MaxSize);
			return itemToReturn;
		}
		
		//-------------------------------------------------------------------------
		// Queue
		//
		/// <summary>
		/// Returns the object at the front of the buffer
		/// </summary>
		/// <remarks>The object is not modified</remarks>
		//-------------------------------------------------------------------------
		public object Queue()
		{
			
			Check.Require.IsTrue( !Empty ); // can't peek into an empty stack
			
			// The front index is moved by Dequeue and Clear, and by Push when it overwrites the
			// oldest item, so this always returns the oldest item.
			object itemToReturn = m_circularBuffer.GetValue(m_firstItemIndex);
			return itemToReturn;
		}
		
		//-------------------------------------------------------------------------
		// Empty
		//
		/// <summary>
		/// Whether the buffer is empty 
		/// </summary>
		// ------------------------------------------------------------------------
		public bool Empty 
		{
			get 
			{
				return Count == 0; 
			} 
		}
		
		//-------------------------------------------------------------------------
		// Full
		//
		/// <summary>
		/// Whether the buffer is full 
		/// </summary>
		// ------------------------------------------------------------------------
		public bool Full 
		{
			get
			{
				return Count == MaxSize;
			}
		}

		#endregion
		
		#region Methods
		//-------------------------------------------------------------------------
		// Clear
		//
		/// <summary>
		/// Empties the buffer
		/// </summary>
		//-------------------------------------------------------------------------
		public void Clear()
		{
			// Only the indices are reset; the old items stay in the array until they are
			// overwritten.
			m_firstItemIndex = 0;
			m_nextFreeSlotIndex = 0;
			m_count = 0;
		}
		
		//-------------------------------------------------------------------------
		// Push
		//
		/// <summary>
		/// Pushes an object on top of the buffer
		/// </summary>
		//-------------------------------------------------------------------------
		public void Push( object item )
		{
			// NOTE: we allow the circular buffer to overwrite its oldest pushed item
			// there's no template type for most of the circular buffer because it uses
			// an array internally
			
			// when full, the oldest item is overwritten, so the front moves to the next oldest
			if ( Full )
				m_firstItemIndex = (m_firstItemIndex + 1) % MaxSize;
			
			m_circularBuffer.SetValue( item, m_nextFreeSlotIndex );
			
			// move to the next available slot
			m_nextFreeSlotIndex = (m_nextFreeSlotIndex + 1) % MaxSize;
			
			// keep track of the number of items we've pushed in the list
			m_count = System.Math.Min( MaxSize, m_count + 1 );
		}
		
		//-------------------------------------------------------------------------
		// Pop
		// 
		/// <summary>
		/// Removes and returns the last pushed object
		/// </summary>
		//-------------------------------------------------------------------------
		public object Pop()
		{
			// can't peek into an empty stack
			Check.Require.IsTrue( !Empty );
			
			// The same wrap-safe index as Peek; with a size of 4 and the next free slot at 0 this
			// reads slot 3.
			int itemToReturnIndex = (m_nextFreeSlotIndex - 1 + MaxSize) % MaxSize;
			object itemToReturn = m_circularBuffer.GetValue(itemToReturnIndex);
			
			// set the next available slot at the former position of the item we 
			// just popped
			m_nextFreeSlotIndex = itemToReturnIndex;
			// Popping moves only the top; the front index stays, so stack and queue removals can
			// be mixed on the same buffer.
			m_count--;
			
			return itemToReturn;
		}
		
		//-------------------------------------------------------------------------
		// Dequeue
		// 
		/// <summary>
		/// Removes and returns the first object on the queue
		/// </summary>
		//-------------------------------------------------------------------------
		public object Dequeue()
		{
			// can't peek into an empty stack
			Check.Require.IsTrue( !Empty );
			
			// Reads the oldest item at the front of the buffer.
			object itemToReturn = m_circularBuffer.GetValue(m_firstItemIndex);
			// set the first item index 
			m_firstItemIndex = (m_firstItemIndex + 1) % MaxSize;
			m_count--;

			return itemToReturn;
		}

		#endregion
	}
}
