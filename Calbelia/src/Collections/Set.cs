using System;
using System.Collections;
using Calbelia.Diagnostics.DesignByContract;

namespace Calbelia.Collections
{
	/// <summary>
	/// Provides a Set implementation with all the Set's classic operations.
	/// Accepts one type of collection in set.
	/// </summary>
	public class Set : ICloneable, ICollection, IEnumerable
	{
		//
		// Set private members.
		//
		private Hashtable m_elements = new Hashtable();
		
		#region -- Cloneable --
		//-------------------------------------------------------------------------
		// Clone (ICloneable member function)
		// 
		// Returns a copy of the Set
		//
		//-------------------------------------------------------------------------
		object ICloneable.Clone() 
		{
			// The Hashtable clone shares the element references with the original.
			Set set = new Set();
			set.m_elements = (Hashtable) m_elements.Clone();
			
			return set;
		}
		//-------------------------------------------------------------------------
		// Clone
		//
		// Returns a copy of the Set
		// 
		//-------------------------------------------------------------------------
		private Set Clone() 
		{
			// Private, unlike StringSet.Clone; Union uses it to build its result.
			return (Set) ((ICloneable) this).Clone();
		}
		#endregion
		
		#region -- IEnumerable--
		//-------------------------------------------------------------------------
		// GetEnumerator (IEnumerable Interface)
		//
		// Returns an IEnumerable interface for this Set.
		//
		//-------------------------------------------------------------------------
		IEnumerator IEnumerable.GetEnumerator()
		{
			// The elements are the keys; every value is null.
			return m_elements.Keys.GetEnumerator();	 
		}
		#endregion
		
		#region -- ICollection --
		//-------------------------------------------------------------------------
		// CopyTo (ICollection Interface)
		// 
		// Copies this Set into an Array.
		//
		//-------------------------------------------------------------------------
		void ICollection.CopyTo(Array array, int index)
		{
			m_elements.Keys.CopyTo(array, index);
		}

		
		//-------------------------------------------------------------------------
		// (ICollection Interface) IsSynchronized
		//
		// Gets a value indicating whether access to the Set is synchronized (thread-safe)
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
		// (ICollection Interface) SyncRoot
		//
		// Gets an object that can be used to synchronize access to the Set.
		//
		//-------------------------------------------------------------------------
		object ICollection.SyncRoot
		{
			get
			{
			    return m_elements;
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
			    return m_elements.Count;
			}
		}
		#endregion 
		
		#region -- Methods --
		//-------------------------------------------------------------------------
		// Contains
		//
		// Determines whether the Set contains an element.
		//
		//-------------------------------------------------------------------------
		public bool Contains(object element)
		{
			// Uses the element's own Equals and GetHashCode; a null element throws.
			return m_elements.ContainsKey(element);
		}
		
		//-------------------------------------------------------------------------
		// Clear 
		//
		// Removes all elements from the Set.
		//
		//-------------------------------------------------------------------------
		public void Clear()
		{
			m_elements.Clear();
		}
		
		//-------------------------------------------------------------------------
		// Add
		//
		// Adds an element to the Set.
		//
		//-------------------------------------------------------------------------
		public void Add(object element)
		{
			// Writes through the indexer, so adding a duplicate is harmless and a set never holds
			// an element twice.
			m_elements[element] = null; 
		}
		//-------------------------------------------------------------------------
		// Add
		//
		// Add elements from a collection to the set.
		//
		//-------------------------------------------------------------------------
		public void Add(ICollection otherSet)
		{
			// Accepts any ICollection, including a Set, because Set implements ICollection.
			foreach (object element in otherSet)
			{
				Add(element);
			}
		}
		//-------------------------------------------------------------------------
		// Remove
		//
		// Removes an element from the set.
		//
		//-------------------------------------------------------------------------
		public void Remove(object element)
		{
			// Removing an element that is absent is a contract violation.
			Check.Require.IsTrue(Contains(element));
			
			m_elements.Remove(element);
		}

		//-------------------------------------------------------------------------
		// Union 
		//
		// Performs the "Union" set operation between this set and a parameter set.
		// Returns the result.
		//
		//-------------------------------------------------------------------------
		public Set Union(Set otherSet)
		{
			Set setToReturn = Clone();
			setToReturn.Add(otherSet);
			
			return setToReturn;
		}

		//-------------------------------------------------------------------------
		// Union (Shared)
		//
		// Performs the "Union" set operation between 2 sets.
		// Returns the result.
		//
		//-------------------------------------------------------------------------
		public static Set Union(Set set1, Set set2)
		{
			Set setToReturn;
			
			// Cloning the larger set means only the smaller one is walked element by element.
			if ( set1.Count > set2.Count )
			{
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
		
		//-------------------------------------------------------------------------
		// Intersection
		//
		// Performs the "Intersection" set operation between this set and a parameter set.
		// Returns the result.
		//
		//-------------------------------------------------------------------------
		public Set Intersection(Set otherSet)
		{
			return Intersection(this, otherSet);
		}

		//-------------------------------------------------------------------------
		// Intersection
		//
		// Performs the "Intersection" set operation between this 2 sets.
		// Returns the result.
		//
		//-------------------------------------------------------------------------
		public static Set Intersection(Set set1, Set set2)
		{
			Set setToReturn = new Set();
			
			// The cost grows with the size of set1 only, since each lookup in set2 is a hash
			// lookup.
			foreach (object element in set1) 
			{
				if (set2.Contains(element)) 
				{
					setToReturn.Add(element);
				}
			}

			return setToReturn;
		}
		#endregion
	}
}
