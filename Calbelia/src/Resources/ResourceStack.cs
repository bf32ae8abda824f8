namespace Calbelia.Resources
{
	using System;
	using System.Collections;
	using System.Globalization;
	using System.Reflection;

	///<summary>
	/// The resources of an assembly as a stack of tables: the base table (base name = the
	/// assembly name) at the bottom, brand tables ("&lt;assembly name&gt;.&lt;brand&gt;") pushed on
	/// top. A look-up answers from the topmost table that holds the key.
	///</summary>
	public class ResourceStack : ResourceTable
	{
		private Assembly m_assembly;
		private bool m_pushBrand;
		private IResourceTable m_baseTable;
		/// <summary>
		/// Index 0 is the top of the stack.
		/// </summary>
		private ArrayList m_tables = new ArrayList();

		///<summary>
		/// Builds the stack of an assembly.
		///</summary>
		///<param name="assembly">Assembly holding the resources.</param>
		///<param name="pushBrand">True if brand tables may be pushed on the base table.</param>
		public ResourceStack( Assembly assembly, bool pushBrand )
		{
			m_assembly = assembly;
			m_pushBrand = pushBrand;
			m_baseTable = new AssemblyResourceTable( assembly, assembly.GetName().Name );
			m_tables.Add( m_baseTable );
		}

		///<summary>
		/// Gets the table of the assembly's own resources, below any brand.
		///</summary>
		public IResourceTable BaseTable
		{
			get { return m_baseTable; }
		}

		///<summary>
		/// Pushes the table of a brand on the stack; an empty brand pushes nothing.
		///</summary>
		///<param name="brand">The brand name.</param>
		public void Push( string brand )
		{
			if( m_pushBrand && brand != null && brand.Length > 0 )
			{
				m_tables.Insert( 0, new AssemblyResourceTable( m_assembly, m_assembly.GetName().Name + "." + brand ) );
			}
		}

		public override object GetObject( string namespaceSuffix, string name, CultureInfo culture, bool ignoreCase )
		{
			foreach( ResourceTable table in m_tables )
			{
				object value = table.GetObject( namespaceSuffix, name, culture, ignoreCase );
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
			foreach( ResourceTable table in m_tables )
			{
				AddKeys( keys, table.GetKeys( namespaceSuffix, fullName ), null, true );
			}
			return keys;
		}

		public override void Dispose()
		{
			foreach( ResourceTable table in m_tables )
			{
				table.Dispose();
			}
			m_tables.Clear();
		}
	}
}
