/*
 * Wraps one cached resource with a status flag. CreateInstance marks it Cached, DoShouldBeDispose
 * flags it for release, and Dispose releases it.
 */
using System;

namespace Obremex.LuckyDraw.ResourceCache
{
    public class Entity
    {
        protected Status _Status;
        public object _Resource;
        public Entity()
        {
            _Status = Status.None;
        }

        public static Entity CreateInstance(object res)
        {
            Entity instance = new Entity();
            instance._Resource = res;
            instance._Status = Status.Cached;
            return instance;
        }

        public bool IsShouldBeDispose
        {
            get { return _Status == Status.ShouldBeDispose; }
        }

        public void DoShouldBeDispose()
        {
            _Status = Status.ShouldBeDispose;
        }

        /// <summary>
        /// Only an IDisposable resource is disposed and cleared; any other object stays referenced
        /// in _Resource.
        /// </summary>
        public void Dispose()
        {
            IDisposable disp = _Resource as IDisposable;
            if (disp == null)
                return;

            disp.Dispose();
            _Resource = null;
        }
    }
}
