/*
 * Holds the mutable state of one named session: search settings, paging counters, flags, shared
 * settings, and lists of targets, results, logs and ids. The constructor gives every member a
 * starting value, so no list starts null and counts start at zero, and SetData later swaps in new
 * result and log lists and stamps the time.
 */
using System;
using System.Collections.Generic;

namespace Obsalin
{
    public class AppSession
    {
        public string Code { get; set; }
        public string Name { get; set; }

        public string LastProcess { get; set; }

        public string SearchKeyword { get; set; }
        public string Category { get; set; }

        public int TargetLimit { get; set; }

        public bool IsDebug { get; set; }
        public bool IsLoadImage { get; set; }

        public int Page { get; set; }

        public int ScrollKe { get; set; }


        public bool IsProcessing { get; set; }

        public bool IsStopScroll { get; set; }

        public AppSettings Cfg { get; set; }

        public List<LeadTarget> Targets { get; set; }
        public List<Lead> Results { get; set; }

        public List<Log> Logs { get; set; }

        public List<string> ListIds { get; set; }
        public List<string> ListIdsStr { get; set; }

        public int JmlInsert { get; set; }
        public int JmlUpdate { get; set; }
        public int JmlIgnored { get; set; }

        public DateTime LastUpdate { get; set; }

        public AppSession(string code, string name, AppSettings cfg)
        {
            Code = code;
            Name = name;

            LastProcess = "";
            SearchKeyword = "";
            Category = "";

            TargetLimit = 10;
            IsDebug = false;
            IsLoadImage = false;


            // Paging and scroll counters are one-based, starting at 1 rather than 0.
            Page = 1;
            ScrollKe = 1;

            IsProcessing = false;
            IsStopScroll = false;

            Cfg = cfg;

            Targets = new List<LeadTarget>();
            Results = new List<Lead>();
            Logs = new List<Log>();

            ListIds = new List<string>();
            ListIdsStr = new List<string>();


            JmlInsert = 0;
            JmlUpdate = 0;
            JmlIgnored = 0;

            // The time is taken in UTC, and SetData refreshes it the same way.
            LastUpdate = DateTime.UtcNow;
        }

        /// <summary>
        /// Stores the given lists by reference without copying them, so later changes by the caller
        /// show through here, and null arguments are kept as null.
        /// </summary>
        public void SetData(List<Lead> results, List<Log> logs)
        {
            Results = results;
            Logs = logs;

            LastUpdate = DateTime.UtcNow;
        }
    }
}
