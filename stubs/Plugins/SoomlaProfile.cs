// Stand-in for the Soomla social-profile plug-in: no social network is reached; the share dialog
// prints one line with its provider and link.
using System;

namespace Soomla.Profile
{
    public sealed class Provider
    {
        public static readonly Provider FACEBOOK = new Provider("facebook");

        readonly string id;
        Provider(string id) { this.id = id; }
        public override string ToString() => id;
    }

    public static class SoomlaProfile
    {
        static bool initialized;

        public static void Initialize() => initialized = true;

        public static void UpdateStatusDialog(Provider provider, string link, string payload, object reward)
        {
            if (initialized) Console.WriteLine("share: " + provider + " " + link);
        }
    }
}
