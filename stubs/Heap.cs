// Stand-in for the C runtime heap that the native module links in. Module1 keeps pointers in 32-bit
// fields, as the 32-bit engine does, so each block is a mapping of its own below 2 GiB (MAP_32BIT),
// with the mapping's length kept in the 8 bytes before the block.
using System;
using System.Runtime.InteropServices;

unsafe partial class Module1
{
  [DllImport("libc")]
  private static extern IntPtr mmap(IntPtr address, UIntPtr length, int protection, int flags, int file, IntPtr offset);

  [DllImport("libc")]
  private static extern int munmap(IntPtr address, UIntPtr length);

  public static void* @new(uint size)
  {
    ulong length = size + 8ul;
    // PROT_READ | PROT_WRITE; MAP_PRIVATE | MAP_ANONYMOUS | MAP_32BIT
    long block = (long)mmap(IntPtr.Zero, (UIntPtr)length, 3, 0x62, -1, IntPtr.Zero);
    if (block == -1)
    {
      throw new OutOfMemoryException();
    }
    *(ulong*)block = length;
    return (byte*)block + 8;
  }

  public static void delete(void* _M_data)
  {
    if (_M_data != null)
    {
      byte* block = (byte*)_M_data - 8;
      munmap((IntPtr)block, (UIntPtr)(*(ulong*)block));
    }
  }

  public static void* NewArray(uint size)
  {
    return @new(size);
  }

  public static void DeleteArray(void* buffer)
  {
    delete(buffer);
  }
}
