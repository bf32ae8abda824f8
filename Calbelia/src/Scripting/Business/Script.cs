/*
 * Groups a script's variable table, function table and custom type factory; Clear empties all
 * three. The type factory field is protected, so subclasses can reach it directly.
 */
namespace	 Calbelia.Scripting.Business
{
    /// <summary>
    /// Container of scripts associated components.
    /// </summary>
    public class Script
    {
        public Script()
		{
		}
        public void Clear()
        {
			m_variables.Clear();
			m_functions.Clear();
			m_objectFactory.Clear();
        }
		public CustomTypeObjectFactory Types
		{
			get { return m_objectFactory; }
		}
		public VariableTable Variables
		{
			get { return m_variables; }
		}
		public FunctionTable Functions
		{
			get { return m_functions; }
		}
        protected CustomTypeObjectFactory m_objectFactory = new CustomTypeObjectFactory();
		private VariableTable m_variables = new VariableTable();
		private FunctionTable m_functions = new FunctionTable();
    }
}
