/*
 * Plain record holding an integer ID plus Key, Area, Language and Type strings; it has no behavior
 * of its own.
 */
using System;
using DalbeNex.Mobile.Sync.JSONSync;

namespace DalbeNex.Mobile.Sync.JSONSync
{
    public class JSONIndexCache
    {
        public int ID { get; set; }

        public string Key { get; set; }
        public string Area { get; set; }
        public string Language { get; set; }
        
        public string Type { get; set; }

        public JSONIndexCache()
        {
            
        }
    }
}
