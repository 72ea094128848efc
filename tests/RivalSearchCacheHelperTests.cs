namespace TubeStar.Tests
{
    using Xunit;

    [Collection("Working directory")]
    public class RivalSearchCacheHelperTests : InEmptyFolder
    {
        [Fact]
        public void SearchIsStoredReplacedAndSurvivesARestart()
        {
            var helper = new RivalSearchCacheHelper();
            helper.AddRivalCacheSearch("alice", "first");
            helper.AddRivalCacheSearch("bob", "other");
            helper.AddRivalCacheSearch("alice", "second");

            var restarted = new RivalSearchCacheHelper();
            Assert.Equal("second", restarted.TryGetRivalCacheSearch("alice"));
            Assert.Equal("other", restarted.TryGetRivalCacheSearch("bob"));
            Assert.Null(restarted.TryGetRivalCacheSearch("carol"));
        }
    }
}
