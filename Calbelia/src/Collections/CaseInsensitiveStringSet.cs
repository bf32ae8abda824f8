using System;
using System.Collections;
using Calbelia.Diagnostics.DesignByContract;

namespace Calbelia.Collections
{
	/// <summary>
	/// Identical to a StringSet but case insensitive
	/// </summary>
	[Serializable]
	public class CaseInsensitiveStringSet : ICloneable, ICollection, IEnumerable
	{
		//
		// CaseInsensitiveStringSet private members
		//
		private const string SEPARATOR = @", ";
		/// <summary>
		/// Keys are the lowercased form of each element and values are the original spelling, so
		/// "Foo" and "FOO" share one slot and the last one added is kept.
		/// </summary>
		private Hashtable m_elements = new Hashtable();

		#region -- Constructors --
		//-------------------------------------------------------------------------
		// CaseInsensitiveStringSet (constructor)
		//
		/// <summary>
		/// default constructor
		/// </summary>
		//-------------------------------------------------------------------------
		public CaseInsensitiveStringSet() {}
		
		#endregion 
		
		#region -- Object --
		//-------------------------------------------------------------------------
		// Equals (Object override)
		//
		/// <summary>
		/// Compares the elements, in their spelling, with those of another CaseInsensitiveStringSet
		/// </summary>
		/// <param name="otherSet"></param>
		/// <returns></returns>
		//-------------------------------------------------------------------------
		public override bool Equals(object otherSet)
		{
			// Equal when both sets hold the same elements in the same spelling; an argument that
			// is not a CaseInsensitiveStringSet is never equal.
			CaseInsensitiveStringSet other = otherSet as CaseInsensitiveStringSet;
			if ( object.ReferenceEquals(other, null) || other.Count != this.Count )
			{
				return false;
			}
			foreach (string element in this)
			{
				if ( (string) other.m_elements[element.ToLower()] != element )
				{
					return false;
				}
			}
			return true;
		}
		
		//-------------------------------------------------------------------------
		// What this does is convert this CaseInsensitiveStringSet to an string by adding 
		// all its strings concatenated by commas and then getting that strings' 
		// hashcode 
		// 
		// This method should never be used with CaseInsensitiveStringSets that 
		// contain formatting elements (, spaces, etc...). A better implementation
		// should be used in that case
		//-------------------------------------------------------------------------
		public override int GetHashCode()
		{
			// Hashes the sorted, comma-joined text, so insertion order does not matter, but an
			// element that itself contains ", " can render the same as two other elements.
			return this.ToString().GetHashCode();
		}
		#endregion 
		
		#region -- Cloneable --
		//-------------------------------------------------------------------------
		// Clone (ICloneable member function)
		//
		/// <summary>
		/// returns a copy of this CaseInsensitiveStringSet
		/// </summary>
		//-------------------------------------------------------------------------
		object ICloneable.Clone() 
		{
			CaseInsensitiveStringSet set = new CaseInsensitiveStringSet();
			// Clones the table shallowly; the strings are shared between the copies, which does no
			// harm because strings are immutable.
			set.m_elements = (Hashtable) m_elements.Clone();
			
			return set;
		}
		
		//-------------------------------------------------------------------------
		// Clone
		//
		/// <summary>
		/// returns a copy of this CaseInsensitiveStringSet
		/// </summary>
		//-------------------------------------------------------------------------
		public CaseInsensitiveStringSet Clone() 
		{
			return (CaseInsensitiveStringSet) ((ICloneable) this).Clone(); 
		}
		
		#endregion
		
		#region -- IEnumerable --
		//-------------------------------------------------------------------------
		// GetEnumerator (IEnumerable interface)
		//
		/// <summary>
		/// returns an IEnumerator for this CaseInsensitiveStringSet
		/// </summary>
		//-------------------------------------------------------------------------
		IEnumerator IEnumerable.GetEnumerator()
		{
			// Enumerates the original spellings (values), while CopyTo and the indexer iterate the
			// lowercased keys.
			return m_elements.Values.GetEnumerator();	 
		}
		#endregion
		
		#region -- ICollection --
		//-------------------------------------------------------------------------
		// CopyTo (ICollection interface)
		//
		/// <summary>
		/// copies this CaseInsensitiveStringSet's element into an array
		/// </summary>
		/// <param name="array">Array where to copy element to</param>
		/// <param name="index">index where element should be copied in array</param>
		//-------------------------------------------------------------------------
		void ICollection.CopyTo(Array array, int index)
		{
			// Copies the lowercased keys, not the original spellings; ToString relies on this and
			// maps each key back to its value.
			m_elements.Keys.CopyTo(array, index);
		}

		
		//-------------------------------------------------------------------------
		// IsSynchronized (ICollection interface)
		//
		/// <summary>
		/// Flags this collection as non synchronized
		/// </summary>
		//-------------------------------------------------------------------------
		bool ICollection.IsSynchronized
		{
			get
			{
				return false;
			} 
		}
		
		//-------------------------------------------------------------------------
		// SyncRoot (ICollection interface)
		//
		/// <summary>
		/// returns an object that can be used to lock this CaseInsensitiveStringSet
		/// </summary>
		//-------------------------------------------------------------------------
		object ICollection.SyncRoot
		{
			get
			{
			    // Returns the inner table, so callers that lock on SyncRoot lock on the same
			    // object as any other user of the set.
			    return m_elements;
			} 
		}
		//-------------------------------------------------------------------------
		// Count 
		//
		/// <summary>
		/// Returns the number of elements in this CaseInsensitiveStringSet
		/// </summary>
		//-------------------------------------------------------------------------
		public int Count
		{
			get
			{
			    return m_elements.Count;
			}
		}
		//-------------------------------------------------------------------------
		// this[] 
		//
		/// <summary>
		/// Returns the element at the given position in the string set
		/// </summary>
		//-------------------------------------------------------------------------
		public string this[int index]
		{
			get
			{
				// Position follows the order of the Hashtable keys, which is not sorted and can
				// change when the set is modified.
				if ( index < 0 || index >= this.Count )
				{
					throw new IndexOutOfRangeException();
				}
				
				int i = 0;
				string toReturn = string.Empty;
				foreach ( string element in m_elements.Keys )
				{
					if ( i == index )
					{
						toReturn = element;
						break;
					}
					i++;
				}
					
				// Looks the key up again to return the original spelling instead of the lowercased
				// key.
				return (string) m_elements[toReturn];
			}
		}
		#endregion 
			
		#region -- Misc --
		//-------------------------------------------------------------------------
		// ToString (Object override)
		//
		/// <summary>
		/// Transforms this CaseInsensitiveStringSet into a string by representing 
		/// it as its elements concatenated with commas between elements
		/// </summary>
		//-------------------------------------------------------------------------
		public override string ToString()
		{
			ArrayList list = new ArrayList(this.Count);
			// Goes through ICollection.CopyTo, so the list holds the lowercased keys.
			list.AddRange(this as ICollection);
			// An invariant culture comparison keeps the order, and so the hash code, independent
			// of the current culture.
			list.Sort( new CaseInsensitiveComparer( System.Globalization.CultureInfo.InvariantCulture ) );
			
			for ( int i = 0; i < list.Count; i++ )
			{
				// Swaps each sorted key for its original spelling before the join; an empty set
				// joins to an empty string.
				list[i] = m_elements[ list[i] ];
			}
			return string.Join(SEPARATOR, (string[]) list.ToArray(typeof(string)));
		}
		
		//-------------------------------------------------------------------------
		// Contains
		//
		/// <summary>
		/// Returns true if the CaseInsensitiveStringSet contains the given element 
		/// </summary>
		//-------------------------------------------------------------------------
		public bool Contains(string element)
		{
			// Lowercases with the current culture, matching Add; a null element throws.
			return m_elements.ContainsKey( element.ToLower() );
		}
		
		//-------------------------------------------------------------------------
		// Clear
		//
		/// <summary>
		/// Resets the CaseInsensitiveStringSet so it no longer contains elements
		/// </summary>
		//-------------------------------------------------------------------------
		public void Clear()
		{
			m_elements.Clear();
		}
		
		//-------------------------------------------------------------------------
		// Add
		//
		/// <summary>
		/// Adds an element to the CaseInsensitiveStringSet
		/// </summary>
		//-------------------------------------------------------------------------
		public void Add(string element)
		{
			// The indexer overwrites, so adding an element that is already present replaces its
			// stored spelling and never throws.
			m_elements[element.ToLower()] = element; 
		}
		
		//-------------------------------------------------------------------------
		// Add
		//
		/// <summary>
		/// Copies the elements of a different CaseInsensitiveStringSet into this one
		/// </summary>
		//-------------------------------------------------------------------------
		public void Add(CaseInsensitiveStringSet otherSet)
		{
			// Enumerating otherSet yields its original spellings, which are then lowercased again
			// as keys here.
			foreach (string element in otherSet )
			{
				Add(element);
			}
		}
		
		//-------------------------------------------------------------------------
		// AddRange
		//
		/// <summary>
		/// Adds elements to this CaseInsensitiveStringSet
		/// </summary>
		//-------------------------------------------------------------------------
		public void AddRange(string[] elements)
		{
			foreach (string element in elements )
			{
				Add(element);
			}
		}
		
		//-------------------------------------------------------------------------
		// Remove
		//
		/// <summary>
		/// Removes an element from this CaseInsensitiveStringSet
		/// </summary>
		//-------------------------------------------------------------------------
		public void Remove(string element)
		{
			// Removing an element that is absent is a contract violation rather than a no-op.
			Check.Require.IsTrue(Contains(element));
			
			m_elements.Remove(element.ToLower());
		}
		#endregion
		
		#region -- Union --
		//-------------------------------------------------------------------------
		// Union (Instance Method)
		//
		/// <summary>
		/// Returns the union of this CaseInsensitiveStringSet with a different 
		/// CaseInsensitiveStringSet
		/// </summary>
		/// 
		/// <returns> the union of this CaseInsensitiveStringSet with a different 
		/// CaseInsensitiveStringSet </returns>
		//-------------------------------------------------------------------------
		public CaseInsensitiveStringSet Union(CaseInsensitiveStringSet otherSet)
		{
			// The copy's spellings win for shared elements only where otherSet does not overwrite
			// them; Add replaces them, so otherSet's spelling is the one kept.
			CaseInsensitiveStringSet setToReturn = this.Clone();
			setToReturn.Add(otherSet);
			
			return setToReturn;
		}

		
		//-------------------------------------------------------------------------
		// Union (Class Method)
		//
		/// <summary>
		/// Performs the union between to CaseInsensitiveStringSets and returns their 
		/// result
		/// </summary>
		/// 
		/// <param name="set1">First CaseInsensitiveStringSet to operate on</param>
		/// <param name="set2">Second CaseInsensitiveStringSet to operate on</param>
		/// 
		/// <returns> the union of the given CaseInsensitiveStringSet objects </returns>
		//-------------------------------------------------------------------------
		public static CaseInsensitiveStringSet Union(CaseInsensitiveStringSet set1, CaseInsensitiveStringSet set2)
		{
			CaseInsensitiveStringSet setToReturn;
			
			// we use the biggest set as the base set for the addition
			// so we don't do any uneccessary work  
			if ( set1.Count > set2.Count )
			{
				// For equal counts set2 is the base, so on elements common to both sets the
				// spelling from set1 ends up stored.
				setToReturn = set1.Clone();
				setToReturn.Add(set2);
			}
			else
			{
				setToReturn = set2.Clone();
				setToReturn.Add(set1);
			}
			
			return setToReturn;
		}
		#endregion
		
		#region -- Intersection --
		//-------------------------------------------------------------------------
		// Intersection (Instance Method)
		//
		/// <summary>
		/// Returns the intersection of this CaseInsensitiveStringSet with a different 
		/// CaseInsensitiveStringSet
		/// </summary>
		/// 
		/// <returns> the intersection of this CaseInsensitiveStringSet with a different 
		/// CaseInsensitiveStringSet </returns>
		//-------------------------------------------------------------------------
		public CaseInsensitiveStringSet Intersection(CaseInsensitiveStringSet otherSet)
		{
			return Intersection(this, otherSet);
		}

		
		//-------------------------------------------------------------------------
		// Intersection (Class Method)
		//
		/// <summary>
		/// Performs the intersection between to CaseInsensitiveStringSets and 
		/// returns their result;
		/// </summary>
		/// 
		/// <param name="set1">First CaseInsensitiveStringSet to operate on</param>
		/// <param name="set2">Second CaseInsensitiveStringSet to operate on</param>
		/// 
		/// <returns> the intersection of the given CaseInsensitiveStringSet objects </returns>
		//-------------------------------------------------------------------------
		public static CaseInsensitiveStringSet Intersection(CaseInsensitiveStringSet set1, CaseInsensitiveStringSet set2)
		{
			CaseInsensitiveStringSet setToReturn = new CaseInsensitiveStringSet();
			
			// Keeps the spelling from set1 for each element the two sets share.
			foreach (string element in set1) 
			{
				if (set2.Contains(element)) 
				{
					setToReturn.Add(element);
				}
			}
			
			return setToReturn;
		}
		#endregion 

		#region -- Boolean Operators --
		public static bool operator == (CaseInsensitiveStringSet set1, CaseInsensitiveStringSet set2)
		{
			// Two null operands are equal; a single null operand is unequal to any set.
			if ( object.ReferenceEquals(set1, set2) )
			{
				return true;
			}
			if ( object.ReferenceEquals(set1, null) || object.ReferenceEquals(set2, null) )
			{
				return false;
			}
			return set1.Equals(set2);
		}
		
		public static bool operator != (CaseInsensitiveStringSet set1, CaseInsensitiveStringSet set2)
		{
			return !(set1 == set2);
		}
		#endregion
	}
}
