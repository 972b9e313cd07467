/*
 * Wraps a GCHandle around a reference object, so native code can hold an opaque nint and the
 * object can be recovered later with From. The constructor flag chooses a pinned or a normal
 * handle, and the private constructor checks the target's type. Ptr is the handle's value, not the
 * object's address. Copies of this struct share one handle, so only one copy should be disposed.
 */
using System;
using System.Runtime.CompilerServices;
using System.Runtime.InteropServices;

namespace Quabelix.PulseSharp.Internal.Interop
{
    public readonly struct Pinned<T> : IDisposable
        where T : class
    {
        private readonly GCHandle handle;

        public Pinned(T value, bool pinned) : this(GCHandle.Alloc(value, pinned ? GCHandleType.Pinned : GCHandleType.Normal))
        {
        }

        private Pinned(GCHandle handle)
        {
            if (!handle.IsAllocated)
            {
                throw new InvalidOperationException("Handle is not allocated.");
            }
            if (handle.Target is not T)
            {
                throw new InvalidCastException($"Cannot cast handle target to {typeof(T).FullName}.");
            }
            this.handle = handle;
        }

        public readonly nint Ptr
        {
            get { return GCHandle.ToIntPtr(handle); }
        }

        public readonly T Value
        {
            get { return (T)handle.Target; }
        }

        public static Pinned<T> From(nint ptr)
        {
            return new(GCHandle.FromIntPtr(ptr));
        }

        public void Dispose()
        {
            if (handle.IsAllocated)
            {
                // AsRef drops the readonly view so that Free can clear this copy's handle field in
                // place.
                Unsafe.AsRef(in handle).Free();
            }
        }
    }
}
