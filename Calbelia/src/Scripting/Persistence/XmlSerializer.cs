/*
 * Supplies the XML format shared by script serializers. Reading turns If and Then elements into
 * condition trees and statements, resolving every name through the script: variables by type and
 * name, and functions by a key built from return type, name and the parameters read from Parameter
 * children. Writing mirrors reading and picks each element name from the object's exact runtime
 * type. The base Load only validates and Save writes nothing, so subclasses call the protected
 * helpers to build and read a whole document.
 */
using Calbelia.Diagnostics.DesignByContract;
using Calbelia.Scripting.Business;
using System;
using System.Collections;
using System.Xml;

namespace Calbelia.Scripting.Persistence
{
	public class XmlSerializer : Serializer
	{
		/// <summary>
		/// Written as the root's default namespace by AddXmlNamespaceReference.
		/// </summary>
		private const string TARGET_NAMESPACE = "scripting";
		/// <summary>
		/// The reserved namespace URI that XmlDocument requires for any attribute with the xmlns
		/// prefix.
		/// </summary>
		private const string XML_NAMESPACE = "http://www.w3.org/2000/xmlns/";
		private const string XML_SCHEMA_NAMESPACE = "http://www.w3.org/2001/XMLSchema-instance";

		#region "Constructor"
		public XmlSerializer()
		{
		}
		#endregion
		#region "Diagnostic functions"
		#endregion
		#region "Operations"

		/// <summary>
		/// Only checks the document with Validate; a subclass such as RuleXmlSerializer overrides
		/// this and reads the content itself.
		/// </summary>
		public override void Load(string url, Script script)
		{
			Check.Require.IsTrue(Validate(url),
				string.Format("Document \"{0}\" is not valid.",url));
		}
		public override void Save(string url, Script script)
		{
		}
		/// <summary>
		/// Element and attribute names shared by the read and write paths, so changing a string
		/// changes the file format in both directions.
		/// </summary>
		private class XmlCommandNames
		{
			public class IfNode
			{
				public const string NAME = "If";
			}
			public class ThenNode
			{
				public const string NAME = "Then";
			}
			public class AndNode
			{
				public const string NAME = "And";
			}
			public class OrNode
			{
				public const string NAME = "Or";
			}
			public class NotNode
			{
				public const string NAME = "Not";
			}
			public class FunctionNode
			{
				public const string NAME = "Function";
				public class TypeAttribute
				{
					public const string NAME = "returnType";
				}
				public class NameAttribute
				{
					public const string NAME = "name";
				}
				/// <summary>
				/// Has the same element name as ParameterNode, and ParameterNode is the one both
				/// reader and writer use.
				/// </summary>
				public class ParamNode
				{
					public const string NAME = "Parameter";
					public class NameAttribute
					{
						public const string NAME = "name";
					}
				}
			}
			public class BooleanFunctionNode
			{
				public const string NAME = "BooleanFunction";
				public class TypeAttribute
				{
					public const string NAME = "type";
				}
				public class NameAttribute
				{
					public const string NAME = "name";
				}
			}
			public class ParameterNode
			{
				public const string NAME = "Parameter";
				public class NameAttribute
				{
					public const string NAME = "name";
				}
			}
			public class VariableNode
			{
				public const string NAME = "Variable";
				public class NameAttribute
				{
					public const string NAME = "name";
				}
				public class TypeAttribute
				{
					public const string NAME = "type";
				}
			}
			public class BooleanVariableNode
			{
				public const string NAME = "BooleanVariable";
				public class NameAttribute
				{
					public const string NAME = "name";
				}

			}
			public class ConstantNode
			{
				public const string NAME = "Constant";
				public class TypeAttribute
				{
					public const string NAME = "type";
				}
				public class ValueAttribute
				{
					public const string NAME = "value";
				}
			}
		}
		/// <summary>
		/// Reads only the first child of If, so an If holds one root condition. A first child whose
		/// name matches no case returns null, and an If with no child makes FirstChild null and
		/// child.Name throw.
		/// </summary>
		protected IVerifiable ReadIfNode(XmlNode node, Script script)
		{
			IVerifiable condition = null;
			XmlNode child = node.FirstChild;
				switch(child.Name)
				{
					case XmlCommandNames.AndNode.NAME:
						condition = ReadAndNode(child, script);
						break;
					case XmlCommandNames.OrNode.NAME:
						condition = ReadOrNode(child, script);
						break;
					case XmlCommandNames.NotNode.NAME:
						condition = ReadNotNode(child, script);
						break;
					case XmlCommandNames.BooleanFunctionNode.NAME:
						condition = ReadBooleanFunctionInsideConditionNode(child, script);
						break;
					case XmlCommandNames.BooleanVariableNode.NAME:
						condition = ReadBooleanVariableInsideConditionNode(child, script);
						break;
				}
			return condition;
		}

		/// <summary>
		/// Adds sub-conditions in document order. Only Or, Not, BooleanFunction and BooleanVariable
		/// children are read, and any other child is passed over.
		/// </summary>
		private IVerifiable ReadAndNode(XmlNode node, Script script)
		{
			AndLogicalOperator and = new AndLogicalOperator();
			XmlNodeList childs = node.ChildNodes;
			foreach(XmlNode child in childs)
			{
				switch(child.Name)
				{
					case XmlCommandNames.OrNode.NAME:
						and.AddSubCondition(ReadOrNode(child, script));
						break;
					case XmlCommandNames.NotNode.NAME:
						and.AddSubCondition(ReadNotNode(child, script));
						break;
					case XmlCommandNames.BooleanFunctionNode.NAME:
						and.AddSubCondition(ReadBooleanFunctionInsideConditionNode(child, script));
						break;
					case XmlCommandNames.BooleanVariableNode.NAME:
						and.AddSubCondition(ReadBooleanVariableInsideConditionNode(child, script));
						break;
				}
			}
			return and;
		}
		/// <summary>
		/// Builds the disjunction the same way, accepting And, Not, BooleanFunction and
		/// BooleanVariable children in document order.
		/// </summary>
		private IVerifiable ReadOrNode(XmlNode node, Script script)
		{
			OrLogicalOperator or = new OrLogicalOperator();
			XmlNodeList childs = node.ChildNodes;
			foreach(XmlNode child in childs)
			{
				switch(child.Name)
				{
					case XmlCommandNames.AndNode.NAME:
						or.AddSubCondition(ReadAndNode(child, script));
						break;
					case XmlCommandNames.NotNode.NAME:
						or.AddSubCondition(ReadNotNode(child, script));
						break;
					case XmlCommandNames.BooleanFunctionNode.NAME:
						or.AddSubCondition(ReadBooleanFunctionInsideConditionNode(child, script));
						break;
					case XmlCommandNames.BooleanVariableNode.NAME:
						or.AddSubCondition(ReadBooleanVariableInsideConditionNode(child, script));
						break;
				}
			}
			return or;
		}
		/// <summary>
		/// Only the first child is negated, and later siblings are ignored.
		/// </summary>
		private IVerifiable ReadNotNode(XmlNode node, Script script)
		{
			NotLogicalOperator not = new NotLogicalOperator();
			XmlNode child = node.FirstChild;
				switch(child.Name)
				{
					case XmlCommandNames.AndNode.NAME:
						not.AddSubCondition(ReadAndNode(child, script));
						break;
					case XmlCommandNames.OrNode.NAME:
						not.AddSubCondition(ReadOrNode(child, script));
						break;
					case XmlCommandNames.BooleanFunctionNode.NAME:
						not.AddSubCondition(ReadBooleanFunctionInsideConditionNode(child, script));
						break;
					case XmlCommandNames.BooleanVariableNode.NAME:
						not.AddSubCondition(ReadBooleanVariableInsideConditionNode(child, script));
						break;
				}
			return not;
		}
		private IVerifiable ReadBooleanVariableInsideConditionNode(XmlNode node, Script script)
		{
			XmlNode nameAttribute = node.Attributes.GetNamedItem(XmlCommandNames.BooleanVariableNode.NameAttribute.NAME);
			string name = nameAttribute.InnerText;
			// The variable is looked up under the fixed type name "Boolean", so the element needs
			// to carry only its name.
			BooleanVariableCondition nc = new BooleanVariableCondition(script.Variables["Boolean", name]);
			return nc;
		}
		private IVerifiable ReadBooleanFunctionInsideConditionNode(XmlNode node, Script script)
		{
			XmlNode nameAttribute = node.Attributes.GetNamedItem(XmlCommandNames.BooleanFunctionNode.NameAttribute.NAME);
			string name = nameAttribute.InnerText;
			object[] arguments;
			ParameterTable parameters = ReadParameterNodes(node.ChildNodes, out arguments, script);
			// The key joins "Boolean", the name and the parameter table, so one name with
			// different parameter types resolves to a different function; the arguments go to the
			// condition in parameter order.
			string key = Function.BuildKey("Boolean", name, parameters);
			BooleanFunctionCondition fc = new BooleanFunctionCondition(script.Functions[key], arguments);
			return fc;
		}

		/// <summary>
		/// Turns each Parameter element into a Parameter(name, type) plus an argument at the same
		/// index. The first child decides both. BooleanVariable gives type "Boolean" and the script
		/// variable, Constant gives its type attribute and a value built by script.Types.Create,
		/// and Variable gives its type attribute and the script variable. For example,
		/// &lt;Parameter name="a"&gt;&lt;BooleanVariable name="v"/&gt;&lt;/Parameter&gt; yields
		/// parameter (a, Boolean) and argument Variables["Boolean", "v"].
		/// </summary>
		private ParameterTable ReadParameterNodes(XmlNodeList nodeList, out object[] arguments, Script script)
		{
			// A capacity of 5 is only the starting size; the lists grow as needed.
			ArrayList paramList = new ArrayList(5);
			ArrayList argList = new ArrayList(5);
			{
				foreach(XmlNode node in nodeList)
				{
					XmlNode item = node.Attributes.GetNamedItem(XmlCommandNames.ParameterNode.NameAttribute.NAME);
					string paramName = item.InnerText;
					string paramType = string.Empty;
					switch(node.FirstChild.Name)
					{
						case XmlCommandNames.BooleanVariableNode.NAME:
							paramType = "Boolean";
							item = node.FirstChild.Attributes.GetNamedItem(XmlCommandNames.BooleanVariableNode.NameAttribute.NAME);
							string varname = item.InnerText;
							argList.Add(script.Variables[paramType, varname]);
							break;
						case XmlCommandNames.ConstantNode.NAME:
						{
							XmlNode paramTypeAttribute = node.FirstChild.Attributes.GetNamedItem(XmlCommandNames.ConstantNode.TypeAttribute.NAME);
							paramType = paramTypeAttribute.InnerText;
							XmlNode valueAttribute = node.FirstChild.Attributes.GetNamedItem(XmlCommandNames.ConstantNode.ValueAttribute.NAME);
							string paramValue = valueAttribute.InnerText;
							// The script's type table turns the constant's text into an object of
							// the named type, which is then wrapped as a Constant argument.
							object paramO = script.Types.Create(paramType, paramValue);
							argList.Add(new Constant(paramO));
						}
							break;
						case XmlCommandNames.VariableNode.NAME:
						{
							XmlNode paramTypeAttribute = node.FirstChild.Attributes.GetNamedItem(XmlCommandNames.VariableNode.TypeAttribute.NAME);
							paramType = paramTypeAttribute.InnerText;
							item = node.FirstChild.Attributes.GetNamedItem(XmlCommandNames.VariableNode.NameAttribute.NAME);
							string valName = item.InnerText;
							argList.Add(script.Variables[paramType, valName]);
						}
							break;
							
					}
					paramList.Add(new Business.Parameter(paramName, paramType));
				}
				// ArrayList.ToArray() already returns object[]; the parameters are copied into a
				// typed array because ParameterTable takes Parameter[].
				arguments = (object[])argList.ToArray();
				Parameter[] arrayParams = new Parameter[paramList.Count];
				for(int i = 0; i < paramList.Count; i++)
					arrayParams[i] = (Parameter) paramList[i];
				return new ParameterTable(arrayParams);
			}
		}
		/// <summary>
		/// Reads each Function or BooleanFunction child into a statement and keeps document order
		/// in the returned array.
		/// </summary>
		protected Statement[] ReadThenNode(XmlNode node, Script script)
		{
			ArrayList thenCommands = new ArrayList(5);
			{
				XmlNodeList childs = node.ChildNodes;
				Statement statement = null;
				foreach(XmlNode child in childs)
				{
					switch(child.Name)
					{
						case XmlCommandNames.FunctionNode.NAME :
							statement = ReadFunctionInsideThenNode(child, script);
							break;
						case XmlCommandNames.BooleanFunctionNode.NAME :
							statement = ReadBooleanFunctionInsideThenNode(child, script);
							break;
					}
					thenCommands.Add(statement);
				}
				// Passing the element type yields a Statement[] rather than object[].
				return (Statement[])thenCommands.ToArray(typeof(Statement));
			}
		}
		/// <summary>
		/// Unlike the boolean readers, this takes the return type from the returnType attribute, so
		/// a function written with returnType T and name f is found under BuildKey(T, f,
		/// parameters).
		/// </summary>
		private Statement ReadFunctionInsideThenNode(XmlNode node, Script script)
		{
			XmlNode nameAttribute = node.Attributes.GetNamedItem(XmlCommandNames.FunctionNode.NameAttribute.NAME);
			string name = nameAttribute.InnerText;
			XmlNode typeAttribute = node.Attributes.GetNamedItem(XmlCommandNames.FunctionNode.TypeAttribute.NAME);
			string returnType = typeAttribute.InnerText;
			object[] arguments;
			ParameterTable parameters = ReadParameterNodes(node.ChildNodes, out arguments, script);
			string key = Function.BuildKey(returnType, name, parameters);
			Statement f = new Statement(script.Functions[key], arguments);
			return f;
		}
		private Statement ReadBooleanFunctionInsideThenNode(XmlNode node, Script script)
		{
			// Uses the FunctionNode name constant, whose value "name" matches
			// BooleanFunctionNode's, while the return type is fixed as "Boolean"; the
			// BooleanFunctionCondition built here is returned as a Statement.
			XmlNode nameAttribute = node.Attributes.GetNamedItem(XmlCommandNames.FunctionNode.NameAttribute.NAME);
			string name = nameAttribute.InnerText;
			object[] arguments;
			ParameterTable parameters = ReadParameterNodes(node.ChildNodes, out arguments, script);
			string key = Function.BuildKey("Boolean", name, parameters);
			BooleanFunctionCondition fc = new BooleanFunctionCondition(script.Functions[key], arguments);
			return fc;
		}



		/// <summary>
		/// Needs a document element, so it runs after the root is appended. It adds the default
		/// namespace attribute and an xsi prefix declaration, and the prefixed attribute is created
		/// in the xmlns namespace because XmlDocument rejects it otherwise.
		/// </summary>
		protected void AddXmlNamespaceReference(XmlDocument doc)
		{
			XmlAttribute xmlns = doc.CreateAttribute("xmlns");
			xmlns.Value =  TARGET_NAMESPACE;
			doc.DocumentElement.Attributes.Append(xmlns);
			xmlns = doc.CreateAttribute("xmlns", "xsi", XML_NAMESPACE);
			xmlns.Value = XML_SCHEMA_NAMESPACE;
			doc.DocumentElement.Attributes.Append(xmlns);
		}
		/// <summary>
		/// Wraps exactly one condition element, matching ReadIfNode, which reads only the first
		/// child.
		/// </summary>
		protected XmlNode CreateIfNode(IVerifiable condition, XmlDocument doc)
		{
			XmlNode node = doc.CreateElement(XmlCommandNames.IfNode.NAME);
			node.AppendChild(CreateConditionNode(condition, doc));
			return node;
		}
		/// <summary>
		/// Picks the element by exact runtime type (GetType() ==), not by assignability. Logical
		/// operators then get one child element per sub-condition, recursing to any depth: And(v,
		/// Not(f)) becomes &lt;And&gt;&lt;BooleanVariable
		/// name="v"/&gt;&lt;Not&gt;&lt;BooleanFunction name="f"/&gt;&lt;/Not&gt;&lt;/And&gt;.
		/// </summary>
		private XmlNode CreateConditionNode(IVerifiable condition, XmlDocument doc)
		{
			XmlNode node = null;
			if (condition.GetType() == typeof(AndLogicalOperator))
				node = doc.CreateElement(XmlCommandNames.AndNode.NAME);
			else if (condition.GetType() == typeof(OrLogicalOperator))
				node = doc.CreateElement(XmlCommandNames.OrNode.NAME);
			else if (condition.GetType() == typeof(NotLogicalOperator))
				node = doc.CreateElement(XmlCommandNames.NotNode.NAME);
			else if (condition.GetType() == typeof(BooleanVariableCondition)) {
				Variable variable = ((BooleanVariableCondition) condition).Variable;
				node = CreateBooleanVariableNode(variable, doc);
			} else if (condition.GetType() == typeof(BooleanFunctionCondition)) {
				Function function = ((BooleanFunctionCondition) condition).Function;
				node = CreateBooleanFunctionNode(function, ((BooleanFunctionCondition) condition).Arguments, doc);
			}
			// Sub-conditions are enumerated only for types that derive from LogicalOperator, and
			// each is written through this same method.
			if (condition.GetType().IsSubclassOf(typeof(LogicalOperator)))
			{
				foreach (IVerifiable logicalCondition in ((LogicalOperator)condition))
				{
					XmlNode child = CreateConditionNode(logicalCondition, doc);
					node.AppendChild(child);
				}
			}
			return node;
		}
		/// <summary>
		/// Pairs parameter i with arguments[i], so arguments needs at least as many entries as the
		/// function has parameters. No type attribute is written, because the reader supplies
		/// "Boolean" itself.
		/// </summary>
		private XmlNode CreateBooleanFunctionNode(Function function, object[]
			arguments, XmlDocument doc)
		{
			XmlNode node = doc.CreateElement(XmlCommandNames.BooleanFunctionNode.NAME);
			XmlAttribute attributeName = doc.CreateAttribute(XmlCommandNames.BooleanFunctionNode.NameAttribute.NAME);
			attributeName.Value = function.Name;
			node.Attributes.Append(attributeName);
			int i = 0;
			foreach (Parameter p in function.Parameters)
			{
				XmlNode childNode = CreateParameterNode(p, arguments[i], doc);
				node.AppendChild(childNode);
				i++;
			}
			return node;
		}
		/// <summary>
		/// Writes the same element as CreateBooleanFunctionNode and is chosen when the compile-time
		/// argument type is BooleanFunction.
		/// </summary>
		private XmlNode CreateNode(BooleanFunction function, object[] arguments,
			XmlDocument doc)
		{
			XmlNode node = doc.CreateElement(XmlCommandNames.BooleanFunctionNode.NAME);
			XmlAttribute attributeName = doc.CreateAttribute(XmlCommandNames.BooleanFunctionNode.NameAttribute.NAME);
			attributeName.Value = function.Name;
			node.Attributes.Append(attributeName);
			int i = 0;
			foreach (Parameter p in function.Parameters)
			{
				XmlNode childNode = CreateParameterNode(p, arguments[i], doc);
				node.AppendChild(childNode);
				i++;
			}
			return node;
		}
		/// <summary>
		/// Writes returnType and name, which the reader combines with the parameters to rebuild the
		/// function's lookup key.
		/// </summary>
		private XmlNode CreateNode(Function function, object[] arguments, XmlDocument doc)
		{
			XmlNode node = doc.CreateElement(XmlCommandNames.FunctionNode.NAME);
			XmlAttribute attributeReturnType = doc.CreateAttribute(XmlCommandNames.FunctionNode.TypeAttribute.NAME);
			attributeReturnType.Value = function.ReturnTypeName;
			node.Attributes.Append(attributeReturnType);
			XmlAttribute attributeName = doc.CreateAttribute(XmlCommandNames.FunctionNode.NameAttribute.NAME);
			attributeName.Value = function.Name;
			node.Attributes.Append(attributeName);
			int i = 0;
			foreach (Parameter p in function.Parameters)
			{
				XmlNode childNode = CreateParameterNode(p, arguments[i], doc);
				node.AppendChild(childNode);
				i++;
			}
			return node;
		}
		/// <summary>
		/// Chooses the child element by the argument's exact runtime type, so each test excludes
		/// the others and their order does not change the result; argument must be non-null because
		/// GetType is called on it.
		/// </summary>
		private XmlNode CreateParameterNode(Parameter param, object argument, XmlDocument doc)
		{
			XmlNode node = doc.CreateElement(XmlCommandNames.ParameterNode.NAME);
			XmlAttribute attributeName =
				doc.CreateAttribute(XmlCommandNames.ParameterNode.NameAttribute.NAME);
			attributeName.Value = param.Name;
			node.Attributes.Append(attributeName);
			XmlNode child = null;
			System.Type type = argument.GetType();
			if (type == typeof(BooleanVariable))
			{
				child = CreateNode((BooleanVariable)argument, doc);
			}
			else if (type == typeof(Variable))
			{
				child = CreateNode((Variable)argument, doc);
			}
			else if (type == typeof(Constant))
			{
				child = CreateNode((Constant)argument, doc);
			}

			node.AppendChild(child);
			return node;
		}
		/// <summary>
		/// Writes only the name, and ReadBooleanVariableInsideConditionNode restores the type as
		/// "Boolean".
		/// </summary>
		private XmlNode CreateBooleanVariableNode(Variable variable, XmlDocument doc)
		{
			XmlNode node = doc.CreateElement(XmlCommandNames.BooleanVariableNode.NAME);
			XmlAttribute attr = doc.CreateAttribute(XmlCommandNames.BooleanVariableNode.NameAttribute.NAME);
			attr.Value = variable.Name;
			node.Attributes.Append(attr);
			return node;
		}
		/// <summary>
		/// Gives parameter arguments the same element as CreateBooleanVariableNode, and
		/// ReadParameterNodes reads it back with type "Boolean".
		/// </summary>
		private XmlNode CreateNode(BooleanVariable variable, XmlDocument doc)
		{
			XmlNode node = doc.CreateElement(XmlCommandNames.BooleanVariableNode.NAME);
			XmlAttribute attr = doc.CreateAttribute(XmlCommandNames.BooleanVariableNode.NameAttribute.NAME);
			attr.Value = variable.Name;
			node.Attributes.Append(attr);
			return node;
		}
		/// <summary>
		/// ShortTypeName becomes the type attribute that ReadParameterNodes uses both as the
		/// parameter type and as the key for the variable lookup.
		/// </summary>
		private XmlNode CreateNode(Variable variable, XmlDocument doc)
		{
			XmlNode node = doc.CreateElement(XmlCommandNames.VariableNode.NAME);
			XmlAttribute attrType =
				doc.CreateAttribute(XmlCommandNames.VariableNode.TypeAttribute
					.NAME);
			attrType.Value = variable.ShortTypeName;
			node.Attributes.Append(attrType);
			XmlAttribute attrName =
				doc.CreateAttribute(XmlCommandNames.VariableNode.NameAttribute.NAME);
			attrName.Value = variable.Name;
			node.Attributes.Append(attrName);
			return node;
		}
		/// <summary>
		/// The value is written with ToString and read back through script.Types.Create under the
		/// same type name, so a round trip needs Create to parse what ToString produced.
		/// </summary>
		private XmlNode CreateNode(Constant constant, XmlDocument doc)
		{
			XmlNode node = doc.CreateElement(XmlCommandNames.ConstantNode.NAME);
			XmlAttribute attrType =
				doc.CreateAttribute(XmlCommandNames.ConstantNode.TypeAttribute
					.NAME);
			attrType.Value = constant.ShortTypeName;
			node.Attributes.Append(attrType);
			XmlAttribute attrValue =
				doc.CreateAttribute(XmlCommandNames.ConstantNode.ValueAttribute.NAME);
			attrValue.Value = constant.Value.ToString();
			node.Attributes.Append(attrValue);
			return node;
		}
		/// <summary>
		/// Writes one element per statement in table order; the compile-time type of
		/// command.Function decides which CreateNode overload runs.
		/// </summary>
		protected XmlNode CreateThenNode(StatementTable statements, XmlDocument doc)
		{
			XmlNode node = doc.CreateElement(XmlCommandNames.ThenNode.NAME);
			foreach(Statement command in statements)
			{
				node.AppendChild(CreateNode(command.Function, command.Arguments, doc));
			}
			return node;
		}
		protected XmlNode CreateAndNode(IVerifiable condition, XmlDocument doc)
		{
			XmlNode node = doc.CreateElement(XmlCommandNames.AndNode.NAME);
			return node;
		}
		protected XmlNode CreateOrNode(IVerifiable condition, XmlDocument doc)
		{
			XmlNode node = doc.CreateElement(XmlCommandNames.OrNode.NAME);
			return node;
		}
		protected XmlNode CreateNotNode(IVerifiable condition, XmlDocument doc)
		{
			XmlNode node = doc.CreateElement(XmlCommandNames.NotNode.NAME);
			return node;
		}


		#endregion
	}
}
