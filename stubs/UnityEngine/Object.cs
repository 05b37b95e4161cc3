// Stand-in for the Unity engine, which can't run here: the base of every engine object, with
// Instantiate and Destroy as the game's scripts use them.
using System;
using System.Collections;
using System.Collections.Generic;
using System.Reflection;

namespace UnityEngine
{
    public class Object
    {
        public virtual string name { get; set; }

        /// <summary>
        /// The original is cast to GameObject, so passing a component throws here. Unity instead
        /// copies that component's GameObject and returns the copied component.
        /// </summary>
        public static T Instantiate<T>(T original) where T : Object
        {
            var map = new Dictionary<Object, Object>();
            var copies = new List<KeyValuePair<Component, Component>>();
            var copy = CopyTree((GameObject)(Object)original, map, copies);
            copy.name = original.name + "(Clone)";
            // As the engine does, public fields are copied and those that point into the copied
            // tree point at the copies; private fields keep their initial values.
            foreach (var pair in copies)
            {
                foreach (var field in pair.Key.GetType().GetFields(BindingFlags.Public | BindingFlags.Instance))
                {
                    field.SetValue(pair.Value, Remap(field.GetValue(pair.Key), map));
                }
            }
            return (T)(Object)copy;
        }

        /// <summary>
        /// Position and rotation are ignored here, while Unity places the copy at them.
        /// </summary>
        public static T Instantiate<T>(T original, Vector3 position, Quaternion rotation) where T : Object
        {
            return Instantiate(original);
        }

        public static void Destroy(Object obj)
        {
            Destroy(obj, 0f);
        }

        /// <summary>
        /// Only GameObjects can be destroyed here, while Unity also destroys a single component.
        /// </summary>
        public static void Destroy(Object obj, float t)
        {
            Host.Destroy((GameObject)obj, t);
        }

        static GameObject CopyTree(GameObject original, Dictionary<Object, Object> map, List<KeyValuePair<Component, Component>> copies)
        {
            var copy = new GameObject(original.name);
            copy.SetActive(original.activeSelf);
            var from = (RectTransform)original.transform;
            var to = (RectTransform)copy.transform;
            to.anchoredPosition3D = from.anchoredPosition3D;
            to.sizeDelta = from.sizeDelta;
            to.localScale = from.localScale;
            map[original] = copy;
            map[from] = to;
            for (int i = 1; i < original.components.Count; i++)
            {
                var component = (Component)Activator.CreateInstance(original.components[i].GetType());
                copy.Attach(component);
                map[original.components[i]] = component;
                copies.Add(new KeyValuePair<Component, Component>(original.components[i], component));
            }
            foreach (var child in original.transform.children)
            {
                CopyTree(child.gameObject, map, copies).transform.parent = to;
            }
            return copy;
        }

        static object Remap(object value, Dictionary<Object, Object> map)
        {
            if (value is Object obj)
            {
                return map.TryGetValue(obj, out var copy) ? copy : obj;
            }
            if (value is Array array)
            {
                var copy = (Array)array.Clone();
                for (int i = 0; i < array.Length; i++)
                {
                    copy.SetValue(Remap(array.GetValue(i), map), i);
                }
                return copy;
            }
            if (value is IList list && value.GetType().IsGenericType)
            {
                var copy = (IList)Activator.CreateInstance(value.GetType());
                foreach (var item in list)
                {
                    copy.Add(Remap(item, map));
                }
                return copy;
            }
            return value;
        }
    }
}
