/*
 * Four-part version held as bytes, each 0 to 255. The default is 0.0.0.0.
 */
namespace Versioning {
    internal struct VersionNumber {
        public byte Major;
        public byte Minor;
        public byte Build;
        public byte Revision;
    }
}
