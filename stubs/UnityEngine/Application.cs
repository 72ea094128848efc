// Stand-in for Unity's Application class: Unity is the host that loads these scripts and can't be had here.
// It holds only the member the scripts use; persistentDataPath is the current working directory.
namespace UnityEngine
{
    using System.IO;

    public static class Application
    {
        public static string persistentDataPath
        {
            get
            {
                return Directory.GetCurrentDirectory();
            }
        }
    }
}
