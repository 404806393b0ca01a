/*
 * Actions a link handler can take. XmlEnum fixes each member's XML text, so renaming a C# member
 * leaves the serialized value unchanged.
 */
using System.Xml.Serialization;

namespace DalbeNex.Mobile.App.Shared.LinkHandling
{
	[XmlType(TypeName = "Action")]
	public enum Action
	{
		[XmlEnum(Name = "DoNothing")]
		DoNothing,

		[XmlEnum(Name = "PassToSystem")]
		PassToSystem,

		[XmlEnum(Name = "OpenInWebView")]
		OpenInWebView,

		[XmlEnum(Name = "DirectLinkExhibitor")]
		DirectLinkExhibitor,

		[XmlEnum(Name = "DirectLinkProduct")]
		DirectLinkProduct,

		[XmlEnum(Name = "DirectLinkEvent")]
		DirectLinkEvent
	}
}
