/*
 * Reads and writes a rule script as XML: a RuleList root holds one Rule element per rule, each
 * with desc and active attributes, an If child and then a Then child. Save builds the whole
 * document in memory and writes it to the url. Load checks the url with Validate, replaces the
 * script's rules in document order, and uses the inherited helpers to read and write conditions
 * and statements.
 */
using System;
using System.Xml;
using Calbelia.Diagnostics.DesignByContract;
using Calbelia.Rules.Business;
using Calbelia.Scripting.Business;
using Calbelia.Scripting.Persistence;

namespace Calbelia.Rules.Persistence
{
	public class RuleXmlSerializer : XmlSerializer
	{
		#region "Constructor"
		public RuleXmlSerializer()
		{
		}
		#endregion
		#region "Diagnostic functions"
		#endregion
		#region "Operations"
		private class XmlCommandNames
		{
			public class RuleListNode
			{
				public const string NAME = "RuleList";
			}
			public class RuleNode
			{
				public const string NAME = "Rule";
				public class DescriptionAttribute
				{
					public const string NAME = "desc";
				}
				public class ActiveAttribute
				{
					public const string NAME = "active";
				}
			}
		}

		/// <summary>
		/// Requires a RuleScript or subclass and a document that passes Validate; the rule list is
		/// cleared before reading, so the loaded script holds only the rules in the file.
		/// </summary>
		public override void Load(string url, Script script)
		{
			Check.Require.IsTrue(script.GetType().IsSubclassOf(typeof
				(RuleScript)) || script is Calbelia.Rules.Business.RuleScript);
			Check.Require.IsTrue(Validate(url),
				string.Format("Document \"{0}\" is not valid.", url));
			XmlDocument doc = new XmlDocument();
			// With no resolver, external DTDs and entities that the file references are not
			// fetched.
			doc.XmlResolver = null;
			doc.Load(url);
			// Index 1 skips the XML declaration that Save writes first and lands on the RuleList
			// root; a file without a declaration would have its root at index 0.
			XmlNodeList list = doc.ChildNodes[1].ChildNodes;
			((RuleScript)script).Rules.Clear();
			foreach (XmlNode node in list)
			{
				Rule r = ReadRuleNode(node, script);
				((RuleScript)script).Rules.Append(r);
			}
		}
		public override void Save(string url, Script script)
		{
			Check.Require.IsTrue(script.GetType().IsSubclassOf(typeof
				(RuleScript)) || script.GetType() == typeof(RuleScript));
			XmlDocument doc = new XmlDocument();
			XmlNode decl = doc.CreateXmlDeclaration("1.0", "UTF-8", "yes");
			doc.AppendChild(decl);
			XmlNode root = doc.CreateElement(XmlCommandNames.RuleListNode.NAME);
			doc.AppendChild(root);
			foreach (Rule r in ((RuleScript)script).Rules)
			{
				XmlNode node = CreateRuleNode(r, doc);
				root.AppendChild(node);
			}
			// Namespace attributes go on last, once the root is the document element.
			AddXmlNamespaceReference(doc);
			doc.Save(url);
		}
		protected Rule ReadRuleNode(XmlNode node, Calbelia.Scripting.Business.Script
			script)
		{
			// A missing desc or active attribute makes GetNamedItem return null, and the InnerText
			// access then throws.
			XmlNode descAttribute = node.Attributes.GetNamedItem(XmlCommandNames
				.RuleNode.DescriptionAttribute.NAME);
			XmlNode activeAttribute =
				node.Attributes.GetNamedItem(XmlCommandNames.RuleNode.ActiveAttribute.NAME);
			// The If element must be the first child and Then the second, the order CreateRuleNode
			// writes them in.
			XmlNode ifNode = node.FirstChild;
			IVerifiable condition = ReadIfNode(ifNode, script);
			Statement[] statements = ReadThenNode(node.ChildNodes[1], script);
			// The active flag round-trips through bool.ToString: true is written as "True", and
			// Convert.ToBoolean reads it back without regard to case.
			return new Rule(descAttribute.InnerText, Convert.ToBoolean(activeAttribute.InnerText), condition, statements);
		}

		protected XmlNode CreateRuleNode(Rule rule, XmlDocument doc)
		{
			XmlNode ruleNode = doc.CreateElement(XmlCommandNames.RuleNode.NAME);
			XmlAttribute attributeName =
				doc.CreateAttribute(XmlCommandNames.RuleNode.DescriptionAttribute.NAME);
			attributeName.Value = rule.Description;
			ruleNode.Attributes.Append(attributeName);
			attributeName =
				doc.CreateAttribute(XmlCommandNames.RuleNode.ActiveAttribute.NAME);
			attributeName.Value = rule.IsActive.ToString();
			ruleNode.Attributes.Append(attributeName);
			// If is appended before Then so the positions match what ReadRuleNode reads.
			XmlNode ifNode = CreateIfNode(rule.Condition, doc);
			ruleNode.AppendChild(ifNode);
			XmlNode thenNode = CreateThenNode(rule.Statements, doc);
			ruleNode.AppendChild(thenNode);
			return ruleNode;
		}

		#endregion
	}
}
