/*
 * Keeps a list of values per key by storing an ArrayList for each key in the base Hashtable. Add
 * appends to that key's list and creates the list on first use. Peek and Pop work on the newest
 * value and Queue and Dequeue on the oldest, so each key's list serves as both a stack and a
 * queue. Remove(key, val) drops the key once its list is empty, while Pop and Dequeue leave an
 * empty list in place, which Empty still reports as empty.
 */
using System;
using System.Collections;
using Calbelia.Diagnostics.DesignByContract;

namespace Calbelia.Collections
{
	/// <summary>
	/// Hashtable that supports having multiple values for a given key
	/// </summary>
	public class MultipleHashtable : Hashtable
	{
       public MultipleHashtable() 
			{
			}

		  public MultipleHashtable(IDictionary dictionary) : base(dictionary) 
		  {
		  }

     public MultipleHashtable(int capacity) : base(capacity) 
		 {
		 }

    public MultipleHashtable(IDictionary dictionary, float loadFactor) : base(dictionary, loadFactor) 
		{
		}

    public MultipleHashtable(IHashCodeProvider hashCodeProvider, IComparer comparer) : base(hashCodeProvider, comparer) 
		{
		}

    public MultipleHashtable(int capacity, float loadFactor) : base(capacity, loadFactor) 
		{
		}

    public MultipleHashtable(IDictionary dictionary, IHashCodeProvider hashCodeProvider, IComparer comparer) : base(dictionary, hashCodeProvider, comparer) 
		{
		}

    public MultipleHashtable(int capacity, IHashCodeProvider hashCodeProvider, IComparer comparer) :
    base(capacity, hashCodeProvider, comparer) 
		{
		}

    public MultipleHashtable(IDictionary dictionary, float loadFactor, IHashCodeProvider hashCodeProvider, IComparer comparer) :
    base(dictionary, loadFactor, hashCodeProvider, comparer) 
		{
		}

    public MultipleHashtable(int capacity, float loadFactor, IHashCodeProvider hashCodeProvider, IComparer comparer) :
    base(capacity, loadFactor, hashCodeProvider, comparer) 
		{
		}

		/// <summary>
		/// True both for an unknown key and for a key whose list has been drained to zero items.
		/// </summary>
		public virtual bool Empty(object key) 
		{
			ArrayList a = (ArrayList)base[key];
      return (a == null) || (a.Count == 0);
		}

    public virtual bool ContainsValueForKey(object val, object key)
		{
		  ArrayList a = (ArrayList)base[key];
      return a != null && a.Contains(val);
		}

    /// <summary>
    /// Hides the base indexer and returns a copy made by ToArray, so editing the result leaves the
    /// stored values unchanged; an unknown key yields a zero-length array rather than null.
    /// </summary>
    public virtual object[] this[object key] 
		{
			get
			{
				ArrayList a = (ArrayList)base[key];
			  
				if (a != null)
				{
					return a.ToArray();
				}
				else
				{
					object[] emptyArray =  new object[0];
				  return emptyArray;
				}
			}
		}

    /// <summary>
    /// Searches inside each per-key list, because the base values are lists and not the stored
    /// items.
    /// </summary>
    public override bool ContainsValue(object val) 
		{
			foreach (ArrayList a in Values) 
			{
				if (a.Contains(val)) 
				{
					return true;
				}
			}
			
			return false;
		}

    /// <summary>
    /// Returns null for a missing or empty key, so a stored null value looks the same as no value.
    /// </summary>
    public object Peek(object key) 
	  {
	    ArrayList a = (ArrayList)base[key];
      if ((a != null) && (a.Count!=0))
      {
        return a[a.Count-1];
      }
      return null;
	  }

    public object Queue(object key) 
    {
      ArrayList a = (ArrayList)base[key];
      if ((a != null) && (a.Count!=0))
      {
        return a[0];
      }
      return null;
    }

    /// <summary>
    /// A repeated key appends instead of throwing: after Add("k",1) and Add("k",2) the list is
    /// [1,2], Peek gives 2 and Queue gives 1.
    /// </summary>
    public override void Add(object key, object val)
		{
			ArrayList a = (ArrayList)base[key];

			if (a == null) 
			{
				a = new ArrayList();
				base.Add(key, a);
			}
			
			a.Add(val);
		}

    /// <summary>
    /// ArrayList.Remove deletes only the first equal occurrence, so a value added twice needs two
    /// calls.
    /// </summary>
    public virtual void Remove(object key, object val)
		{
			Check.Require.IsTrue(Contains(key), "Key: " + key.ToString() + " does no exist in MultipleHashtable");
			Check.Require.IsTrue(base[key] is ArrayList, "Value for key: " + key.ToString() + " is not of the proper collection type");
			Check.Require.IsTrue(((ArrayList)base[key]).Contains(val), "Value : " + val.ToString() + " does not exist for key: " + key.ToString());
		
			((ArrayList)base[key]).Remove(val);
		
			if (((ArrayList)base[key]).Count <= 0)
			{
				base.Remove(key);
			}
		}

    public object Pop(object key)
    {
      Check.Require.IsTrue(!Empty(key));
      // can't peek into an empty stack

      int itemToReturnIndex = ((ArrayList)base[key]).Count-1;
      object itemToReturn = ((ArrayList)base[key])[itemToReturnIndex];
      ((ArrayList)base[key]).RemoveAt(itemToReturnIndex);
      return itemToReturn;
    }

    /// <summary>
    /// RemoveAt(0) shifts every remaining item down one place.
    /// </summary>
    public object Dequeue(object key)
    {
      // can't peek into an empty stack
      Check.Require.IsTrue(!Empty(key));
      object itemToReturn = ((ArrayList)base[key])[0];
      ((ArrayList)base[key]).RemoveAt(0);
      return itemToReturn;
    }
    
    
	}
}
