/*
 * Turns a URL into a LinkActionPackage by going through the shared HandledLinksConfig rules in
 * order and returning at the first rule that produces a result. A rule can require a scheme, a
 * host equal to the fair link domain and a path regex whose named groups "edbid" and "id" are
 * read. Direct-link actions also need the id to exist in the matching CacheManager cache. When no
 * rule produces a result, the config's DefaultAction is returned with the Uri, while a null or
 * unparsable URL gives DoNothing with no Uri.
 */
using System;
using System.Text.RegularExpressions;
using System.Linq;
using DalbeNex.Mobile.App.Shared.BusinessModels;
using DalbeNex.Mobile.App.Shared.DataAccess;
using DalbeNex.Mobile.App.Shared.ModelAccess;
using DalbeNex.Mobile.Shared;

namespace DalbeNex.Mobile.App.Shared.LinkHandling
{
    public static class LinkAnalyzer
    {
        public static LinkActionPackage DetermineLinkAction(string url, bool addTrailingSlash = true)
        {
            if (url == null) 
            {
                return new LinkActionPackage(Action.DoNothing, null, null, null);
            }
            
            if (!url.Contains(":"))
            {
                url = "http://" + url;
            }
            
            Uri uri;
            // TryCreate leaves uri null when parsing fails, and the check below turns that into
            // DoNothing.
            Uri.TryCreate(url, UriKind.Absolute, out uri);
            if (uri == null)
            {
                return new LinkActionPackage(Action.DoNothing, null, null, null);
            }
            
            foreach (Link link in HandledLinksConfig.Shared.Links)
            {
                if(!link.Schemes.Contains(uri.Scheme))
                {
                    continue;
                }
                
                // The host comparison ignores case using the current culture.
                if(link.ValidateFairHost && !uri.Host.Equals(BaseConfigAccess.Shared.FairSpecificLinkDomain, StringComparison.CurrentCultureIgnoreCase))
                {
                    continue;
                }
                
                // A rule without a regex matches on scheme and host alone and returns its action
                // at once, without an id.
                if(link.AbsolutePathRegex == null)
                {
                    return new LinkActionPackage(link.Action, null, null, uri);
                }
                                 
                // Only AbsolutePath is matched, so the query and fragment never affect the result.
                MatchCollection matches = new Regex(link.AbsolutePathRegex).Matches(uri.AbsolutePath);
                if(matches.Count == 0)
                {
                    continue;
                }

                // After the switch, a direct link whose id was not found moves on to the next
                // match. Once every match is used up, the outer loop goes on to the next rule.
                foreach(Match match in matches)
                {               
                    Group edbGroup = match.Groups["edbid"];
                    // An "edbid" group that did not match is allowed. One that matched a value
                    // other than the login EDB id ends the match loop for this rule, so any later
                    // matches are skipped and the next rule is tried.
                    if(edbGroup.Success && !edbGroup.Value.Equals(BaseConfigAccess.Shared.LoginEdbId, StringComparison.CurrentCultureIgnoreCase))
                    {
                        break;
                    }
                    
                    Group idGroup = match.Groups["id"];
                    
                    switch(link.Action)
                    {
                        case Action.DirectLinkEvent:
                        {
                            string eventId;
                            SyncTypes syncType;
                            if(idGroup.Success && ExtractEventData(idGroup.Value, out eventId, out syncType))
							{
								return new LinkActionPackage(link.Action, eventId, syncType, uri);
							}
                            break;
                        }
                        case Action.DirectLinkExhibitor:
                        {              
                            if(idGroup.Success && CacheManager.Shared.Exhibitors.Get(idGroup.Value).ItemFound)
							{
								return new LinkActionPackage(link.Action, idGroup.Value, SyncTypes.Exhibitor, uri);
							}
                            break;
                        }
                        case Action.DirectLinkProduct:
                        {
                            if(idGroup.Success && CacheManager.Shared.Products.Get(idGroup.Value).ItemFound)
							{
								return new LinkActionPackage(link.Action, idGroup.Value, SyncTypes.Product, uri);
							}
                            break;
                        }
                        // These actions need no id, so the first match that passes the edbid check
                        // returns them.
                        case Action.DoNothing:
                        case Action.OpenInWebView:
                        case Action.PassToSystem:
                        {
                            return new LinkActionPackage(link.Action, null, null, uri);
                        }                      
                    }
                }
                      
            }
            
            // Reached when no rule produced a result, which includes direct links whose ids were
            // not found anywhere.
            return new LinkActionPackage(HandledLinksConfig.Shared.DefaultAction, null, null, uri);
        }

        private static bool ExtractEventData(string id, out string eventId, out SyncTypes eventType)
        {
            // Searches five caches in a fixed order (events, special events, single events, event
            // rows and event groups), and the first hit decides eventType. For example, a short id
            // that is only in SingleEvents returns that event's ID with SyncType SingleEvent. The
            // comparison is case-sensitive, and SingleOrDefault throws if two items in one cache
            // share the short id. On a miss the method returns false and eventType is left as
            // EventGroup.
            eventId = CacheManager.Shared.Events.GetAll().SingleOrDefault(e => e.Model.ShortId != null && (e.Model.ShortId.Equals(id)))?.Model.ID;
            eventType = SyncTypes.Event;
            if(eventId == null)
            {
                eventId = CacheManager.Shared.SpecialEvents.GetAll().SingleOrDefault(e => e.Model.ShortId != null && (e.Model.ShortId.Equals(id)))?.Model.ID;
                eventType = SyncTypes.SpecialEvent;
            }
			if(eventId == null)
			{
				eventId = CacheManager.Shared.SingleEvents.GetAll().SingleOrDefault(e => e.Model.ShortId != null && ( e.Model.ShortId.Equals(id)))?.Model.ID;
                eventType = SyncTypes.SingleEvent;
			}
			if(eventId == null)
			{
				eventId = CacheManager.Shared.EventRows.GetAll().SingleOrDefault(e => e.Model.ShortId != null && ( e.Model.ShortId.Equals(id)))?.Model.ID;
                eventType = SyncTypes.EventRow;
			}
			if(eventId == null)
			{
				eventId = CacheManager.Shared.EventGroups.GetAll().SingleOrDefault(e => e.Model.ShortId != null && ( e.Model.ShortId.Equals(id)))?.Model.ID;
                eventType = SyncTypes.EventGroup;
			}
            return eventId != null;
        }
    }
}
