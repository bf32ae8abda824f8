/*
 * Checks XML documents against XML Schema definitions held in one collection. Schemas are added
 * per namespace with SetSchemas or dropped with ClearSchemas. Validate reads a document through a
 * schema-validating reader, and OnValidationError clears the shared m_isValid flag, which also
 * ends the read loop at the first error.
 */
using System.Xml;
using System.Xml.Serialization;
using Calbelia.Diagnostics.DesignByContract;
using System.Xml.Schema;


namespace Calbelia.Xml
{
  public class Validator
  {
    public Validator()
    {
    }

    public void SetSchemas(string ns, string[] uriList)
    {
      Check.Require.IsTrue(uriList.Length > 0);

      foreach (string uri in uriList)
      {
        m_schemas.Add(ns, uri);
      }
    }

    public void ClearSchemas()
    {
      m_schemas = null;
      m_schemas = new XmlSchemaCollection();
    }

    public XmlSchemaCollection Schemas
    {
      get
      {
        return m_schemas;
      }
    }

    public bool Validate(string url)
    {
      Check.Require.IsTrue(m_schemas.Count > 0);

      m_isValid = true;
 
      XmlValidatingReader validator = null;

      try
      {
        XmlTextReader textReader = new XmlTextReader(url);
   
        validator = new XmlValidatingReader(textReader);
        // A null resolver keeps the reader from fetching external resources referenced by the
        // document.
        validator.XmlResolver = null;
        
        validator.Schemas.Add(m_schemas);
        validator.ValidationType = ValidationType.Schema;
        validator.ValidationEventHandler += new ValidationEventHandler(OnValidationError);
      
        while (validator.Read() && m_isValid)
        {
        }
      }
      catch
      {
        // Any failure, such as an unreachable URL or malformed XML, counts as invalid instead of
        // being thrown.
        m_isValid = false;
      }
      finally
      {
        if (validator != null)
        {
          validator.Close();
        }
      }

      return m_isValid;
    }

    private void OnValidationError(object sender, ValidationEventArgs arguments)
    {
      m_isValid = false;

      System.Console.WriteLine(arguments.Message);
    }

    private bool m_isValid = false;
    private XmlSchemaCollection m_schemas = new XmlSchemaCollection();
  }
}
