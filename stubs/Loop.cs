/*
 * The stand-in's own frame loop, not Unity's API: it plays the part of Unity's player loop for the
 * scene that the host builds. Load gives each behaviour Awake, then Start; each fixed step of
 * 0.02 s runs FixedUpdate and Update of the active behaviours, then the invokes, coroutines and
 * tweens that are due, then the grid layouts.
 */
using System;
using System.Collections;
using System.Collections.Generic;
using System.Linq;
using System.Reflection;
using UnityEngine.UI;

namespace UnityEngine
{
    public static class Loop
    {
        public const float Step = 0.02f;
        // Allowance for rounding in the sum of the steps.
        const double Early = 1e-6;
        internal const BindingFlags Members = BindingFlags.Instance | BindingFlags.Public | BindingFlags.NonPublic;
        internal static readonly List<Transform> roots = new List<Transform>();
        internal static readonly List<Invocation> invokes = new List<Invocation>();
        static readonly List<Routine> routines = new List<Routine>();
        static readonly List<Tween> tweens = new List<Tween>();
        static long steps;

        public static double Now => steps * 0.02;
        public static bool Quit { get; internal set; }

        /// <summary>
        /// The objects of the scene, each before its children, in sibling order.
        /// </summary>
        public static IEnumerable<GameObject> Objects => roots.ToList().SelectMany(Tree);

        public static void Reset()
        {
            roots.Clear();
            invokes.Clear();
            routines.Clear();
            tweens.Clear();
            steps = 0;
            Quit = false;
        }

        /// <summary>
        /// Keeps the object out of the scene as an asset for Instantiate to copy, as a prefab is.
        /// </summary>
        public static void MakePrefab(GameObject prefab) => prefab.transform.Detach();

        /// <summary>
        /// Gives each behaviour of an active object Awake, then Start, once.
        /// </summary>
        public static void Load()
        {
            var behaviours = Behaviours().Where(b => b.gameObject.activeInHierarchy).ToList();
            foreach (var b in behaviours.Where(b => !b.awoken))
            {
                b.awoken = true;
                b.Send("Awake");
            }
            foreach (var b in behaviours.Where(b => !b.started && b.enabled))
            {
                b.started = true;
                b.Send("Start");
            }
        }

        /// <summary>
        /// Runs the game for that many seconds, or until Application.Quit.
        /// </summary>
        public static void Run(float seconds)
        {
            for (var n = Math.Round(seconds / Step); n > 0 && !Quit; n--)
                Tick();
        }

        static void Tick()
        {
            steps++;
            Load();
            foreach (var b in Behaviours().Where(b => b.isActiveAndEnabled).ToList())
                b.Send("FixedUpdate");
            foreach (var b in Behaviours().Where(b => b.isActiveAndEnabled).ToList())
                b.Send("Update");
            foreach (var call in invokes.Where(Due).OrderBy(i => i.Due).ToList())
            {
                // An earlier call of this step may have cancelled it.
                if (!invokes.Contains(call)) continue;
                var live = call.Target.gameObject.InScene;
                if (call.Repeat > 0 && live) call.Due += call.Repeat;
                else invokes.Remove(call);
                if (live && !call.Target.Send(call.Method))
                    Debug.Log($"Trying to Invoke method: {call.Target.GetType().Name}.{call.Method} couldn't be called.");
            }
            foreach (var routine in routines.Where(Due).ToList())
            {
                routines.Remove(routine);
                if (routine.Owner.gameObject.InScene) Resume(routine);
            }
            foreach (var tween in tweens.Where(Due).ToList())
            {
                var part = tween.Time > 0 ? Math.Min(1, (Now + Early - tween.Due) / tween.Time) : 1;
                var live = tween.Target.InScene;
                if (live) tween.Apply((float)part);
                if (part >= 1 || !live) tweens.Remove(tween);
            }
            foreach (var grid in Objects.SelectMany(g => g.GetComponents<GridLayoutGroup>()).Where(g => g.isActiveAndEnabled))
                grid.Layout();
        }

        internal static void Schedule(MonoBehaviour target, string method, float time, float repeat) =>
            invokes.Add(new Invocation { Target = target, Method = method, Due = Now + time, Repeat = repeat });

        /// <summary>
        /// Runs the coroutine up to its next yield and keeps it until that wait is over.
        /// </summary>
        internal static void Resume(Routine routine)
        {
            if (!routine.Body.MoveNext()) return;
            routine.Due = Now + (routine.Body.Current is WaitForSeconds wait ? wait.seconds : Step);
            routines.Add(routine);
        }

        /// <summary>
        /// Calls apply with the share of the time passed, from 0 to 1, on each step from the delay on.
        /// </summary>
        internal static void Animate(GameObject target, float delay, float time, Action<float> apply) =>
            tweens.Add(new Tween { Target = target, Due = Now + delay, Time = time, Apply = apply });

        static IEnumerable<MonoBehaviour> Behaviours() => Objects.SelectMany(g => g.GetComponents<MonoBehaviour>());

        /// <summary>
        /// The object of t and all below it, each before its children, in sibling order.
        /// </summary>
        public static IEnumerable<GameObject> Tree(Transform t) => new[] { t.gameObject }.Concat(t.Cast<Transform>().SelectMany(Tree));

        static bool Due(Timed timed) => timed.Due <= Now + Early;

        internal class Timed
        {
            public double Due;
        }

        internal class Invocation : Timed
        {
            public MonoBehaviour Target;
            public string Method;
            public float Repeat;
        }

        internal class Routine : Timed
        {
            public readonly MonoBehaviour Owner;
            public readonly IEnumerator Body;

            public Routine(MonoBehaviour owner, IEnumerator body)
            {
                Owner = owner;
                Body = body;
            }
        }

        class Tween : Timed
        {
            public GameObject Target;
            public float Time;
            public Action<float> Apply;
        }
    }
}
