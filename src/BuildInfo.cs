/*
 * Registers the BoneWheel class with MelonLoader, using the name, version and author constants
 * below.
 */
using MelonLoader;

[assembly: MelonInfo(typeof(BoneWheel.BoneWheel), BoneWheel.BuildInfo.Name, BoneWheel.BuildInfo.Version, BoneWheel.BuildInfo.Author)]

namespace BoneWheel
{
    public static class BuildInfo
    {
        public const string Name = "BoneWheel";
        public const string Author = "Alex Doe";
        public const string Version = "1.0.0";
    }
}
