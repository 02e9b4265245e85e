// Stand-in for the Util.Noise plug-in: real three-dimensional Perlin gradient noise, scaled to
// 0..1, written here from the algorithm.
using System;
using System.Linq;

namespace Util
{
    /// <summary>
    /// Hashes the point's eight surrounding cube corners via a fixed-seed permutation, blends their
    /// gradients with a quintic fade, and maps the sum into 0..1.
    /// </summary>
    public static class Noise
    {
        static readonly int[] perm = Enumerable.Range(0, 256).OrderBy(new Random(1).Next).ToArray();

        static int Hash(int x, int y, int z) => perm[(perm[(perm[x & 255] + y) & 255] + z) & 255];

        static float Fade(float t) => t * t * t * (t * (t * 6 - 15) + 10);

        static float Lerp(float a, float b, float t) => a + (b - a) * t;

        // One of twelve edge directions of a cube, picked by the hash.
        static float Gradient(int hash, float x, float y, float z)
        {
            int h = hash % 12;
            float u = h < 8 ? x : y, v = h < 4 ? y : z;
            return ((h & 1) == 0 ? u : -u) + ((h & 2) == 0 ? v : -v);
        }

        public static float GetNoise(double x, double y, double z)
        {
            int X = (int)Math.Floor(x), Y = (int)Math.Floor(y), Z = (int)Math.Floor(z);
            float fx = (float)(x - X), fy = (float)(y - Y), fz = (float)(z - Z);
            float u = Fade(fx), v = Fade(fy), w = Fade(fz);
            float Corner(int i, int j, int k) => Gradient(Hash(X + i, Y + j, Z + k), fx - i, fy - j, fz - k);
            float value = Lerp(
                Lerp(Lerp(Corner(0, 0, 0), Corner(1, 0, 0), u), Lerp(Corner(0, 1, 0), Corner(1, 1, 0), u), v),
                Lerp(Lerp(Corner(0, 0, 1), Corner(1, 0, 1), u), Lerp(Corner(0, 1, 1), Corner(1, 1, 1), u), v), w);
            return Math.Clamp((value + 1) / 2, 0, 1);
        }
    }
}
