// Stand-in for Unity's value types, random numbers, player preferences and inspector attributes.
using System;
using System.Collections.Generic;
using System.IO;
using System.Linq;

namespace UnityEngine
{
    public record struct Vector3(float x, float y, float z);

    public record struct Vector3Int(int x, int y, int z)
    {
        public static Vector3Int zero => default;

        public static Vector3Int operator +(Vector3Int a, Vector3Int b)
        {
            return new Vector3Int(a.x + b.x, a.y + b.y, a.z + b.z);
        }
    }

    public record struct Color(float r, float g, float b);

    public struct Matrix4x4
    {
        /// <summary>
        /// This is only the default value of an empty struct, not a matrix with ones on its
        /// diagonal as in Unity.
        /// </summary>
        public static readonly Matrix4x4 identity;
    }

    public static class Random
    {
        private static readonly System.Random Generator = new System.Random();

        public static int Range(int minInclusive, int maxExclusive)
        {
            return Generator.Next(minInclusive, maxExclusive);
        }
    }

    // Kept as key=value lines in a file, so that they outlive the program
    public static class PlayerPrefs
    {
        public static string FilePath = Path.Combine(Environment.GetFolderPath(Environment.SpecialFolder.UserProfile), ".crypt-playerprefs");

        public static int GetInt(string key)
        {
            return Read().TryGetValue(key, out var value) ? value : 0;
        }

        public static void SetInt(string key, int value)
        {
            // Every set writes the file at once, while Unity writes its preferences on Save or on
            // quit.
            var prefs = Read();
            prefs[key] = value;
            File.WriteAllLines(FilePath, prefs.Select(p => p.Key + "=" + p.Value));
        }

        private static Dictionary<string, int> Read()
        {
            if (!File.Exists(FilePath)) return new Dictionary<string, int>();
            return File.ReadAllLines(FilePath).Select(l => l.Split('=')).ToDictionary(p => p[0], p => int.Parse(p[1]));
        }
    }

    public class HeaderAttribute : Attribute
    {
        public HeaderAttribute(string header)
        {
        }
    }

    public class SpaceAttribute : Attribute
    {
        public SpaceAttribute(float height)
        {
        }
    }

    public class SerializeField : Attribute
    {
    }
}
