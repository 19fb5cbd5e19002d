// Stand-in for the maker's edition constants (can't be had): the edition's name, which crash
// reports carry.
namespace EditionConstantsCS
{
    public static class EditionConstants
    {
        public const string EditionName = "Standard";
    }
}
