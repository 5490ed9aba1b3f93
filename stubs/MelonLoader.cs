// Stand-in for MelonLoader, the mod loader.
using System;

namespace MelonLoader
{
    public abstract class MelonMod
    {
        /// <summary>
        /// Nothing here calls this; the example calls it itself.
        /// </summary>
        public virtual void OnInitializeMelon() { }
        public virtual void OnUpdate() { }
    }

    [AttributeUsage(AttributeTargets.Assembly)]
    public class MelonInfoAttribute : Attribute
    {
        public Type SystemType;
        public string Name, Version, Author;

        public MelonInfoAttribute(Type type, string name, string version, string author)
        {
            SystemType = type; Name = name; Version = version; Author = author;
        }
    }
}
