// Stand-in for the rest of the Unity engine that the game's scripts call: time, logging,
// application and screen facts, quality and render settings, audio, camera, animator, sprites,
// textures (a real PNG of the blank screen), a plain rigidbody and box colliders, coroutine yields
// and inspector attributes. No rendering, no physics solver.
using System;
using System.Collections.Generic;
using System.IO;
using System.IO.Compression;

namespace UnityEngine
{
    public static class Time
    {
        internal static double elapsed;

        public static float deltaTime { get; internal set; }

        public static float time
        {
            get { return (float)elapsed; }
        }
    }

    public static class Debug
    {
        public static void Log(object message)
        {
            Console.WriteLine(message);
        }

        public static void LogError(object message)
        {
            Console.WriteLine("Error: " + message);
        }
    }

    public enum NetworkReachability
    {
        NotReachable,
        ReachableViaCarrierDataNetwork,
        ReachableViaLocalAreaNetwork
    }

    public static class Application
    {
        /// <summary>From the PERSISTENT_DATA_PATH environment variable when set, else a folder under the home.</summary>
        public static string persistentDataPath
        {
            get
            {
                string path = Environment.GetEnvironmentVariable("PERSISTENT_DATA_PATH");
                if (string.IsNullOrEmpty(path))
                {
                    path = Path.Combine(Environment.GetFolderPath(Environment.SpecialFolder.UserProfile), ".local", "share", "unity-standin");
                }
                Directory.CreateDirectory(path);
                return path;
            }
        }

        /// <summary>The stand-in plays the game as a device build does.</summary>
        public static bool isEditor
        {
            get { return false; }
        }

        /// <summary>Settable on the stand-in, so a run can go offline.</summary>
        public static NetworkReachability internetReachability { get; set; } = NetworkReachability.ReachableViaLocalAreaNetwork;
    }

    public static class Screen
    {
        /// <summary>
        /// Screen size is fixed at 720 by 1280 in this stub; Unity reports the actual screen or
        /// window.
        /// </summary>
        public static int width
        {
            get { return 720; }
        }

        public static int height
        {
            get { return 1280; }
        }
    }

    public static class QualitySettings
    {
        private static int level;

        public static int antiAliasing { get; set; }

        public static void SetQualityLevel(int index)
        {
            // The index is only stored and changes no other setting here; Unity applies the
            // settings of that quality level.
            level = index;
        }

        public static int GetQualityLevel()
        {
            return level;
        }
    }

    public static class RenderSettings
    {
        public static Color fogColor { get; set; } = Color.gray;
    }

    public static class AudioListener
    {
        public static bool pause { get; set; }

        public static float volume { get; set; } = 1f;
    }

    public class AudioClip : Object
    {
        /// <summary>Stand-in-only: a blank clip with a name.</summary>
        public AudioClip(string name)
        {
            this.name = name;
        }
    }

    public class AudioSource : Behaviour
    {
        /// <summary>Stand-in-only: every clip played, in order, so a run can see the sound.</summary>
        public readonly List<AudioClip> played = new List<AudioClip>();

        public void PlayOneShot(AudioClip clip)
        {
            played.Add(clip);
        }
    }

    public class Camera : Behaviour
    {
        public static Camera main
        {
            get
            {
                // This stub returns the first enabled camera it finds, whatever its tag; Unity's
                // Camera.main is the first enabled camera tagged MainCamera.
                Camera[] cameras = FindObjectsOfType<Camera>();
                foreach (Camera camera in cameras)
                {
                    if (camera.enabled)
                    {
                        return camera;
                    }
                }
                return null;
            }
        }
    }

    public class Animator : Behaviour
    {
        /// <summary>Stand-in-only: the state last played.</summary>
        public string state { get; private set; }

        public void Play(string stateName)
        {
            state = stateName;
        }
    }

    public class Sprite : Object
    {
    }

    public class Material : Object
    {
        public Color color = Color.white;
    }

    public class SpriteRenderer : Behaviour
    {
        private Material ownMaterial;

        public Sprite sprite;

        /// <summary>This renderer's own copy of its material.</summary>
        public Material material
        {
            get
            {
                // A fresh white Material is made on first use in this stub, not a copy of the
                // renderer's shared material as in Unity, so it always starts white.
                if (ownMaterial == null)
                {
                    ownMaterial = new Material();
                }
                return ownMaterial;
            }
        }
    }

    public enum TextureFormat
    {
        RGB24
    }

    public class Texture2D : Object
    {
        private readonly int width;
        private readonly int height;
        private readonly byte[] pixels;

        public Texture2D(int width, int height, TextureFormat textureFormat, bool mipChain)
        {
            this.width = width;
            this.height = height;
            pixels = new byte[width * height * 3];
        }

        /// <summary>The stand-in renders nothing, so the screen it reads is blank (black).</summary>
        public void ReadPixels(Rect source, int destX, int destY)
        {
            Array.Clear(pixels, 0, pixels.Length);
        }

        /// <summary>
        /// Empty in this stub; Unity uploads the pixel changes to the GPU texture here.
        /// </summary>
        public void Apply()
        {
        }

        public byte[] EncodeToPNG()
        {
            MemoryStream raw = new MemoryStream();
            using (ZLibStream zlib = new ZLibStream(raw, CompressionLevel.Fastest, true))
            {
                for (int y = 0; y < height; y++)
                {
                    zlib.WriteByte(0);
                    zlib.Write(pixels, y * width * 3, width * 3);
                }
            }
            MemoryStream png = new MemoryStream();
            png.Write(new byte[] { 137, 80, 78, 71, 13, 10, 26, 10 }, 0, 8);
            byte[] header = new byte[13];
            BigEndian(header, 0, width);
            BigEndian(header, 4, height);
            header[8] = 8;
            header[9] = 2;
            Chunk(png, "IHDR", header);
            Chunk(png, "IDAT", raw.ToArray());
            Chunk(png, "IEND", new byte[0]);
            return png.ToArray();
        }

        private static void BigEndian(byte[] buffer, int offset, int value)
        {
            buffer[offset] = (byte)(value >> 24);
            buffer[offset + 1] = (byte)(value >> 16);
            buffer[offset + 2] = (byte)(value >> 8);
            buffer[offset + 3] = (byte)value;
        }

        private static void Chunk(Stream png, string type, byte[] data)
        {
            byte[] chunk = new byte[data.Length + 12];
            BigEndian(chunk, 0, data.Length);
            for (int i = 0; i < 4; i++)
            {
                chunk[4 + i] = (byte)type[i];
            }
            Array.Copy(data, 0, chunk, 8, data.Length);
            uint crc = 0xFFFFFFFF;
            for (int i = 4; i < chunk.Length - 4; i++)
            {
                crc ^= chunk[i];
                for (int k = 0; k < 8; k++)
                {
                    crc = (crc & 1) != 0 ? (crc >> 1) ^ 0xEDB88320 : crc >> 1;
                }
            }
            BigEndian(chunk, chunk.Length - 4, (int)~crc);
            png.Write(chunk, 0, chunk.Length);
        }
    }

    public class Rigidbody : Component
    {
        public Vector3 velocity;

        /// <summary>Applies the force to a body of mass 1 over one 0.02 s physics step; the body moves on later frames.</summary>
        public void AddForce(Vector3 force)
        {
            velocity += force * 0.02f;
        }
    }

    public class Collider : Component
    {
        public bool enabled = true;
        public bool isTrigger;
    }

    /// <summary>A box of the given size centred on its transform's position.</summary>
    public class BoxCollider : Collider
    {
        public Vector3 size = Vector3.one;
    }

    public struct ContactPoint
    {
        public Vector3 point;
    }

    public class Collision
    {
        public GameObject gameObject;
        public ContactPoint[] contacts;
    }

    public class CanvasGroup : Behaviour
    {
        public float alpha = 1f;
    }

    public class YieldInstruction
    {
    }

    public sealed class Coroutine : YieldInstruction
    {
    }

    public sealed class WaitForSeconds : YieldInstruction
    {
        internal readonly float seconds;

        public WaitForSeconds(float seconds)
        {
            this.seconds = seconds;
        }
    }

    public sealed class WaitForEndOfFrame : YieldInstruction
    {
    }

    [AttributeUsage(AttributeTargets.Field)]
    public class TooltipAttribute : Attribute
    {
        public TooltipAttribute(string tooltip)
        {
        }
    }

    [AttributeUsage(AttributeTargets.Field, AllowMultiple = true)]
    public class HeaderAttribute : Attribute
    {
        public HeaderAttribute(string header)
        {
        }
    }
}
