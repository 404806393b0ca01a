/*
 * Pairs an up-to-date flag with a last-modified timestamp from the server.
 */
using System;
using DalbeNex.Mobile.Sync.JSONSync;

namespace DalbeNex.Mobile.Sync.JSONSync
{
    public class UpdateStatus
    {
        public bool IsUpToDate { get; set; }

        public DateTime LastModifiedServer { get; set; }
    }
}
