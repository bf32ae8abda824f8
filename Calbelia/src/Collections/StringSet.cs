using System;
using System.Collections;
using Calbelia.Diagnostics.DesignByContract;

namespace Calbelia.Collections
{
	/// <summary>
	/// If this set had a "generic" Set like the java.util.Set in Java 1.5, this set would be a Set of
	/// strings. As it is, the (string) typecast makes this class a little annoying to use. 
	/// </summary>
	/// <remarks>
	/// performance are better when searching the StringSet since the base class is a Hashtable
	/// searched in o(1) instead of a list that has to be traversed in o(n)
	/// </remarks>
	public class StringSet : ICloneable, ICollection, IEnumerable
	{
		//
		// StringSet private members
		//
		private const  string SEPARATOR = ", ";
		/// <summary>
		/// All storage goes through the wrapped Set, which holds the strings as object keys.
		/// </summary>
		private Set m_set = new Set();
		
		#region -- Object --
		//-------------------------------------------------------------------------
		// Equals (Object member function)
		//
		//-------------------------------------------------------------------------
		public override bool Equals(object otherSet)
		{
			// Equal when both sets hold the same strings; an argument that is not a
			// StringSet is never equal.
			StringSet other = otherSet as StringSet;
			if (other == null || other.Count != this.Count)
			{
				return false;
			}
			foreach (string element in (IEnumerable) this)
			{
				if (!other.Contains(element))
				{
					return false;
				}
			}
			return true;
		}
		//-------------------------------------------------------------------------
		// GetHashCode (Object member function)
		//
		// This method should never be used with StringSets that 
		// contain formatting elements (, spaces, etc...). A better implementation
		// should be used in that case.
		// 
		//-------------------------------------------------------------------------
		public override int GetHashCode()
		{
			// How this works:
			// 
			// This what this does is convert this StringSet to an string by adding 
			// all its strings concatenated by commas and then getting that strings' 
			// hashcode 
			return this.ToString().GetHashCode();
		}
		#endregion 
		
		#region -- Cloneable --
		//-------------------------------------------------------------------------
		// Clone (ICloneable member function)
		//
		// Performs a deep-copy.
		//
		//-------------------------------------------------------------------------
		object ICloneable.Clone() 
		{
			StringSet set = new StringSet();
			// The wrapped Set is cloned, so the two StringSets no longer share membership.
			set.m_set = (Set) ((ICloneable) m_set).Clone();
			
			return set;
		}
		//-------------------------------------------------------------------------
		// Clone 
		//
		// Performs a deep-copy.
		// 
		//-------------------------------------------------------------------------
		public StringSet Clone() 
		{
			return (StringSet) ((ICloneable) this).Clone(); 
		}
		#endregion
		
		#region -- IEnumerable --
		//-------------------------------------------------------------------------
		// IsReadOnly
		// 
		// Determines with the set is writable.
		//
		//-------------------------------------------------------------------------
		public bool IsReadOnly
		{
		  get { return false; } 
		}
		//-------------------------------------------------------------------------
		// GetEnumerator (IEnumerable Interface)
		//
		// Gets an IEnumerator for the Set.
		// 
		//-------------------------------------------------------------------------
		IEnumerator IEnumerable.GetEnumerator()
		{
			// Yields the stored strings through the inner Set's key enumerator.
			return ((IEnumerable) m_set).GetEnumerator();	 
		}
		#endregion
		
		#region -- ICollection --
		//-------------------------------------------------------------------------
		// CopyTo (ICollection Interface)
		//
		// Copies the Set into an Array.
		//
		//-------------------------------------------------------------------------
		void ICollection.CopyTo(Array array, int index)
		{
			((ICollection) m_set).CopyTo(array, index);
		}

		
		//-------------------------------------------------------------------------
		// ICollection Interface) IsSynchronized
		//
		// Gets a value indicating if access to the Set is synchronized ( thread-safe ).
		//
		//-------------------------------------------------------------------------
		bool ICollection.IsSynchronized
		{
			get
			{
				return false;
			} 
		}


		//-------------------------------------------------------------------------
		// ICollection Interface) SyncRoot
		// 
		// Gets an object that can be used to synchronize access to the Set.
		//
		//-------------------------------------------------------------------------
		object ICollection.SyncRoot
		{
			get
			{
			    // Forwards to the inner Set, which hands out its own Hashtable.
			    return ((ICollection) m_set).SyncRoot;
			} 
		}
		//-------------------------------------------------------------------------
		// (ICollection Interface) Count
		//
		// Gets the number of elements in the Set.
		//
		//-------------------------------------------------------------------------
		public int Count
		{
			get
			{
			    return m_set.Count;
			}
		}
		#endregion 
		
		#region -- Miscellaneous  --
		//-------------------------------------------------------------------------
		// ToString (Object overriden function)
		//
		// What this does is convert this StringSet to an string by adding 
		// all its strings concatenated by commas
		// 
		//-------------------------------------------------------------------------
		public override string ToString()
		{
			ArrayList list = new ArrayList(this.Count);
			list.AddRange(this as ICollection);
			// The default comparer uses the current culture, so the order, and with it
			// GetHashCode, can differ between cultures.
			list.Sort();
			
			// ToArray(typeof(string)) throws if a non-string was ever stored; an empty set gives
			// an empty string.
			return string.Join(SEPARATOR, (string[]) list.ToArray(typeof(string)));
		}
		#endregion
		
		#region -- Methods --
		//-------------------------------------------------------------------------
		// Contains
		//
		// Determines whether the set contains an element.
		//
		//-------------------------------------------------------------------------
		public bool Contains(string element)
		{
			// Case-sensitive, unlike CaseInsensitiveStringSet.
			return m_set.Contains(element);
		}
		
		//-------------------------------------------------------------------------
		// Clear 
		//
		// Removes all elements from the Set.
		//
		//-------------------------------------------------------------------------
		public void Clear()
		{
			m_set.Clear();
		}
		//-------------------------------------------------------------------------
		// Add
		//
		// Adds an element to the Set.
		//
		//-------------------------------------------------------------------------
		public void Add(string element)
		{
			m_set.Add((object) element);
		}

		//-------------------------------------------------------------------------
		// AddRange
		// 
		// Adds an array of elements to the Set.
		//
		//-------------------------------------------------------------------------
		public void AddRange(string[] elements)
		{
			foreach (string element in elements)
			{
				Add(element);
			}
		}

		//-------------------------------------------------------------------------
		// Remove
		//
		// Removes an element from the Set.
		//
		//-------------------------------------------------------------------------
		public void Remove(string element)
		{
			// The inner Set enforces that the element is present.
			m_set.Remove(element);
		}
		#endregion
		
		#region -- Union --
		//-------------------------------------------------------------------------
		// Union (Instance Method)
		//
		// Performs the "Union" between this Set and a parameter Set.
		// Returns the result.
		//
		//-------------------------------------------------------------------------
		public StringSet Union(StringSet otherSet)
		{
			// This result is thrown away; the method returns the static union.
			StringSet setToReturn = new StringSet();
			setToReturn.m_set = m_set.Union(otherSet.m_set);
			
			return Union(this, otherSet);
		}

		
		//-------------------------------------------------------------------------
		// Union (Class Method)
		//
		// Performs the "Union" between two Sets.
		// Returns the result.
		//
		//-------------------------------------------------------------------------
		public static StringSet Union(StringSet set1, StringSet set2)
		{
			StringSet setToReturn = new StringSet();
			// Set.Union clones the larger of the two inner sets, so neither input is modified.
			setToReturn.m_set = Set.Union(set1.m_set, set2.m_set);
			
			return setToReturn;
		}
		#endregion
		
		#region -- Intersection --
		//-------------------------------------------------------------------------
		// Intersection (Instance Method)
		//
		// Performs the intersection between this set and a parameter set.
		// Returns the result.
		//
		//-------------------------------------------------------------------------
		public StringSet Intersection(StringSet otherSet)
		{
			return Intersection(this, otherSet);
		}

		
		//-------------------------------------------------------------------------
		// Intersection ( Class Method)
		//
		// Performs the intersection between 2 sets.
		// Returns the result.
		//
		//-------------------------------------------------------------------------
		public static StringSet Intersection(StringSet set1, StringSet set2)
		{
			StringSet setToReturn = new StringSet();
			// Only elements equal by ordinal string equality are kept.
			setToReturn.m_set = Set.Intersection(set1.m_set, set2.m_set);
			
			return setToReturn;
		}
		#endregion
	}
}
