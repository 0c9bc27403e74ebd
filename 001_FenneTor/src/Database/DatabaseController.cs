using System;
using System.Collections.Generic;
using System.IO;
using System.Linq;
using System.Threading.Tasks;
using DB;
using SQLite;
using Windows.Storage;

namespace FenneTor.Database
{
    /// <summary>
    /// The agent's database, Job.db in the app's local folder: events waiting to be sent, jobs,
    /// build ratings, live tile entries and notifications. Values always go as parameters.
    /// </summary>
    public sealed class DatabaseController
    {
        public const string JOB_STATUS_NEW = "new";

        private const string DatabaseName = "Job.db";

        private static readonly object createLock = new object();

        private static SQLiteAsyncConnection connection;

        private static SQLiteAsyncConnection Connection
        {
            get
            {
                lock (createLock)
                {
                    return connection ?? (connection = new SQLiteAsyncConnection(Path.Combine(ApplicationData.Current.LocalFolder.Path, DatabaseName)));
                }
            }
        }

        private static async Task<SQLiteAsyncConnection> Tables()
        {
            var db = Connection;
            await db.CreateTablesAsync(CreateFlags.None, typeof(Events), typeof(Job), typeof(BuildRatingModel.Rating), typeof(LiveTileTable), typeof(Notifications));
            return db;
        }

        /// <summary>Whether the database file was there; it is created, with its tables, when it was not.</summary>
        public async Task<bool> DoesDbExist(string databaseName)
        {
            bool exists = File.Exists(Path.Combine(ApplicationData.Current.LocalFolder.Path, databaseName));
            await Tables();
            return exists;
        }

        public async Task InsertEventsAsync(List<Events> events) => await (await Tables()).InsertAllAsync(events);

        /// <summary>The events that are sent as they are: those without a log file.</summary>
        public async Task<List<Events>> GetAllEvents()
            => await (await Tables()).QueryAsync<Events>("SELECT * FROM Events WHERE logUrl IS NULL OR logUrl = ''");

        /// <summary>The first events with a log file to upload.</summary>
        public async Task<List<Events>> GetLogEvents(int count)
            => await (await Tables()).QueryAsync<Events>("SELECT * FROM Events WHERE logUrl IS NOT NULL AND logUrl <> '' ORDER BY id LIMIT ?", count);

        /// <summary>The first events that third-party apps sent (they carry the app's version).</summary>
        public async Task<List<Events>> GetEventsWithAppVersionAsync(int count)
            => await (await Tables()).QueryAsync<Events>("SELECT * FROM Events WHERE appVersion IS NOT NULL AND appVersion <> '' ORDER BY id LIMIT ?", count);

        public async Task DeleteEventAsync(Events item) => await (await Tables()).DeleteAsync(item);

        public async Task DeleteEventsAsync(List<Events> items)
        {
            var db = await Tables();
            foreach (var item in items)
                await db.DeleteAsync(item);
        }

        public async Task DeleteAllEventAsync() => await (await Tables()).DeleteAllAsync<Events>();

        /// <summary>Keeps the ratings the server gave, in place of those it gave before.</summary>
        public async Task InsertBuildRatingList(List<BuildRatingModel.Rating> ratings)
        {
            var db = await Tables();
            await db.DeleteAllAsync<BuildRatingModel.Rating>();
            await db.InsertAllAsync(ratings);
        }

        public async Task<IList<BuildRatingModel.Rating>> GetBuildRatingList() => await (await Tables()).Table<BuildRatingModel.Rating>().ToListAsync();

        public async Task<List<LiveTileTable>> GetLiveTileContent() => await (await Tables()).Table<LiveTileTable>().ToListAsync();

        public async Task<List<Job>> GetJobAsync(string status) => await (await Tables()).Table<Job>().Where(j => j.status == status).ToListAsync();

        /// <summary>Keeps the jobs the server gave; one already kept stays as it is.</summary>
        public async Task InsertJobListAsync(List<Job> jobs)
        {
            var db = await Tables();
            foreach (var job in jobs)
                await db.InsertAsync(job, "OR IGNORE");
        }

        public async Task DeleteJobsAsync(int jobId) => await (await Tables()).DeleteAsync<Job>(jobId);

        public async Task InsertNotificationsIntoTable(string message, DateTime receivedTime, string isRead, string isDeleted)
            => await (await Tables()).InsertAsync(new Notifications { message = message, receivedTime = receivedTime, isRead = isRead, isDeleted = isDeleted });
    }
}
