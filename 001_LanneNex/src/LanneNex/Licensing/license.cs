/*
 * Plain data holders for licensing: one carries a token, a message and a license string, the other
 * adds PC, client, product, virtual and expiry fields.
 */
using System;

namespace LanneNex.Licensing
{
	public class RegisterToken
	{
		public string Token {get;set;}
		public string Message {get;set;}
		public string Lic {get;set;}
	}

	public class ValidLic
	{
		public string PCId{get;set;}
		public string VendorClientId{get;set;}
		public bool Virtual {get;set;}
		public string ProductSku{get;set;}
		public string Lic {get;set;}
		public string Token {get;set;}
		public string Message {get;set;}
		public DateTime Expiry {get;set;}
	}
}
