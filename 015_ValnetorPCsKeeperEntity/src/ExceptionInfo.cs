/*
 * Holds one recorded exception for a user; the constructor sets every text field to an empty
 * string, so none starts null, and stamps the local creation time.
 */
using System;

namespace Valnetor.PCsKeeper.Entity
{
    public class ExceptionInfo
    {
        public string Id { get; set; }

        public string UserId { get; set; }

        public string Source { get; set; }

        public string StackTrace { get; set; }

        public string MessageInfo { get; set; }

        public DateTime CreateTime { get; set; }

        public ExceptionInfo()
        {
            // The id is a hyphenated GUID, an underscore, then a number from 1000 up to
            // int.MaxValue - 1, because Next excludes its upper bound.
            Id = Guid.NewGuid().ToString("D") + "_" + new Random().Next(1000, int.MaxValue);
            CreateTime = DateTime.Now;
            UserId = string.Empty;
            Source = string.Empty;
            StackTrace = string.Empty;
            MessageInfo = string.Empty;
        }

    }
}
