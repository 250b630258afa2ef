using System;
using System.Runtime.InteropServices;

/// <summary>
/// The native operator new and delete that the reader handles allocate their reader objects with.
/// </summary>
internal static unsafe class Module1{

    public static void* @new(uint size){
        return (void*)Marshal.AllocHGlobal((int)size);
    }

    public static void @delete(void* ptr){
        Marshal.FreeHGlobal((IntPtr)ptr);
    }
}
