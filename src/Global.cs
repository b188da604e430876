/*
 * Program-wide objects: the log that DASLWrapper and the windows write to.
 */
using HP.Mobile.Shared;

namespace BiosSettings
{
    public static class Global
    {
        public static readonly Logger log = new Logger();
    }
}
