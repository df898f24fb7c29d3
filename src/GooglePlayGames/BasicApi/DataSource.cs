namespace GooglePlayGames.BasicApi
{
    /// <summary>
    /// Source for loading data (achievements, leaderboards, events, etc).
    /// </summary>
    public enum DataSource
    {
        /// <summary>
        /// Zero is ReadCacheOrNetwork, so an unset DataSource allows cached data.
        /// </summary>
        ReadCacheOrNetwork = 0,
        ReadNetworkOnly = 1
    }
}
