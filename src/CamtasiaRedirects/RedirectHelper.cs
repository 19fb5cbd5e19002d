using System;

namespace CamtasiaRedirects
{
    public static class RedirectHelper
    {
        /// <summary>
        /// Stand-in base address under a reserved documentation domain: the real redirect server
        /// can't be had.
        /// </summary>
        private const string RedirectBaseAddress = "https://redirect.example.com/?target=";

        /// <summary>
        /// Forms the redirect address for a URL target, one of the constants in <see cref="CamtasiaURLTargets"/>.
        /// </summary>
        public static Uri FormRedirectUri(string target)
        {
            return new Uri(RedirectBaseAddress + Uri.EscapeDataString(target));
        }
    }
}
