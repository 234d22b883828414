// Stand-in for Lotus Notes and its COM interop (namespace Domino): Notes is a host program that
// can't be had. It reads a Notes database written in a plain XML form (see README.md): each
// <document> holds <item>s whose values are <text>, <number>, <datetime> or <file> (Base64).
using System;
using System.Collections.Generic;
using System.Globalization;
using System.IO;
using System.Linq;
using System.Xml.Linq;

namespace Domino
{
    public interface NotesSession
    {
        void Initialize(string Password);
        NotesDatabase GetDatabase(string Server, string Database, bool CreateOnFail);
    }

    public class NotesSessionClass : NotesSession
    {
        public void Initialize(string Password)
        {
        }

        /// <summary>
        /// Opens the database file; null when it is missing or is not a database in XML form.
        /// </summary>
        public NotesDatabase GetDatabase(string Server, string Database, bool CreateOnFail)
        {
            try
            {
                XElement root = XDocument.Load(Database).Root;
                return root.Name == "database" ? new NotesDatabase(root) : null;
            }
            catch (Exception)
            {
                return null;
            }
        }
    }

    public class NotesDatabase
    {
        private readonly List<NotesDocument> m_documents;

        internal NotesDatabase(XElement root)
        {
            m_documents = root.Elements("document").Select(element => new NotesDocument(element)).ToList();
        }

        /// <summary>
        /// Every view of this stand-in holds all documents in file order.
        /// </summary>
        public NotesView GetView(string Name)
        {
            return new NotesView(m_documents);
        }

        public NotesDocument GetDocumentByID(string NoteID)
        {
            return m_documents.FirstOrDefault(document => document.NoteID == NoteID);
        }

        public NotesDocument GetDocumentByUNID(string UNID)
        {
            return m_documents.FirstOrDefault(document => document.UniversalID == UNID);
        }
    }

    public class NotesView
    {
        private readonly List<NotesDocument> m_documents;

        internal NotesView(List<NotesDocument> documents)
        {
            m_documents = documents;
            AllEntries = new NotesViewEntryCollection { Count = documents.Count };
        }

        public NotesViewEntryCollection AllEntries { get; private set; }

        public NotesDocument GetFirstDocument()
        {
            return m_documents.FirstOrDefault();
        }

        public NotesDocument GetNextDocument(NotesDocument Document)
        {
            int next = m_documents.IndexOf(Document) + 1;
            return next < m_documents.Count ? m_documents[next] : null;
        }
    }

    public class NotesViewEntryCollection
    {
        public int Count { get; internal set; }
    }

    public class NotesDocument
    {
        private readonly List<NotesItem> m_items = new List<NotesItem>();
        private readonly Dictionary<string, NotesEmbeddedObject> m_attachments = new Dictionary<string, NotesEmbeddedObject>();

        internal NotesDocument(XElement element)
        {
            NoteID = (string)element.Attribute("noteid");
            UniversalID = (string)element.Attribute("unid");
            foreach (XElement item in element.Elements("item"))
            {
                List<object> values = new List<object>();
                foreach (XElement value in item.Elements())
                {
                    switch (value.Name.LocalName)
                    {
                        case "number":
                            values.Add(double.Parse(value.Value, CultureInfo.InvariantCulture));
                            break;
                        case "datetime":
                            values.Add(DateTime.Parse(value.Value, CultureInfo.InvariantCulture));
                            break;
                        case "file":
                            string name = (string)value.Attribute("name");
                            m_attachments[name] = new NotesEmbeddedObject(Convert.FromBase64String(value.Value));
                            values.Add(name);
                            break;
                        default:
                            values.Add(value.Value);
                            break;
                    }
                }
                m_items.Add(new NotesItem((string)item.Attribute("name"), values.ToArray()));
            }
        }

        public string NoteID { get; private set; }

        internal string UniversalID { get; private set; }

        public object[] Items
        {
            get { return m_items.ToArray(); }
        }

        /// <summary>
        /// Names match whatever their case, as in Notes. A missing item, or one with no value,
        /// gives one empty string.
        /// </summary>
        public object[] GetItemValue(string ItemName)
        {
            NotesItem item = m_items.FirstOrDefault(candidate => string.Equals(candidate.Name, ItemName, StringComparison.OrdinalIgnoreCase));
            return item == null || item.Values.Length == 0 ? new object[] { "" } : item.Values;
        }

        public bool HasItem(string ItemName)
        {
            return m_items.Any(candidate => string.Equals(candidate.Name, ItemName, StringComparison.OrdinalIgnoreCase));
        }

        public NotesEmbeddedObject GetAttachment(string FileName)
        {
            NotesEmbeddedObject attachment;
            return m_attachments.TryGetValue(FileName, out attachment) ? attachment : null;
        }
    }

    public class NotesItem
    {
        internal NotesItem(string name, object[] values)
        {
            Name = name;
            Values = values;
        }

        public string Name { get; private set; }

        public object[] Values { get; private set; }
    }

    public class NotesEmbeddedObject
    {
        private readonly byte[] m_content;

        internal NotesEmbeddedObject(byte[] content)
        {
            m_content = content;
        }

        public void ExtractFile(string Path)
        {
            File.WriteAllBytes(Path, m_content);
        }
    }
}
