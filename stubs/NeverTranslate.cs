// Stand-in for the maker's translation-marking library (can't be had): marks a string as not
// for translation and returns it unchanged.
namespace NeverTranslateNS
{
    public static class NeverTranslateClass
    {
        public static string NeverTranslate(this string text)
        {
            return text;
        }
    }
}
