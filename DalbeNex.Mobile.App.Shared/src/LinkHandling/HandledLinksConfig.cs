/*
 * Holds the link-handling rules, which the static constructor loads once by XML-deserializing an
 * embedded resource into the shared instance. Links keeps the Link elements in document order, and
 * DefaultAction is the result when no rule applies. Init then replaces a DefaultAction that
 * expects an id with OpenInWebView, because the fallback has no path regex that could supply one.
 */
using System;
using System.Reflection;
using System.Xml.Serialization;
using System.IO;
using System.Collections.Generic;

namespace DalbeNex.Mobile.App.Shared.LinkHandling
{
    [XmlRootAttribute("HandledLinksConfig", Namespace = "http://dalbenex.oblanor.com/HandledLinksConfig.xsd")]
    public class HandledLinksConfig
    {
        private static HandledLinksConfig S_shared;
        static HandledLinksConfig()
        {
            // If the resource is missing or cannot be deserialized, the static constructor throws
            // and every later use of this type fails with a TypeInitializationException.
            Stream stream = typeof(HandledLinksConfig).GetTypeInfo().Assembly.GetManifestResourceStream("DalbeNex.Mobile.App.Shared.LinkHandling.HandledLinksConfig.xml");
            using (stream)
            {
                var serializer = new XmlSerializer(typeof(HandledLinksConfig));
                S_shared = serializer.Deserialize(stream) as HandledLinksConfig;
                S_shared.Init();
            }
        }

        public static HandledLinksConfig Shared { get { return S_shared;} }
        
        [XmlElement("Link")]
        public List<Link> Links { get; set; }
        
        [XmlElement("DefaultAction")]
        public Action DefaultAction { get; set; }

        /// <summary>
        /// Starting with an empty list means a document with no Link elements still gives a
        /// non-null Links.
        /// </summary>
        public HandledLinksConfig()
        {
            Links = new List<Link>();
        }

        internal void Init()
        {
            Action action = DefaultAction;
            switch(action)
            {
                case Action.DirectLinkEvent:
                case Action.DirectLinkExhibitor:
                case Action.DirectLinkProduct:
                {
                    DebugWriter.WriteError("Default action in HandledLinksConfig should not be set to an action that awaits an id!");
                    // This writes through S_shared, which is the same object as this instance when
                    // Init is called from the static constructor.
                    S_shared.DefaultAction = Action.OpenInWebView;
                    break;
                }
            }
        }  

    }
}
