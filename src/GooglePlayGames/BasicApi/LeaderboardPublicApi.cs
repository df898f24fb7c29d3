namespace GooglePlayGames.BasicApi
{
    /// <summary>
    /// Describes time spans for leaderboard queries and loading of scores.
    /// </summary>
    public enum LeaderboardTimeSpan
    {
        /// <summary>
        /// Spans start at 1, so an unset zero value matches none of them.
        /// </summary>
        Daily = 1,
        Weekly = 2,
        AllTime = 3
    }

    /// <summary>
    /// Describes which leaderboard collection a leaderboard is in.
    /// </summary>
    public enum LeaderboardCollection
    {
        /// <summary>
        /// Starts at 1, so zero is not a valid collection.
        /// </summary>
        Public = 1,
        Social = 2
    }

    /// <summary>
    /// Where to start when loading a leaderboard.
    /// </summary>
    public enum LeaderboardStart
    {
        /// <summary>
        /// Starts at 1, so zero is not a valid start point.
        /// </summary>
        TopScores = 1,
        PlayerCentered = 2
    }
}
