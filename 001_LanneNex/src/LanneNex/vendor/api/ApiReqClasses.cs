using System;
using System.Xml.Serialization;
using System.Xml;
using System.Xml.Schema;
using System.CodeDom.Compiler;
using System.ComponentModel;
using System.Diagnostics;

namespace LanneNex.vendor.api
{
	#region Access Requests

	[GeneratedCodeAttribute("System.Xml", "4.7.3056.0"), SerializableAttribute(), DebuggerStepThroughAttribute(), DesignerCategoryAttribute("code"), XmlTypeAttribute(Namespace = "http://www.betfair.com/adminapi/types/v2/")]
	public class CancelVendorAccessRequestReq : APIRequest
	{

		private string _accessRequestTokenField;

		private int _vendorSoftwareIdField;

		/// <remarks/>
		[XmlElementAttribute(Form = XmlSchemaForm.Unqualified)]
		public string accessRequestToken
		{
			get
			{
				return this._accessRequestTokenField;
			}
			set
			{
				this._accessRequestTokenField = value;
			}
		}

		/// <remarks/>
		[XmlElementAttribute(Form = XmlSchemaForm.Unqualified)]
		public int vendorSoftwareId
		{
			get
			{
				return this._vendorSoftwareIdField;
			}
			set
			{
				this._vendorSoftwareIdField = value;
			}
		}
	}
	
	/// <remarks/>
	[GeneratedCodeAttribute("System.Xml", "4.7.3056.0"), SerializableAttribute(), DebuggerStepThroughAttribute(), DesignerCategoryAttribute("code"), XmlTypeAttribute(Namespace = "http://www.betfair.com/adminapi/types/v2/")]
	public class GetVendorAccessRequestsReq : APIRequest
	{

		private int vendorSoftwareIdField;

		private VendorClientAccessRequestStatusEnum statusField;

		private System.Nullable<System.DateTime> requestDateFromField;

		private System.Nullable<System.DateTime> requestDateToField;

		/// <remarks/>
		[XmlElementAttribute(Form = XmlSchemaForm.Unqualified)]
		public int vendorSoftwareId
		{
			get
			{
				return this.vendorSoftwareIdField;
			}
			set
			{
				this.vendorSoftwareIdField = value;
			}
		}

		/// <remarks/>
		[XmlElementAttribute(Form = XmlSchemaForm.Unqualified)]
		public VendorClientAccessRequestStatusEnum status
		{
			get
			{
				return this.statusField;
			}
			set
			{
				this.statusField = value;
			}
		}

		/// <remarks/>
		[XmlElementAttribute(Form = XmlSchemaForm.Unqualified, IsNullable = true)]
		public System.Nullable<System.DateTime> requestDateFrom
		{
			get
			{
				return this.requestDateFromField;
			}
			set
			{
				this.requestDateFromField = value;
			}
		}

		/// <remarks/>
		[XmlElementAttribute(Form = XmlSchemaForm.Unqualified, IsNullable = true)]
		public System.Nullable<System.DateTime> requestDateTo
		{
			get
			{
				return this.requestDateToField;
			}
			set
			{
				this.requestDateToField = value;
			}
		}
	}

	#endregion
}
