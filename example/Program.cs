/*
 * Reads a command and up to two arguments, applies at most one change through the shared UserData
 * or RivalSearchCacheHelper instance, then prints the resulting values. It returns 0 for a known
 * command and prints usage and returns 1 otherwise.
 */
namespace TubeStar
{
    using System;
    using System.Globalization;

    // Does the game's part: one command a run, through the real singletons.
    public static class Program
    {
        public static int Main(string[] args)
        {
            // A missing argument gives an empty command, which matches no case and falls through
            // to usage, or a null value or name, which makes a known command only print the
            // current values.
            string command = args.Length > 0 ? args[0] : "";
            string value = args.Length > 1 ? args[1] : null;
            string name = args.Length > 2 ? args[2] : null;
            UserData user;
            switch (command)
            {
                case "language":
                case "category":
                case "promo":
                    user = UserData.Instance;
                    // The three commands share one block: for example "language" with no value
                    // changes nothing and prints all three settings.
                    if (value != null && command == "language")
                    {
                        user.Language = value;
                    }
                    else if (value != null && command == "category")
                    {
                        // A non-numeric index throws FormatException before anything is printed.
                        user.VideoCategoryIndex = int.Parse(value, CultureInfo.InvariantCulture);
                    }
                    else if (value != null)
                    {
                        // The invariant culture keeps date parsing independent of the machine's
                        // locale settings.
                        user.PromoDate = DateTime.Parse(value, CultureInfo.InvariantCulture);
                    }
                    Console.WriteLine("language: " + user.Language);
                    Console.WriteLine("category: " + user.VideoCategoryIndex);
                    // An unset PromoDate prints "promo: " with nothing after it; otherwise "s"
                    // gives the sortable yyyy-MM-ddTHH:mm:ss form.
                    Console.WriteLine("promo: " + user.PromoDate?.ToString("s", CultureInfo.InvariantCulture));
                    return 0;
                case "custom":
                    user = UserData.Instance;
                    // The key is parsed before any change, and the name is optional, so "custom 7"
                    // only looks the key up.
                    int key = int.Parse(value, CultureInfo.InvariantCulture);
                    if (name != null)
                    {
                        user.AddCustomCategory(key, name);
                    }
                    // A null result concatenates as empty text, so an unknown key 7 prints "7: ".
                    Console.WriteLine(key + ": " + user.TryGetCategoryString(key));
                    return 0;
                case "rival":
                    if (name != null)
                    {
                        // The second argument is the rival key and the third is the value cached
                        // under it.
                        RivalSearchCacheHelper.Instance.AddRivalCacheSearch(value, name);
                    }
                    Console.WriteLine(value + ": " + RivalSearchCacheHelper.Instance.TryGetRivalCacheSearch(value));
                    return 0;
            }
            Console.Error.WriteLine("usage: language [VALUE] | category [INDEX] | promo [DATE] | custom KEY [NAME] | rival KEY [VALUE]");
            return 1;
        }
    }
}
