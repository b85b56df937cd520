/*
 * The running side of the engine stand-in: it loads a scene built in code and runs its life cycle
 * as Unity does (Awake, Start, FixedUpdate every 0.02 s of game time, Update, coroutines, OnGUI),
 * one frame of game time at a time, and hands in the clicks and key presses of the program that
 * drives it. Not Unity.
 */
using System;
using System.Collections;
using System.Collections.Generic;
using System.Reflection;
using UnityEngine.EventSystems;

namespace UnityEngine
{
    public static class Host
    {
        class Routine
        {
            public MonoBehaviour owner;
            public IEnumerator body;
            public int frame;
        }

        static readonly List<GameObject> roots = new List<GameObject>();
        static readonly List<Routine> routines = new List<Routine>();
        static readonly Dictionary<string, MethodInfo> methods = new Dictionary<string, MethodInfo>();
        public static readonly List<string> labels = new List<string>();
        public static bool quit;
        static int frame;
        static long fixedSteps;
        static double now;
        static GameObject lastClicked;
        static float lastClickTime;
        static int clickCount;

        // Loads a scene whose fields are all set: then every active object wakes.
        public static void Load(params GameObject[] scene)
        {
            roots.Clear();
            routines.Clear();
            quit = false;
            roots.AddRange(scene);
            foreach (GameObject root in scene)
                Wake(root);
        }

        public static void Frame()
        {
            frame++;
            Time.deltaTime = 1f / Application.targetFrameRate;
            now += Time.deltaTime;
            Time.time = (float)now;
            foreach (MonoBehaviour behaviour in Running())
                if (!behaviour.started && Runs(behaviour))
                {
                    behaviour.started = true;
                    Call(behaviour, "Start");
                }
            for (; fixedSteps < (long)(now / 0.02 + 1e-6); fixedSteps++)
                Each("FixedUpdate");
            Each("Update");
            foreach (Routine routine in routines.ToArray())
                Step(routine);
            labels.Clear();
            Each("OnGUI");
            Input.keysDown.Clear();
        }

        // The key counts as pressed during the next frame.
        public static void Press(KeyCode key)
        {
            Input.keysDown.Add(key);
        }

        // The click goes to the handlers on the nearest object, the target or one above it, that has any.
        public static void Click(GameObject target)
        {
            if (!target.activeInHierarchy)
                return;
            clickCount = target == lastClicked && Time.time - lastClickTime < 0.3f ? clickCount + 1 : 1;
            lastClicked = target;
            lastClickTime = Time.time;
            PointerEventData eventData = new PointerEventData { clickCount = clickCount };
            for (Transform t = target.transform; t != null; t = t.parent)
            {
                List<Component> handlers = t.gameObject.components.FindAll(c => c is IPointerClickHandler && ((Behaviour)c).enabled);
                foreach (IPointerClickHandler handler in handlers)
                    handler.OnPointerClick(eventData);
                if (handlers.Count > 0)
                    return;
            }
        }

        internal static void StartCoroutine(MonoBehaviour owner, IEnumerator body)
        {
            Routine routine = new Routine { owner = owner, body = body, frame = -1 };
            routines.Add(routine);
            Step(routine);
        }

        // A coroutine goes on once a frame while its owner is active, and ends with it.
        static void Step(Routine routine)
        {
            if (routine.frame == frame)
                return;
            if (routine.owner != null && !InScene(routine.owner.gameObject))
            {
                routines.Remove(routine);
                return;
            }
            if (routine.owner != null && !routine.owner.gameObject.activeInHierarchy)
                return;
            CustomYieldInstruction wait = routine.body.Current as CustomYieldInstruction;
            if (wait != null && wait.keepWaiting)
                return;
            routine.frame = frame;
            if (!routine.body.MoveNext())
                routines.Remove(routine);
        }

        // Objects woken inside the running scene: those outside it, as templates are, wait until cloned into it.
        internal static void Wake(GameObject gameObject)
        {
            if (!gameObject.activeInHierarchy || !InScene(gameObject))
                return;
            foreach (MonoBehaviour behaviour in Running(gameObject))
                if (!behaviour.awoken)
                {
                    behaviour.awoken = true;
                    Call(behaviour, "Awake");
                }
        }

        static bool InScene(GameObject gameObject)
        {
            Transform t = gameObject.transform;
            while (t.parent != null)
                t = t.parent;
            return roots.Contains(t.gameObject);
        }

        static bool Runs(MonoBehaviour behaviour)
        {
            return behaviour.enabled && behaviour.gameObject.activeInHierarchy && InScene(behaviour.gameObject);
        }

        // A snapshot of the behaviours active in the hierarchy, so that scripts may change it meanwhile.
        static List<MonoBehaviour> Running(GameObject gameObject = null)
        {
            List<MonoBehaviour> found = new List<MonoBehaviour>();
            foreach (GameObject root in gameObject == null ? roots : new List<GameObject> { gameObject })
                Collect(root, found);
            return found;
        }

        static void Collect(GameObject gameObject, List<MonoBehaviour> found)
        {
            if (!gameObject.activeSelf)
                return;
            foreach (Component component in gameObject.components)
                if (component is MonoBehaviour behaviour)
                    found.Add(behaviour);
            foreach (Transform child in gameObject.transform.children.ToArray())
                Collect(child.gameObject, found);
        }

        static void Each(string method)
        {
            foreach (MonoBehaviour behaviour in Running())
                if (behaviour.started && Runs(behaviour))
                    Call(behaviour, method);
        }

        // Runs a script's message as the engine does: an exception is logged and the frame goes on.
        static void Call(MonoBehaviour behaviour, string method)
        {
            string key = behaviour.GetType().FullName + "." + method;
            MethodInfo info;
            if (!methods.TryGetValue(key, out info))
                methods[key] = info = behaviour.GetType().GetMethod(method, BindingFlags.Instance | BindingFlags.Public | BindingFlags.NonPublic, null, Type.EmptyTypes, null);
            if (info == null)
                return;
            try
            {
                info.Invoke(behaviour, BindingFlags.DoNotWrapExceptions, null, null, null);
            }
            catch (Exception e)
            {
                Debug.LogException(e);
            }
        }

        // Clones the original's object tree with its components; fields that point into the
        // original tree point into the clone.
        internal static Object Clone(Object original, Transform parent)
        {
            GameObject source = original as GameObject ?? ((Component)original).gameObject;
            Dictionary<Object, Object> map = new Dictionary<Object, Object>();
            GameObject copy = Copy(source, map);
            foreach (Object clone in map.Values)
                if (clone is Component component)
                    for (Type type = component.GetType(); type != typeof(Component); type = type.BaseType)
                        foreach (FieldInfo field in type.GetFields(BindingFlags.Instance | BindingFlags.Public | BindingFlags.NonPublic | BindingFlags.DeclaredOnly))
                            if (field.GetValue(component) is Object target && map.ContainsKey(target))
                                field.SetValue(component, map[target]);
            copy.transform.parent = parent;
            Wake(copy);
            return map[original];
        }

        static GameObject Copy(GameObject source, Dictionary<Object, Object> map)
        {
            GameObject copy = (GameObject)source.Copy();
            map[source] = copy;
            copy.components = new List<Component>();
            foreach (Component component in source.components)
            {
                Component clone = (Component)component.Copy();
                clone.gameObject = copy;
                copy.components.Add(clone);
                map[component] = clone;
            }
            copy.transform = (Transform)map[source.transform];
            copy.transform.parentTransform = null;
            copy.transform.children = new List<Transform>();
            foreach (Transform child in source.transform.children)
                Copy(child.gameObject, map).transform.parent = copy.transform;
            return copy;
        }
    }
}
