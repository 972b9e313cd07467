using Quabelix.PulseSharp.Api.Domain.Enums;
using System;
using System.Globalization;
using System.Linq;
using System.Runtime.InteropServices;
using System.Text;

namespace Quabelix.PulseSharp.Internal.Extensions
{
    /// <summary>
    /// Marshal extension methods.
    /// </summary>
    internal static class MarshalExtensions
    {
        /// <summary>
        /// Copy memory from ptr to sting using custom encoding.
        /// </summary>
        internal static string ToString(this nint value, Encoding encoding)
        {
            // Encodings are matched by instance; any other encoding, including a new UTF8Encoding,
            // falls through to PtrToStringAuto.
            if (encoding == Encoding.ASCII) return Marshal.PtrToStringAnsi(value);
            if (encoding == Encoding.UTF8) return Marshal.PtrToStringUTF8(value);
            if (encoding == Encoding.Unicode) return Marshal.PtrToStringUni(value);

            return Marshal.PtrToStringAuto(value);
        }

        /// <summary>
        /// Copy memory from ptr to sting array.
        /// </summary>
        internal static string[] ToStrings(this nint value, int size)
        {
            // Reads size pointer-sized entries, one per string, and decodes each one as ANSI text.
            nint[] ptrs = new nint[size];
            Marshal.Copy(value, ptrs, 0, size);
            return ptrs.Select(x => x.ToString(Encoding.ASCII)).ToArray();
        }

        /// <summary>
        /// Convert enum to ptr.
        /// </summary>
        internal static nint ToPtr(this Enum value)
        {
            // nint is the same as IntPtr
            return new nint(Convert.ToInt64(value, CultureInfo.InvariantCulture));
        }

        /// <summary>
        /// Copy memory from ptr to struct.
        /// </summary>
        internal static T ToStruct<T>(this nint value) where T : struct
        {
            // Copies the native memory into a new managed value; later native changes do not show
            // up in it.
            return Marshal.PtrToStructure<T>(value);
        }

        /// <summary>
        /// Copy memory from ptr to structs array.
        /// </summary>
        internal static T[] ToStructs<T>(this nint value, int size, bool byRef = true) where T : struct
        {
            // ptr is by reference, values are not
            if (byRef)
            {
                nint[] ptrs = new nint[size];
                // A null array pointer yields size zero pointers, and converting those zero
                // pointers to structs will then fail.
                if (value != IntPtr.Zero)
                {
                    Marshal.Copy(value, ptrs, 0, size);
                }
                return ptrs.Select(x => x.ToStruct<T>()).ToArray();
            }
            // ptr is by value
            else
            {
                T[] structs = new T[size];

                // alloc memory offset into new array
                nint memory = value;
                // With byValue layout the structs lie back to back, so each step advances by the
                // marshalled size of T.
                for (int i = 0; i < size; i++)
                {
                    // store copied memory into array
                    structs[i] = memory.ToStruct<T>();
                    // move memory offset for next alloc
                    memory += Marshal.SizeOf<T>();
                }
                return structs;
            }
        }

        /// <summary>
        /// Copy memory from ptr to enum.
        /// </summary>
        internal static T ToEnum<T>(this nint value) where T : Enum
        {
            // Rejects values outside the enum's named members; a combination of flag values is not
            // a named member, so it is rejected too.
            T result = (T)Enum.ToObject(typeof(T), value.ToInt64());
            if (!Enum.IsDefined(typeof(T), result))
            {
                throw new ArgumentOutOfRangeException(nameof(value), value, $"Value is not a valid {typeof(T).Name}");
            }
            return result;
        }

        /// <summary>
        /// Copy memory from ptr to bytes.
        /// </summary>
        internal static byte[] ToBytes(this nint value, int size)
        {
            // size is a byte count, and that many bytes must be readable at value.
            byte[] result = new byte[size];
            Marshal.Copy(value, result, 0, size);
            return result;
        }

        /// <summary>
        /// Safe copy memory from value to str by encoding to UTF8.
        /// </summary>
        internal static void SafeCopy(this nint value, string str, int valueLength)
        {
            // Encode to UTF-8
            byte[] utf8 = Encoding.UTF8.GetBytes(str);

            // Ensure we don't write out of bounds
            int length = Math.Min(utf8.Length, valueLength);

            // Copy the bytes to the pointer
            Marshal.Copy(utf8, 0, value, length);
        }
    }
}
