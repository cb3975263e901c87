/*
 * Carries one error report: who hit it, where it came from, its stack trace, its message and when
 * it was created. The constructor fills every field, so a new report can be filled in piecemeal
 * without null checks.
 */
using System;

namespace Valnetor.PCsKeeper.Update.Entity
{
    public class ExceptionInfo
    {
        private string id;
        private string userId;
        private string source;
        private string stackTrace;
        private string messageInfo;
        private DateTime createTime;

        public string Id

        {
            
            get { return id; }
            
            set { id = value; }
        }

        public string UserId

        {
            
            get { return userId; }
            
            set { userId = value; }
        }

        public string Source

        {
            
            get { return source; }
            
            set { source = value; }
        }

        public string StackTrace

        {
            
            get { return stackTrace; }
            
            set { stackTrace = value; }
        }

        public string MessageInfo

        {
            
            get { return messageInfo; }
            
            set { messageInfo = value; }
        }

        public DateTime CreateTime

        {
            
            get { return createTime; }
            
            set { createTime = value; }
        }

        public ExceptionInfo()
        {
            // The GUID in "N" form (32 hex digits, no hyphens) is joined by a hyphen to a random
            // number from 1000 to int.MaxValue - 1. For example, 32 hex digits followed by
            // "-48213". The GUID alone already makes each id distinct.
            Id = Guid.NewGuid().ToString("N") + "-" + new Random().Next(1000, int.MaxValue);
            // DateTime.Now gives local time, not UTC, so reports made on machines in different
            // time zones need converting before their times are compared.
            CreateTime = System.DateTime.Now;
            UserId = "";
            
            Source = "";
            
            StackTrace = "";
            
            MessageInfo = "";
        }
    }
}
