using System;
using System.Collections;
using System.Xml.Serialization;

namespace Calbelia.Pen.Rules
{
    /// <summary>
    /// Defines the 'RuleCollection' class.
    /// </summary>
    [XmlRootAttribute("RuleCollection")]
    public class RuleCollection
    {
        private ArrayList m_rules;
        /// <summary>
        /// Gets or sets rules.
        /// </summary>
        /// <value>
        /// A rules list.
        /// </value>
        [XmlArrayItem(ElementName="Rule", IsNullable=true, Type=typeof(Rule))]
        [XmlArray]
        public Rule[] Rules
        {
            // Returns a new array on each read, so changing the array does not change the
            // collection, though the Rule objects are shared.
            get { return (Rule[])m_rules.ToArray(typeof(Rule));}
            // XmlSerializer fills Rules through this setter when it reads the file.
            set { m_rules = new ArrayList(value);}
        }

        /// <summary>
        /// Constructor.
        /// </summary>
        public RuleCollection() 
        {
            // Starts with room for six rules.
            m_rules = new ArrayList(6);
        }

        /// <summary>
        /// Adds a Rule in the collection.
        /// </summary>
        /// <param name="r">rule to add</param>
        public void Add(Rule r)
        {
            m_rules.Add(r);
        }
    }
}
