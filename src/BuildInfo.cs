/*
 * Holds fixed text constants that describe the build: when and where it was produced, the source
 * commit and tag, and the configuration and platform. It has no methods, so nothing here runs.
 */
namespace ClearTerminal
{
    class BuildInfo
    {
        public const string build_date = "Monday, August 22, 2016";
        public const string build_time = "2:07:18 PM";
        public const string user_name = "builduser";
        public const string machine_name = "BUILDHOST";
        public const string OS_version = "Microsoft Windows NT 6.2.9200.0";
        public const string commit_SHA1 = "ef1c996eaf5b85c8ff54b18b1fca0342a65c9813";
        public const string commit_date = "Mon Aug 22 13:59:44 2016 -0400";
        public const string tag_name = "2.0.0.15";
        public const string configuration = "Release";
        public const string platform = "AnyCPU";
    }
}
