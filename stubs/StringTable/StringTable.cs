// Stand-in for the program's hidden string table. The real table is not part of this source;
// every lookup answers a placeholder built from the number alone, so nothing is decoded here.
namespace StringTable
{
    public static class StringTable
    {
        public static string GetString(int id) => Placeholder(id);

        public static string Get(int id) => Placeholder(id);

        public static string tD2C4JniHI(int id) => Placeholder(id);

        private static string Placeholder(int id) => "[" + id + "]";
    }
}
