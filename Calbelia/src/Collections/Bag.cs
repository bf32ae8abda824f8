using System.Collections;

namespace Calbelia.Collections
{
	/// <summary>
	/// Hashtable that keeps track of how many times each key was added
	/// </summary>
	public class Bag : Hashtable
	{
		//-------------------------------------------------------------------------
		// Bag (constructor)
		//
		/// <summary>
		/// default constructor
		/// </summary>
		//-------------------------------------------------------------------------
		public Bag()
		{
		}

		//-------------------------------------------------------------------------
		// Add (Hashtable override)
		//
		/// <summary>
		/// Adds one occurrence of the key, the value is ignored
		/// </summary>
		//-------------------------------------------------------------------------
		public override void Add(object key, object val)
		{
			// Forwards to the single-argument Add, so a value passed through the Hashtable
			// interface is dropped and only the count of the key grows.
			Add(key);
		}

		//-------------------------------------------------------------------------
		// Add
		//
		/// <summary>
		/// Adds one occurrence of the key
		/// </summary>
		//-------------------------------------------------------------------------
		public void Add(object key)
		{
			// The stored value is the occurrence count, boxed as an int; a key is present only
			// while its count is at least 1.
			int count = 0;
			if ( Contains(key) )
			{
				// The entry is removed and re-added because base.Add throws on a key that already
				// exists.
				count = (int) this[key];
				base.Remove(key);
			}
			count++;
			base.Add(key, count);
		}

		//-------------------------------------------------------------------------
		// Remove (Hashtable override)
		//
		/// <summary>
		/// Removes one occurrence of the key, the key goes away with its last 
		/// occurrence
		/// </summary>
		//-------------------------------------------------------------------------
		public override void Remove(object key)
		{
			// Removing a key that is absent is a silent no-op rather than an error.
			if ( Contains(key) )
			{
				int count = (int) this[key];
				base.Remove(key);
				count--;
				// At a count of zero the key is left out, so Contains answers false once the last
				// occurrence has been removed.
				if ( count > 0 )
				{
					base.Add(key, count);
				}
			}
		}
	}
}
