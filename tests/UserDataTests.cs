/*
 * Checks that UserData writes its settings to the working folder and that a new instance reads
 * them back. A later custom category for the same number replaces the earlier name, and an
 * unreadable settings file gives empty settings instead of an exception.
 */
namespace TubeStar.Tests
{
    using System;
    using System.IO;
    using Xunit;

    /// <summary>
    /// This collection is shared with RivalSearchCacheHelperTests, so tests that change the current
    /// directory never run at the same time.
    /// </summary>
    [Collection("Working directory")]
    public class UserDataTests : InEmptyFolder
    {
        [Fact]
        public void SettingsSurviveARestart()
        {
            var user = new UserData();
            user.PromoDate = new DateTime(2027, 1, 5);
            user.Language = "fr";
            user.VideoCategoryIndex = 3;

            // A fresh instance must get these values from the saved file, not from memory.
            var restarted = new UserData();
            Assert.Equal(new DateTime(2027, 1, 5), restarted.PromoDate);
            Assert.Equal("fr", restarted.Language);
            Assert.Equal(3, restarted.VideoCategoryIndex);
        }

        [Fact]
        public void CustomCategoryIsStoredReplacedAndSurvivesARestart()
        {
            var user = new UserData();
            user.AddCustomCategory(2, "Gaming");
            user.AddCustomCategory(5, "Music");
            // Reusing number 2 checks that "Vlogs" replaces "Gaming".
            user.AddCustomCategory(2, "Vlogs");

            var restarted = new UserData();
            Assert.Equal("Vlogs", restarted.TryGetCategoryString(2));
            Assert.Equal("Music", restarted.TryGetCategoryString(5));
            // A number that was never added returns null.
            Assert.Null(restarted.TryGetCategoryString(7));
        }

        [Fact]
        public void UnreadableSettingsFileFallsBackToEmptySettings()
        {
            // Text that is not a serialized settings object makes loading fail.
            File.WriteAllText("settings.bin", "not a settings file");

            var user = new UserData();
            // A null Language shows the fallback settings are empty.
            Assert.Null(user.Language);
            Assert.Null(user.TryGetCategoryString(2));
        }
    }
}
