/*
 * Result of link analysis: the action, the id and sync type used by direct links, and the parsed
 * Uri. Only SyncType can be changed after construction.
 */
using System;
using DalbeNex.Mobile.Shared;

namespace DalbeNex.Mobile.App.Shared.LinkHandling
{
    public class LinkActionPackage
    {
        public Action Action { get; private set; }

        public string Id { get; private set; }

        public SyncTypes? SyncType { get; set; }
        
        public Uri Uri { get; private set; }

        public LinkActionPackage(Action action, string id, SyncTypes? syncType, Uri uri)
        {
            Action = action;
            Id = id;
            SyncType = syncType;
            Uri = uri;
        }
    }
}
