using SQLite;

namespace DB
{
    /// <summary>The server's build ratings, kept in the database.</summary>
    public sealed class BuildRatingModel
    {
        public sealed class Rating
        {
            [PrimaryKey]
            public string featureName { get; set; }

            public double avgBuildRating { get; set; }
        }
    }
}
