namespace Calbelia.Resources
{
	using System;
	using System.Collections;
	using System.Globalization;
	using System.Reflection;

	///<summary>
	/// The resource stacks of several assemblies, looked up from the last added assembly to the
	/// first one; the first assembly's stack stays at index Count - 1.
	///</summary>
	public class ResourceStacks : ResourceTable
	{
		private bool m_pushBrand;
		private ArrayList m_brands = new ArrayList();
		/// <summary>
		/// Index 0 is the last added assembly.
		/// </summary>
		private ArrayList m_stacks = new ArrayList();

		///<summary>
		/// Builds the stacks with the stack of a first assembly.
		///</summary>
		///<param name="assembly">Assembly holding the resources.</param>
		///<param name="pushBrand">True if brand tables may be pushed.</param>
		public ResourceStacks( Assembly assembly, bool pushBrand )
		{
			m_pushBrand = pushBrand;
			Add( assembly );
		}

		///<summary>
		/// Adds the stack of an assembly, with the brands pushed so far.
		///</summary>
		public void Add( Assembly assembly )
		{
			ResourceStack stack = new ResourceStack( assembly, m_pushBrand );
			foreach( string brand in m_brands )
			{
				stack.Push( brand );
			}
			m_stacks.Insert( 0, stack );
		}

		///<summary>
		/// Pushes the table of a brand on every stack.
		///</summary>
		public void Push( string brand )
		{
			m_brands.Add( brand );
			foreach( ResourceStack stack in m_stacks )
			{
				stack.Push( brand );
			}
		}

		///<summary>
		/// Gets the number of stacks.
		///</summary>
		public int Count
		{
			get { return m_stacks.Count; }
		}

		///<summary>
		/// Gets a stack.
		///</summary>
		public ResourceStack this[ int index ]
		{
			get { return (ResourceStack) m_stacks[index]; }
		}

		public override object GetObject( string namespaceSuffix, string name, CultureInfo culture, bool ignoreCase )
		{
			foreach( ResourceStack stack in m_stacks )
			{
				object value = stack.GetObject( namespaceSuffix, name, culture, ignoreCase );
				if( value != null )
				{
					return value;
				}
			}
			return null;
		}

		public override ICollection GetKeys( string namespaceSuffix, bool fullName )
		{
			ArrayList keys = new ArrayList();
			foreach( ResourceStack stack in m_stacks )
			{
				AddKeys( keys, stack.GetKeys( namespaceSuffix, fullName ), null, true );
			}
			return keys;
		}

		public override void Dispose()
		{
			foreach( ResourceStack stack in m_stacks )
			{
				stack.Dispose();
			}
			m_stacks.Clear();
		}
	}
}
