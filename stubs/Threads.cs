// Stand-in for the thread and cache helpers of Obremex.CommonLib.App (maker's library, not available).
using System;
using System.Collections.Generic;
using System.Threading;

namespace Obremex.CommonLib.App
{
    // Returning false ends the calling thread's work for that callback.
    public delegate bool ExecuteCallbackFunction(object param);

    public class SmartCache<T>
    {
        private readonly object sync = new object();
        private readonly List<KeyValuePair<string, T>> items = new List<KeyValuePair<string, T>>();

        // Adds at the end of the queue; an entry with the same key is dropped first.
        public void Enqueue(string key, T value)
        {
            lock (sync)
            {
                int index = IndexOf(key);
                if (index >= 0)
                {
                    items.RemoveAt(index);
                }
                items.Add(new KeyValuePair<string, T>(key, value));
            }
        }

        // Removes and returns up to count entries from the front.
        public List<T> Dequeue(int count)
        {
            List<T> result = new List<T>();
            lock (sync)
            {
                int n = Math.Min(count, items.Count);
                for (int i = 0; i < n; i++)
                {
                    result.Add(items[i].Value);
                }
                items.RemoveRange(0, n);
            }
            return result;
        }

        public bool IsInCache(string key)
        {
            lock (sync)
            {
                return IndexOf(key) >= 0;
            }
        }

        public T GetValue(string key)
        {
            lock (sync)
            {
                int index = IndexOf(key);
                return index >= 0 ? items[index].Value : default(T);
            }
        }

        // Replaces the value of key in place, or adds it at the end.
        public void SetValue(string key, T value)
        {
            lock (sync)
            {
                int index = IndexOf(key);
                if (index >= 0)
                {
                    items[index] = new KeyValuePair<string, T>(key, value);
                }
                else
                {
                    items.Add(new KeyValuePair<string, T>(key, value));
                }
            }
        }

        // Returns up to count entries from the front without removing them.
        public List<T> GetValueByGroup(int count)
        {
            List<T> result = new List<T>();
            lock (sync)
            {
                for (int i = 0; i < items.Count && i < count; i++)
                {
                    result.Add(items[i].Value);
                }
            }
            return result;
        }

        private int IndexOf(string key)
        {
            return items.FindIndex(p => p.Key == key);
        }
    }

    public class SmartList<T>
    {
    }

    public class MultiThreadManager
    {
        private class Entry
        {
            public ExecuteCallbackFunction Function;
            public object Param;
            public int Key;
            public ExecuteCallbackFunction EndFunction;
            public object EndParam;
            public Thread Worker;
        }

        private readonly object sync = new object();
        private readonly List<Entry> entries = new List<Entry>();
        private Thread singleWorker;
        private volatile bool running;
        private volatile int sleepTimeOut = 10;

        // True: one thread calls every callback in turn; false: one thread per callback.
        public bool UseSingleThread { get; set; }

        public void ChangeSleepTimeOut(int milliseconds)
        {
            sleepTimeOut = milliseconds;
        }

        public void AddThread(ExecuteCallbackFunction function, object param)
        {
            AddThread(function, param, 0, null, null);
        }

        public void AddThread(ExecuteCallbackFunction function, object param, int key)
        {
            AddThread(function, param, key, null, null);
        }

        // endFunction(endParam) is called once the callback has returned false.
        public void AddThread(ExecuteCallbackFunction function, object param, int key, ExecuteCallbackFunction endFunction, object endParam)
        {
            lock (sync)
            {
                entries.Add(new Entry { Function = function, Param = param, Key = key, EndFunction = endFunction, EndParam = endParam });
            }
        }

        public int GetThreadCount()
        {
            lock (sync)
            {
                return entries.Count;
            }
        }

        public void RemoveAllThread()
        {
            lock (sync)
            {
                entries.Clear();
            }
        }

        public void Start()
        {
            lock (sync)
            {
                running = true;
                if (UseSingleThread)
                {
                    if (singleWorker == null || !singleWorker.IsAlive)
                    {
                        singleWorker = StartWorker(null);
                    }
                }
                else
                {
                    foreach (Entry entry in entries)
                    {
                        if (entry.Worker == null || !entry.Worker.IsAlive)
                        {
                            entry.Worker = StartWorker(entry);
                        }
                    }
                }
            }
        }

        // Signals the threads to end after their current call; does not wait for them.
        public void Stop()
        {
            running = false;
        }

        private Thread StartWorker(Entry only)
        {
            Thread thread = new Thread(() => Run(only));
            thread.IsBackground = true;
            thread.Start();
            return thread;
        }

        private void Run(Entry only)
        {
            while (running)
            {
                Thread.Sleep(sleepTimeOut);
                Entry[] list;
                lock (sync)
                {
                    if (only == null)
                    {
                        list = entries.ToArray();
                    }
                    else
                    {
                        list = entries.Contains(only) ? new Entry[] { only } : new Entry[0];
                    }
                }
                if (list.Length == 0)
                {
                    return;
                }
                foreach (Entry entry in list)
                {
                    if (!running)
                    {
                        return;
                    }
                    if (!Call(entry.Function, entry.Param))
                    {
                        lock (sync)
                        {
                            entries.Remove(entry);
                        }
                        if (entry.EndFunction != null)
                        {
                            Call(entry.EndFunction, entry.EndParam);
                        }
                    }
                }
            }
        }

        internal static bool Call(ExecuteCallbackFunction function, object param)
        {
            try
            {
                return function(param);
            }
            catch (Exception ex)
            {
                Log.OutputException(ex);
                return true;
            }
        }
    }

    public class SingleThreadManager
    {
        private ExecuteCallbackFunction function;
        private object param;
        private ExecuteCallbackFunction endFunction;
        private string name;
        private Thread worker;

        // While false the thread stops calling its callback.
        public volatile bool EnableRun;

        public void CreateThread(string name, ExecuteCallbackFunction function, object param, ExecuteCallbackFunction endFunction)
        {
            this.name = name;
            this.function = function;
            this.param = param;
            this.endFunction = endFunction;
        }

        // A foreground thread, so it can finish its work after the forms have closed.
        public void Start()
        {
            if (function == null || (worker != null && worker.IsAlive))
            {
                return;
            }
            worker = new Thread(Run);
            worker.Name = name;
            worker.Start();
        }

        private void Run()
        {
            while (EnableRun && MultiThreadManager.Call(function, param))
            {
                Thread.Sleep(10);
            }
            if (endFunction != null)
            {
                MultiThreadManager.Call(endFunction, param);
            }
        }
    }
}
