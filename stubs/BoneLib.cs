// Stand-in for BoneLib, the game's modding library.
using System;
using System.Collections.Generic;
using BoneLib.BoneMenu.Elements;
using UnityEngine;

namespace BoneLib
{
    public static class Player { public static SLZ.Rig.RigManager rigManager; }
}

namespace BoneLib.BoneMenu
{
    public static class MenuManager
    {
        // By name: a bool element takes true or false, an int element a number, a function element runs.
        public static readonly Dictionary<string, Action<string>> Elements = new Dictionary<string, Action<string>>();

        public static MenuCategory CreateCategory(string name, Color color) => new MenuCategory();
    }
}

namespace BoneLib.BoneMenu.Elements
{
    public class MenuCategory
    {
        public SubPanelElement CreateSubPanel(string name, Color color) => new SubPanelElement();
    }

    public class SubPanelElement
    {
        public void CreateBoolElement(string name, Color color, bool value, Action<bool> callback) => MenuManager.Elements[name] = s => callback(bool.Parse(s));

        public IntElement CreateIntElement(string name, Color color, int value, int step, int min, int max, Action<int> callback)
        {
            IntElement element = new IntElement { value = value, min = min, max = max, callback = callback };
            // A menu command sets any number at once, clamped to min..max. BoneLib's menu moves an
            // int element only by its step.
            MenuManager.Elements[name] = s => element.SetValue(int.Parse(s));
            return element;
        }

        public void CreateFunctionElement(string name, Color color, Action callback) => MenuManager.Elements[name] = s => callback();
    }

    public class IntElement
    {
        internal int value, min, max;
        internal Action<int> callback;

        public int GetValue() => value;

        public void SetValue(int v) => callback(value = Math.Max(min, Math.Min(max, v)));
    }
}
