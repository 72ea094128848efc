/*
 * Checks that RivalSearchCacheHelper saves searches to the working folder so a second instance
 * reads them back. A later add for the same key replaces the earlier value, and a cache file dated
 * eight days back yields none of its old entries.
 */
namespace TubeStar.Tests
{
    using System;
    using System.Collections.Generic;
    using System.IO;
    using System.Runtime.Serialization.Formatters.Binary;
    using Xunit;

    /// <summary>
    /// The shared collection name keeps xUnit from running these tests alongside UserDataTests,
    /// since both change the process-wide current directory.
    /// </summary>
    [Collection("Working directory")]
    public class RivalSearchCacheHelperTests : InEmptyFolder
    {
        [Fact]
        public void SearchIsStoredReplacedAndSurvivesARestart()
        {
            var helper = new RivalSearchCacheHelper();
            helper.AddRivalCacheSearch("alice", "first");
            helper.AddRivalCacheSearch("bob", "other");
            // Adding "alice" again checks replacement rather than a duplicate entry.
            helper.AddRivalCacheSearch("alice", "second");

            // A new instance can only answer from what the first one wrote to disk.
            var restarted = new RivalSearchCacheHelper();
            Assert.Equal("second", restarted.TryGetRivalCacheSearch("alice"));
            Assert.Equal("other", restarted.TryGetRivalCacheSearch("bob"));
            Assert.Null(restarted.TryGetRivalCacheSearch("carol"));
        }

        [Fact]
        public void ExpiredCacheEmptiesAndStartsANewWeek()
        {
            // Eight days back is past the week that the test name refers to.
            var old = new RivalSearchCache { CacheTime = DateTime.Now.AddDays(-8) };
            old.SearchCache = new List<RivalKeyPair> { new RivalKeyPair { Key = "old", Value = "stale" } };
            // Writes the cache file in the empty working folder, so the helper's constructor finds
            // it.
            using (FileStream file = File.Create("rivalcache.bin"))
            {
                new BinaryFormatter().Serialize(file, old);
            }

            var helper = new RivalSearchCacheHelper();
            // The stale entry must be gone, yet new adds must still work afterwards.
            Assert.Null(helper.TryGetRivalCacheSearch("old"));
            helper.AddRivalCacheSearch("new", "fresh");
            Assert.Equal("fresh", helper.TryGetRivalCacheSearch("new"));
        }
    }
}
