/*
 * One XML-mapped link rule made of the accepted schemes, a flag that requires the host to equal
 * the fair link domain, an optional regex over the URL's absolute path and the action to take.
 * Init replaces an action that expects an id with OpenInWebView when there is no regex, because
 * the id can only come from the regex's "id" group.
 */
using System;
using System.Xml.Serialization;
using System.Collections.Generic;

namespace DalbeNex.Mobile.App.Shared.LinkHandling
{
    public class Link
    {
        [XmlElement("Scheme")]
        public List<String> Schemes { get; set; }

        [XmlElement("ValidateFairHost")]
        public bool ValidateFairHost { get; set; }

        [XmlElement("AbsolutePathRegex")]
        public string AbsolutePathRegex { get; set; }

        [XmlElement("Action")]
        public Action Action { get; set; }
        
        internal void Init()
        {
            if (AbsolutePathRegex == null) 
            {
                Action action = this.Action;
                switch(action)
                {
                    case Action.DirectLinkEvent:
                    case Action.DirectLinkExhibitor:
                    case Action.DirectLinkProduct:
                    {
                        DebugWriter.WriteError("The action of a link without an AbsolutePathReges in HandledLinksConfig should not be set to an action that awaits an id (id comes from the regex)!");
                        this.Action = Action.OpenInWebView;
                        break;
                    }
                }
            }
        }  
    }
}
