using System.IO;
using System.Xml;

namespace CSharpAPI5.Utils
{
    // Writes XML without the <?xml ...?> declaration, so the text can be sent inside another
    // document (the pipe messages wrap several of them in one <wrapper>).
    public class XmlFragmentWriter : XmlTextWriter
    {
        public XmlFragmentWriter(TextWriter w) : base(w) { }

        public override void WriteStartDocument() { }

        public override void WriteStartDocument(bool standalone) { }
    }
}
