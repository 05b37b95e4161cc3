// Stand-in for the Unity engine, which can't run here: the frame loop a host program drives over a
// scene's root object. It is the engine's own part and has no counterpart in the Unity API.
using System;
using System.Collections;
using System.Collections.Generic;
using System.Reflection;

namespace UnityEngine
{
    public static class Host
    {
        class Pending
        {
            public MonoBehaviour owner;
            public IEnumerator routine;
            public string method;
            public GameObject target;
            public float due;
            public int frame;
        }

        static GameObject root;
        static float time;
        static int frame;
        static readonly HashSet<MonoBehaviour> started = new HashSet<MonoBehaviour>();
        static readonly List<Pending> routines = new List<Pending>();
        static readonly List<Pending> invokes = new List<Pending>();
        static readonly List<Pending> destroys = new List<Pending>();

        /// <summary>
        /// Set by Application.Quit: the host ends its loop.
        /// </summary>
        public static bool QuitRequested { get; private set; }

        /// <summary>
        /// Runs one frame: each MonoBehaviour of an active object gets Start once, then Update;
        /// coroutines resume; due Invokes run; the objects destroyed leave their parent. A root
        /// other than the last one is a new scene, and starts with nothing pending.
        /// </summary>
        public static void RunFrame(GameObject sceneRoot, float deltaTime)
        {
            if (sceneRoot != root)
            {
                root = sceneRoot;
                time = 0f;
                frame = 0;
                started.Clear();
                routines.Clear();
                invokes.Clear();
                destroys.Clear();
                QuitRequested = false;
            }
            Time.deltaTime = deltaTime;
            time += deltaTime;

            foreach (var behaviour in root.GetComponentsInChildren<MonoBehaviour>())
            {
                if (Running(behaviour) && started.Add(behaviour))
                {
                    Call(behaviour, "Start");
                }
                if (Running(behaviour))
                {
                    Call(behaviour, "Update");
                }
            }

            foreach (var pending in routines.ToArray())
            {
                if (!InScene(pending.owner.gameObject))
                {
                    routines.Remove(pending);
                }
                else if (pending.frame < frame && !(pending.routine.Current is AsyncOperation operation && !operation.isDone))
                {
                    pending.frame = frame;
                    if (!Step(pending))
                    {
                        routines.Remove(pending);
                    }
                }
            }

            foreach (var pending in invokes.ToArray())
            {
                if (!InScene(pending.owner.gameObject))
                {
                    invokes.Remove(pending);
                }
                else if (pending.frame < frame && time >= pending.due)
                {
                    invokes.Remove(pending);
                    Call(pending.owner, pending.method);
                }
            }

            foreach (var pending in destroys.ToArray())
            {
                if (time >= pending.due)
                {
                    destroys.Remove(pending);
                    pending.target.transform.parent = null;
                }
            }
            frame++;
        }

        /// <summary>
        /// Runs the coroutine to its first yield at once; it resumes on a later frame once what it
        /// yielded is done.
        /// </summary>
        internal static void StartCoroutine(MonoBehaviour owner, IEnumerator routine)
        {
            var pending = new Pending { owner = owner, routine = routine, frame = frame };
            if (Step(pending))
            {
                routines.Add(pending);
            }
        }

        internal static void Invoke(MonoBehaviour owner, string method, float t)
        {
            invokes.Add(new Pending { owner = owner, method = method, due = time + t, frame = frame });
        }

        internal static void Destroy(GameObject target, float t)
        {
            destroys.Add(new Pending { target = target, due = time + t });
        }

        internal static void Quit()
        {
            if (root != null)
            {
                foreach (var behaviour in root.GetComponentsInChildren<MonoBehaviour>())
                {
                    Call(behaviour, "OnApplicationQuit");
                }
            }
            QuitRequested = true;
        }

        static bool Running(MonoBehaviour behaviour)
        {
            return behaviour.gameObject.activeInHierarchy && InScene(behaviour.gameObject);
        }

        static bool InScene(GameObject gameObject)
        {
            var transform = gameObject.transform;
            while (transform.parent != null)
            {
                transform = transform.parent;
            }
            return transform.gameObject == root;
        }

        // As in the engine, a script's exception is logged and the frame goes on.
        static bool Step(Pending pending)
        {
            try
            {
                return pending.routine.MoveNext();
            }
            catch (Exception e)
            {
                Debug.Log(e);
                return false;
            }
        }

        static void Call(MonoBehaviour behaviour, string method)
        {
            for (var type = behaviour.GetType(); type != null; type = type.BaseType)
            {
                var found = type.GetMethod(method, BindingFlags.Instance | BindingFlags.Public | BindingFlags.NonPublic | BindingFlags.DeclaredOnly, null, Type.EmptyTypes, null);
                if (found != null)
                {
                    try
                    {
                        found.Invoke(behaviour, null);
                    }
                    catch (TargetInvocationException e)
                    {
                        Debug.Log(e.InnerException);
                    }
                    return;
                }
            }
        }
    }
}
