using System;
using System.Collections.Generic;
using SQLite;

namespace FenneTor.Database
{
    /// <summary>An event kept until it is sent; one with a log URL goes through the log upload.</summary>
    public sealed class Events
    {
        [PrimaryKey, AutoIncrement]
        public int id { get; set; }
        public string eventName { get; set; }
        public string eventData { get; set; }
        public string timeStamp { get; set; }
        public string packageName { get; set; }
        public string pid { get; set; }
        public string eventType { get; set; }
        public string logUrl { get; set; }
        public string message { get; set; }
        public string appVersion { get; set; }
        public string swBuildVersion { get; set; }
        public string osVersion { get; set; }
    }

    /// <summary>A job from the server, kept until its result is accepted.</summary>
    public sealed class Job
    {
        [PrimaryKey]
        public int jobId { get; set; }
        public int priority { get; set; }
        public string status { get; set; }
        public string commandType { get; set; }
        public string commandSubType { get; set; }
        public string filePath { get; set; }
        public string fileName { get; set; }
        public string featureName { get; set; }
        [Ignore]
        public Response response { get; set; }
    }

    /// <summary>A job's result, as it is reported to the server.</summary>
    public sealed class Response
    {
        public string status { get; set; }
        public object data { get; set; }
    }

    /// <summary>The body of a job report: the device's key and the jobs.</summary>
    public sealed class JobResponse
    {
        public object deviceAuthKey { get; set; }
        public IList<Job> data { get; set; }
    }

    public sealed class LiveTileTable
    {
        [PrimaryKey]
        public int LiveTileID { get; set; }
        public bool LiveTileChecked { get; set; }
    }

    /// <summary>A notification job's text, when it came, and whether it was read and deleted.</summary>
    public sealed class Notifications
    {
        [PrimaryKey, AutoIncrement]
        public int id { get; set; }
        public string message { get; set; }
        public DateTime receivedTime { get; set; }
        public string isRead { get; set; }
        public string isDeleted { get; set; }
    }
}
