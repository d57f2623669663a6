// Stand-in for the C runtime heap that the native module links in. Module1 keeps pointers in 32-bit
// fields, as the 32-bit engine does, so each block is a mapping of its own below 2 GiB, asked for at a
// free address from 0x10000000 on (an address hint, honoured on x86-64 and arm64 alike), starting again
// from there past 2 GiB, with the mapping's length kept in the 8 bytes before the block.
using System;
using System.Runtime.InteropServices;

unsafe partial class Module1
{
  [DllImport("libc")]
  private static extern IntPtr mmap(IntPtr address, UIntPtr length, int protection, int flags, int file, IntPtr offset);

  [DllImport("libc")]
  private static extern int munmap(IntPtr address, UIntPtr length);

  // The address the next block is asked for at: past the last one, rounded up to 64 KiB.
  private static long nextBlock = 0x10000000;

  public static void* @new(uint size)
  {
    ulong length = size + 8ul;
    bool wrapped = false;
    long block;
    // PROT_READ | PROT_WRITE; MAP_PRIVATE | MAP_ANONYMOUS
    while ((block = (long)mmap((IntPtr)nextBlock, (UIntPtr)length, 3, 0x22, -1, IntPtr.Zero)) != nextBlock || block + (long)length > 0x80000000L)
    {
      if (block != -1)
      {
        munmap((IntPtr)block, (UIntPtr)length);
      }
      // A taken address moves the hint on by 64 KiB; past 2 GiB it starts again from the bottom once,
      // where freed blocks leave room.
      nextBlock += 0x10000;
      if (nextBlock + (long)length > 0x80000000L)
      {
        if (wrapped)
        {
          throw new OutOfMemoryException();
        }
        wrapped = true;
        nextBlock = 0x10000000;
      }
    }
    nextBlock = (block + (long)length + 0xFFFF) & ~0xFFFFL;
    *(ulong*)block = length;
    return (byte*)block + 8;
  }

  public static void delete(void* memory)
  {
    if (memory != null)
    {
      byte* block = (byte*)memory - 8;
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
