/*
 * Serves as a base for XML-backed collections: subclasses supply Init, parsing of an XmlNode and
 * construction of an XMLNode, while this class loads XML from a string or file, hands the root
 * element to the subclass's Parse, and renders or saves the result. Parse and Load wrap any
 * failure in a bOSException, and so does Save.
 */
using System;
using System.Xml;
using System.Collections;
using System.Collections.Generic;

namespace bOS.XML.Data
{
	public abstract class XMLObjectSet: CollectionBase
	{
		public XMLObjectSet()
		{
		}

		public abstract void Init();
		public abstract void Parse(XmlNode node);
		public abstract XMLNode GetXMLNode();

		public XMLObject this[ int index ]
		{
			get 
			{
				return( ( XMLObject ) List[index] ); 
			}
			set 
			{
				List[index] = value;
			}
		}

		public int Add( XMLObject obj )
		{
			return List.Add( obj );
		}
		
		/// <summary>
		/// Nested sets go into the same list as single objects.
		/// </summary>
		public int Add( XMLObjectSet obj )
		{
			return List.Add( obj );
		}

		public void RemoveAll()
		{
			List.Clear();
		}

		public virtual void Parse(string sXml)
		{
			try 
			{
				XmlDocument xmlDoc = new XmlDocument();
				// With no resolver, external DTDs and entities are not fetched while the document
				// loads.
				xmlDoc.XmlResolver = null;

				xmlDoc.LoadXml(sXml);
				
				// The root element, past any XML declaration or comment before it.
				XmlNode xmlDocNode = xmlDoc.DocumentElement;
				this.Parse(xmlDocNode);
			}

			catch (XmlException e)
			{
                // The parser message is appended directly after the period, without a space.
                throw new bOS.Exception.bOSException("Impossible to parse XML." + e.Message);
			}

			catch (System.Exception e)
			{
                throw new bOS.Exception.bOSException(e.Message);
			}


		}

		public virtual string GetXML()
		{
			// Renders without indentation, starting at level zero.
			return (this.GetXMLNode().GetXML(false,0));
		}

		public string GetXML(bool bIndent, int iLevel)
		{
			return (this.GetXMLNode().GetXML(bIndent, iLevel));
		}
		
		
		public void Load(string sFileName)
		{
			try
			{
				XmlDocument xmlDoc = new XmlDocument();
				xmlDoc.XmlResolver = null;

				// XmlException and FileNotFoundException are caught before the general handler so
				// each gets its own message; the originals are not kept.
				xmlDoc.Load(sFileName);
				
				XmlNode xmlDocNode = xmlDoc.DocumentElement;
				this.Parse(xmlDocNode);
			}
			catch (XmlException )
			{
                throw new bOS.Exception.bOSException("Impossible to parse XML");
			}
			catch (System.IO.FileNotFoundException )
			{
                throw new bOS.Exception.bOSException("Impossible to find XML file");
			}
			catch (System.Exception )
			{
				throw new bOS.Exception.bOSException("Unknow Err.");
			}
		}

		public void Save(string sFileName)
		{
			try
			{
				// CreateText overwrites an existing file, and the content is written indented from
				// level zero.
				using (System.IO.StreamWriter sr = System.IO.File.CreateText(sFileName))
				{
					sr.Write(this.GetXML(true,0));

					sr.Flush();
					sr.Close();
				}
			}
			catch (System.IO.IOException )
			{
				throw new bOS.Exception.bOSException("Impossible to save XML file");
			}
			catch (System.Exception )
			{
				throw new bOS.Exception.bOSException("Unknow Err.");
			}
		}
	}
}
