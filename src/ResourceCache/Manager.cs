/*
 * Keeps a process-wide cache of disposable resources such as bitmaps, in a Hashtable keyed by
 * strings built with combine_key. Every read and write runs under one lock object. GetBitmap looks
 * up, loads and stores a missing bitmap inside that same lock, which works because a thread may
 * re-enter a C# lock it already holds. Entries are replaced through SetValue and dropped by exact
 * key, by key prefix, or all at once.
 */
using System;
using System.Collections.Generic;
using System.Collections;
using System.Drawing;
using Obremex.LuckyDraw.Const;
using Obremex.LuckyDraw.UI;
using Obremex.CommonLib.Image;

namespace Obremex.LuckyDraw.ResourceCache
{
    public static class Manager
    {
        static Hashtable htEntity = new Hashtable();

        static object _lock = new object();

        public static bool Init()
        {
            return true;
        }

        /// <summary>
        /// Example: type "Button", name "Start" gives "Button_Start".
        /// </summary>
        public static string combine_key(string type, string name)
        {
            return type + "_" + name;
        }

        public static void SetValue(string key, IDisposable value)
        {
            Entity entity = Entity.CreateInstance(value);

            lock (_lock)
            {
                // Replacing an existing key disposes the old resource before the new entry takes
                // its place, so a bitmap handed out earlier under that key must not be used
                // afterwards.
                if (!htEntity.ContainsKey(key))
                {
                    htEntity.Add(key, entity);
                }
                else
                {
                    Entity oldValue = htEntity[key] as Entity;
                    oldValue.Dispose();
                    htEntity[key] = entity;
                }
            }
        }

        public static T GetValue<T>(string key)
        {
            lock (_lock)
            {
                if (htEntity.ContainsKey(key))
                {
                    Entity entity = htEntity[key] as Entity;
                    // An entry flagged for disposal has its resource disposed here, and the lookup
                    // falls through to default, which is null for a Bitmap.
                    if (entity.IsShouldBeDispose)
                    {
                        entity.Dispose();
                    }
                    else
                    {
                        return (T)entity._Resource;
                    }
                }
            }
            return default(T);
        }

        public static Bitmap GetBitmap(string key, string filepath)
        {
            // The lookup and the store are one step under _lock, so two callers missing the same key
            // do not each build a bitmap and dispose the other's.
            lock (_lock)
            {
                Bitmap bmp = GetValue<Bitmap>(key);
                if (bmp == null)
                {
                    // On a miss the file is loaded through the UI controller and resized with
                    // ImageHelper.Zoom, passing 0 and the default button height. The result is
                    // copied into a new Bitmap so that the zoomed image and the loaded source can
                    // both be disposed.
                    Bitmap tBmp = (Bitmap)LuckyDraw.UI.Manager.Instance.Controller.CreateBitmap(filepath);
                    using (Image zoom = ImageHelper.Zoom(tBmp, 0, Default.Layout.ButtonHeight)) bmp = new System.Drawing.Bitmap(zoom);
                    tBmp.Dispose();
                    SetValue(key, bmp);
                }

                return bmp;
            }
        }

        public static void Clear()
        {
            lock (_lock)
            {
                foreach (DictionaryEntry kv in htEntity)
                {
                    Entity entity = kv.Value as Entity;
                    entity.DoShouldBeDispose();
                }
                htEntity.Clear();
            }
        }

        public static void Remove(string usage)
        {
            lock (_lock)
            {
                List<string> removes = new List<string>();
                foreach (DictionaryEntry kv in htEntity)
                {
                    string key = kv.Key.ToString();
                    // Matching is by prefix, so usage "Button" removes "Button_Start" and also any
                    // other key starting with those letters.
                    if (key.StartsWith(usage))
                    {
                        Entity entity = kv.Value as Entity;
                        if (entity != null)
                        {
                            entity.DoShouldBeDispose();
                            removes.Add(key);
                        }
                    }
                }

                // Keys are removed in a second loop because a Hashtable cannot change while it is
                // being enumerated.
                foreach (string key in removes)
                {
                    htEntity.Remove(key);
                }
            }
        }

        public static void RemoveOne(string key)
        {
            lock (_lock)
            {
                htEntity.Remove(key);
            }
        }
    }
}
