/*
 * Builds small XML documents with the bOS XML classes, then checks the exact text they produce and
 * the errors they raise. Item and Items are minimal subclasses: each Parse checks the element name
 * and fills fields, and each GetXMLNode builds the matching XMLNode tree. The base classes supply
 * the string Parse, GetXML, Save and Load that the tests call. SetUp gives every test a fresh
 * temporary directory, and TearDown deletes it with its contents.
 */
using System.IO;
using System.Xml;
using bOS.Exception;
using bOS.XML;
using bOS.XML.Data;
using NUnit.Framework;

namespace Scenario.Tests.bOS
{
	public class XMLTests
	{
		/// <summary>
		/// A single element with one Name attribute; the parameterless constructor sets Name to
		/// empty through Init, and the other constructor sets Name directly.
		/// </summary>
		public class Item : XMLObject
		{
			public const string MAIN_NODE = "Item";
			public string Name;

			public Item() { Init(); }
			public Item(string sName) { Name = sName; }
			override public void Init() { Name = string.Empty; }

			override public void Parse(XmlNode node)
			{
				if (node.Name != MAIN_NODE)
					throw new bOSException("Item expected");
				// The attribute value arrives with its entities already decoded, so Name="a&amp;b"
				// gives a&b.
				Name = node.Attributes["Name"].Value;
			}

			override public XMLNode GetXMLNode()
			{
				XMLNode node = new XMLNode(MAIN_NODE);
				node.AddAttribute(new XMLAttribute("Name", Name));
				return node;
			}
		}

		public class Items : XMLObjectSet
		{
			public const string MAIN_NODE = "Items";

			public Items() { Init(); }
			override public void Init() { base.RemoveAll(); }

			override public void Parse(XmlNode nodeList)
			{
				// Init runs first so that parsing again into the same set replaces its items
				// instead of appending; ParseString relies on this when items[0] becomes four.
				Init();
				if (nodeList.Name != MAIN_NODE)
					throw new bOSException("Items expected");
				// Every child node goes to Item.Parse, so any child that is not an Item element
				// raises Item expected.
				foreach (XmlNode node in nodeList.ChildNodes)
				{
					Item item = new Item();
					item.Parse(node);
					Add(item);
				}
			}

			override public XMLNode GetXMLNode()
			{
				XMLNode completeNode = new XMLNode(MAIN_NODE);
				for (int i = 0; i < Count; i++)
					completeNode.AddNode(this[i].GetXMLNode());
				return completeNode;
			}
		}

		/// <summary>
		/// Per-test scratch directory for Save and Load.
		/// </summary>
		string sDir;

		[SetUp] public void SetUp() { sDir = Directory.CreateDirectory(Path.Combine(Path.GetTempPath(), Path.GetRandomFileName())).FullName; }
		[TearDown] public void TearDown() { Directory.Delete(sDir, true); }

		/// <summary>
		/// Id is passed as an int and written as its text; Name and the Leaf text hold an
		/// ampersand, a quote and angle brackets, so escaping is tested in both attributes and
		/// element content.
		/// </summary>
		static XMLNode Tree()
		{
			XMLNode root = new XMLNode("Root");
			root.AddAttribute(new XMLAttribute("Id", 7));
			root.AddAttribute(new XMLAttribute("Name", "a&b\"c"));
			XMLNode child = new XMLNode("Child");
			child.AddNode(new XMLNode("Leaf", "x&y<z>"));
			root.AddNode(child);
			root.AddNode(new XMLNode("Empty"));
			return root;
		}

		[Test]
		public void NodeTreeIndented()
		{
			// In the indented form, each node sits on its own line ending in CR LF, with one tab
			// per depth below the root, and an empty node is written as an open and close tag
			// pair.
			Assert.That(Tree().GetXML(true, 0), Is.EqualTo(
				"<Root Id=\"7\" Name=\"a&amp;b&quot;c\">\r\n\t<Child>\r\n\t\t<Leaf>x&amp;y&lt;z&gt;</Leaf>\r\n\t</Child>\r\n\t<Empty></Empty>\r\n</Root>\r\n"));
		}

		[Test]
		public void NodeTreeFlat()
		{
			Assert.That(Tree().GetXML(false, 0), Is.EqualTo(
				"<Root Id=\"7\" Name=\"a&amp;b&quot;c\"><Child><Leaf>x&amp;y&lt;z&gt;</Leaf></Child><Empty></Empty></Root>"));
			// Reading the flat text back through XmlDocument shows the escaping reverses: the Name
			// attribute plus the tree's inner text gives back the raw strings.
			XmlDocument doc = new XmlDocument();
			doc.LoadXml(Tree().GetXML(false, 0));
			Assert.That(doc.DocumentElement.GetAttribute("Name") + doc.DocumentElement.InnerText, Is.EqualTo("a&b\"cx&y<z>"));
			string sNull = null;
			// A null value transcodes to an empty string.
			Assert.That(XMLNode.getValueTranscoded(ref sNull), Is.Empty);
		}

		[Test]
		public void ParseString()
		{
			Item item = new Item();
			item.Parse("<Item Name=\"a&amp;b\"/>");
			Assert.That(item.Name, Is.EqualTo("a&b"));
			// GetXML with no arguments gives the flat form, so the self-closing input comes back
			// as an open and close pair.
			Assert.That(item.GetXML(), Is.EqualTo("<Item Name=\"a&amp;b\"></Item>"));

			Items items = new Items();
			items.Parse("<Items><Item Name=\"one\"/><Item Name=\"two\"/></Items>");
			Assert.That(items.Count, Is.EqualTo(2));
			Assert.That(((Item)items[1]).Name, Is.EqualTo("two"));
			Assert.That(items.GetXML(), Is.EqualTo("<Items><Item Name=\"one\"></Item><Item Name=\"two\"></Item></Items>"));

			// A declaration or a comment before the root element is passed over.
			item.Parse("<?xml version=\"1.0\"?><Item Name=\"three\"/>");
			Assert.That(item.Name, Is.EqualTo("three"));
			items.Parse("<?xml version=\"1.0\"?><!-- list --><Items><Item Name=\"four\"/></Items>");
			Assert.That(((Item)items[0]).Name, Is.EqualTo("four"));
		}

		[Test]
		public void ParseErrors()
		{
			// Malformed text given to the string Parse yields a message that only starts with this
			// text, while Load below expects an exact message.
			Assert.That(Assert.Throws<bOSException>(() => new Item().Parse("<Item")).Message, Does.StartWith("Impossible to parse XML."));
			Assert.That(Assert.Throws<bOSException>(() => new Items().Parse("<Items>")).Message, Does.StartWith("Impossible to parse XML."));
			// The subclass's own error keeps its message.
			Assert.That(Assert.Throws<bOSException>(() => new Item().Parse("<Other/>")).Message, Is.EqualTo("Item expected"));
			Assert.That(Assert.Throws<bOSException>(() => new Items().Parse("<Other/>")).Message, Is.EqualTo("Items expected"));
		}

		[Test]
		public void SaveAndLoad()
		{
			string sFile = Path.Combine(sDir, "items.xml");
			Items items = new Items();
			items.Add(new Item("one"));
			items.Add(new Item("two"));
			// Save writes the indented form with no XML declaration.
			items.Save(sFile);
			Assert.That(File.ReadAllText(sFile), Is.EqualTo("<Items>\r\n\t<Item Name=\"one\"></Item>\r\n\t<Item Name=\"two\"></Item>\r\n</Items>\r\n"));
			Items loaded = new Items();
			loaded.Load(sFile);
			Assert.That(((Item)loaded[0]).Name, Is.EqualTo("one"));
			Assert.That(loaded.Count, Is.EqualTo(2));

			string sItem = Path.Combine(sDir, "item.xml");
			new Item("three").Save(sItem);
			Item item = new Item();
			item.Load(sItem);
			Assert.That(item.Name, Is.EqualTo("three"));

			// Files with a declaration and self-closing elements also load, and each Load replaces
			// the earlier contents.
			File.WriteAllText(sItem, "<?xml version=\"1.0\" encoding=\"utf-8\"?>\r\n<Item Name=\"four\"/>");
			item.Load(sItem);
			File.WriteAllText(sFile, "<?xml version=\"1.0\" encoding=\"utf-8\"?>\r\n<Items><Item Name=\"five\"/></Items>");
			loaded.Load(sFile);
			Assert.That(item.Name + ((Item)loaded[0]).Name, Is.EqualTo("fourfive"));
		}

		[Test]
		public void LoadErrors()
		{
			// sMissing is never created, so Load on it takes the missing-file path.
			string sBad = Path.Combine(sDir, "bad.xml"), sMissing = Path.Combine(sDir, "missing.xml");
			File.WriteAllText(sBad, "<Items>");
			Assert.That(Assert.Throws<bOSException>(() => new Item().Load(sBad)).Message, Is.EqualTo("Impossible to parse XML"));
			Assert.That(Assert.Throws<bOSException>(() => new Items().Load(sBad)).Message, Is.EqualTo("Impossible to parse XML"));
			Assert.That(Assert.Throws<bOSException>(() => new Item().Load(sMissing)).Message, Is.EqualTo("Impossible to find XML file"));
			Assert.That(Assert.Throws<bOSException>(() => new Items().Load(sMissing)).Message, Is.EqualTo("Impossible to find XML file"));
		}
	}
}
