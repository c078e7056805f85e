/*
 * Stand-in for Unity's engine services that the game's scripts call: Random, Time, Input, Screen,
 * Debug, Cursor, Application and the coroutine waits. There is no screen, mouse or speaker here:
 * the log, the cursor and quitting each write one line to the output. Not Unity's code.
 */
using System;

namespace UnityEngine
{
    public static class Random
    {
        static System.Random random = new System.Random();

        /// <summary>
        /// Seeds the generator so that a run can be repeated.
        /// </summary>
        public static void InitState(int seed) => random = new System.Random(seed);

        /// <summary>
        /// An int from min up to max, max left out.
        /// </summary>
        public static int Range(int min, int max) => random.Next(min, max);

        /// <summary>
        /// A float from min up to max, both included.
        /// </summary>
        public static float Range(float min, float max) => min + (float)random.NextDouble() * (max - min);

        public static Quaternion rotation => Quaternion.Euler(new Vector3(Range(0f, 360f), Range(0f, 360f), Range(0f, 360f)));
    }

    public static class Time
    {
        /// <summary>
        /// Each frame of the loop is one fixed step.
        /// </summary>
        public static float deltaTime => Loop.Step;
    }

    /// <summary>
    /// No keyboard or mouse reaches the game here: the host's typed commands stand for them.
    /// </summary>
    public static class Input
    {
        public static string inputString => string.Empty;
        public static Vector3 mousePosition => Vector3.zero;
    }

    public static class Screen
    {
        public static int height => 768;
    }

    public static class Debug
    {
        public static void Log(object message) => Console.WriteLine($"log: {message}");
    }

    public enum CursorMode { Auto }

    public static class Cursor
    {
        public static bool visible { get; set; } = true;

        public static void SetCursor(Texture2D texture, Vector2 hotspot, CursorMode cursorMode) =>
            Console.WriteLine($"cursor: {(texture == null ? "default" : texture.name)}");
    }

    public static class Application
    {
        /// <summary>
        /// Ends the loop.
        /// </summary>
        public static void Quit()
        {
            Console.WriteLine("quit");
            Loop.Quit = true;
        }
    }

    public class WaitForSeconds
    {
        internal readonly float seconds;

        public WaitForSeconds(float seconds) => this.seconds = seconds;
    }

    /// <summary>
    /// Time is not scaled here, so real time and game time are one.
    /// </summary>
    public class WaitForSecondsRealtime : WaitForSeconds
    {
        public WaitForSecondsRealtime(float time) : base(time) { }
    }

    public class WaitForFixedUpdate { }
}
