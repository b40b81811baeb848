// Stand-in for Portable.Licensing (not served here): reads a licence file's XML and runs the
// validation chain the program builds. No key exists here: the signature check never passes,
// so every licence file is refused.
using System;
using System.Globalization;
using System.Linq;
using System.Xml.Linq;
using Portable.Licensing.Validation;

namespace Portable.Licensing
{
    public enum LicenseType
    {
        Trial = 1,
        Standard = 2
    }

    public class Customer
    {
        private readonly XElement x;
        internal Customer(XElement x) { this.x = x; }
        public string Name { get { return (string)x?.Element("Name"); } }
        public string Email { get { return (string)x?.Element("Email"); } }
    }

    public class LicenseAttributes
    {
        private readonly XElement x;
        internal LicenseAttributes(XElement x) { this.x = x; }
        public string Get(string key)
        {
            return x?.Elements("Attribute").Where(a => (string)a.Attribute("name") == key).Select(a => a.Value).FirstOrDefault();
        }
    }

    public class License
    {
        private readonly XElement x;
        private License(XElement x) { this.x = x; }

        public static License Load(string xmlString) { return new License(XElement.Parse(xmlString, LoadOptions.None)); }

        /// <summary>
        /// A missing Id element throws here, while Portable.Licensing gives Guid.Empty.
        /// </summary>
        public Guid Id { get { return new Guid(x.Element("Id").Value); } }
        /// <summary>
        /// A missing Type element throws here, while Portable.Licensing reads the licence as Trial.
        /// </summary>
        public LicenseType Type { get { return (LicenseType)Enum.Parse(typeof(LicenseType), x.Element("Type").Value, false); } }
        public DateTime Expiration
        {
            get
            {
                var e = x.Element("Expiration");
                return e == null ? DateTime.MaxValue : DateTime.ParseExact(e.Value, "r", CultureInfo.InvariantCulture);
            }
        }
        public Customer Customer { get { return new Customer(x.Element("Customer")); } }
        public LicenseAttributes AdditionalAttributes { get { return new LicenseAttributes(x.Element("LicenseAttributes")); } }

        public ValidationChain Validate() { return new ValidationChain(this); }

        public override string ToString() { return x.ToString(); }
    }
}
