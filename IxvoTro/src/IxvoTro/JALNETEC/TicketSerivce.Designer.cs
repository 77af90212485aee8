using System.CodeDom.Compiler;
using System.Web.Services;
using System.Web.Services.Description;
using System.Web.Services.Protocols;
using IxvoTro.JALNETEC;

namespace IxvoTro.JALNETEC
{
	[GeneratedCode("System.Web.Services", "4.0.30319.18408")]
	public delegate void SaveCompletedEventHandler(object sender, SaveCompletedEventArgs e);
}
