/*
 * Holds constant string keys named for tip, notice open and URL, resource URL, version, minimum
 * version, address and resource record values.
 */
using System;

namespace AppStart.Version
{
    public class VersionConst
    {
        public const string KEY_TIP     = "tip";
        public const string KEY_NC_OPEN = "ncopen";
        public const string KEY_RES_URL = "url";
        public const string KEY_NC_URL  = "notice";
        public const string KEY_VERSION = "version";
        public const string KEY_MINVERSION = "minversion";
        public const string KEY_ADDR    = "address";
        public const string KEY_RES_RECORD = "resource";

    }

}
