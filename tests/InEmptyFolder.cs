namespace TubeStar.Tests
{
    using System;
    using System.IO;

    // Runs each test in a new empty folder, which the Unity stand-in gives as persistentDataPath.
    public abstract class InEmptyFolder : IDisposable
    {
        readonly string _previous = Directory.GetCurrentDirectory();
        readonly string _folder = Directory.CreateTempSubdirectory().FullName;

        protected InEmptyFolder()
        {
            Directory.SetCurrentDirectory(_folder);
        }

        public void Dispose()
        {
            Directory.SetCurrentDirectory(_previous);
            Directory.Delete(_folder, true);
        }
    }
}
